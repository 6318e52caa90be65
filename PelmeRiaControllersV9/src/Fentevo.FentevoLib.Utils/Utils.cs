using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Threading;

namespace Fentevo.FentevoLib.Utils
{
	public enum TaskProgressStatus { New, Active, Success, Fail, Cancel }

	/// <summary>One state of a task, as the progress callback receives it.</summary>
	public class TaskState
	{
		public TaskProgressStatus Status { get; }
		public int Progress { get; } // 0..100
		public string Message { get; }

		public TaskState(TaskProgressStatus status, int progress, string message)
		{
			Status = status;
			Progress = progress;
			Message = message;
		}
	}

	/// <summary>
	/// Progress of a task. Like System.Progress&lt;T&gt;, the callback is raised on the SynchronizationContext of the
	/// thread that created the object (the UI thread for the form), whichever thread reports. A child made by
	/// AttachChildProgress(weight) has no callback of its own: its progress counts weight % of its parent's (a finished
	/// child counts in full) and each change of it is reported through the parent.
	/// </summary>
	public class TaskProgress
	{
		private readonly Action<TaskState> onChanged;
		private readonly SynchronizationContext context;
		private readonly TaskProgress parent;
		private readonly double weight;
		private readonly List<TaskProgress> children = new List<TaskProgress>();

		public TaskProgress(Action<TaskState> onChanged)
		{
			this.onChanged = onChanged;
			context = SynchronizationContext.Current ?? new SynchronizationContext();
			State = new TaskState(TaskProgressStatus.New, 0, null);
		}

		private TaskProgress(TaskProgress parent, double weight) : this((Action<TaskState>)null)
		{
			this.parent = parent;
			this.weight = weight;
		}

		public TaskState State { get; private set; }

		public void Report(int progress, string message = null)
		{
			Change(new TaskState(TaskProgressStatus.Active, progress, message));
		}

		public void Complete(string message = null)
		{
			Change(new TaskState(TaskProgressStatus.Success, 100, message));
		}

		public void Fail(string message = null)
		{
			Change(new TaskState(TaskProgressStatus.Fail, State.Progress, message));
		}

		public TaskProgress AttachChildProgress(double weight)
		{
			TaskProgress child = new TaskProgress(this, weight);
			lock (children)
			{
				children.Add(child);
			}
			return child;
		}

		private void Change(TaskState state)
		{
			State = state;

			if (parent != null)
			{
				// A child of no weight adds nothing to its parent's progress.
				if (weight > 0)
					parent.ChildChanged(state.Message);
			}
			else if (onChanged != null)
			{
				context.Post(s => onChanged((TaskState)s), state);
			}
		}

		private void ChildChanged(string message)
		{
			double progress = 0;
			lock (children)
			{
				foreach (TaskProgress child in children)
				{
					TaskState childState = child.State;
					progress += (childState.Status == TaskProgressStatus.New || childState.Status == TaskProgressStatus.Active ? childState.Progress : 100) * child.weight / 100;
				}
			}
			Report((int)Math.Min(100, Math.Round(progress)), message);
		}
	}

	public static class JDirectory
	{
		/// <summary>Path.Combine that keeps every part under path: a part's leading separators do not make it a root.</summary>
		public static string SafePathCombine(string path, params string[] parts)
		{
			foreach (string part in parts)
			{
				path = Path.Combine(path, part.TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
			}
			return path;
		}

		public static string SafePathCombine(Environment.SpecialFolder folder, params string[] parts)
		{
			return SafePathCombine(Environment.GetFolderPath(folder), parts);
		}

		/// <summary>The files of the directory matching the pattern, sorted by name.</summary>
		public static string[] GetFiles(string directory, string searchPattern)
		{
			return Directory.GetFiles(directory, searchPattern).OrderBy(f => f, StringComparer.OrdinalIgnoreCase).ToArray();
		}
	}

	/// <summary>AES-256 in CBC mode with PKCS7 padding.</summary>
	public static class Crypto
	{
		public static byte[] JDecryptAES(byte[] data, byte[] key, byte[] iv)
		{
			using (Aes aes = CreateAes(key, iv))
			using (ICryptoTransform decryptor = aes.CreateDecryptor())
			{
				return decryptor.TransformFinalBlock(data, 0, data.Length);
			}
		}

		public static byte[] JEncryptAES(byte[] data, byte[] key, byte[] iv)
		{
			using (Aes aes = CreateAes(key, iv))
			using (ICryptoTransform encryptor = aes.CreateEncryptor())
			{
				return encryptor.TransformFinalBlock(data, 0, data.Length);
			}
		}

		private static Aes CreateAes(byte[] key, byte[] iv)
		{
			Aes aes = Aes.Create();
			aes.KeySize = 256;
			aes.Mode = CipherMode.CBC;
			aes.Padding = PaddingMode.PKCS7;
			aes.Key = key;
			aes.IV = iv;
			return aes;
		}
	}

	public static class Validators
	{
		private static readonly Regex macPattern = new Regex("^[0-9A-Fa-f]{2}([-:])[0-9A-Fa-f]{2}(\\1[0-9A-Fa-f]{2}){4}$");
		private static readonly Regex ipPattern = new Regex("^(25[0-5]|2[0-4][0-9]|1[0-9][0-9]|[1-9]?[0-9])(\\.(25[0-5]|2[0-4][0-9]|1[0-9][0-9]|[1-9]?[0-9])){3}$");

		/// <summary>Six hex bytes split by '-' or ':'; all zero and all FF (an unset MAC) are not valid.</summary>
		public static bool IsValidFentevoMAC(string mac)
		{
			if (mac == null || !macPattern.IsMatch(mac))
			{
				return false;
			}
			string digits = mac.Replace("-", "").Replace(":", "").ToUpperInvariant();
			return digits != "000000000000" && digits != "FFFFFFFFFFFF";
		}

		/// <summary>An IPv4 address a device interface can have: a valid address whose first byte is 1..223.</summary>
		public static bool IsValidInterfaceIP(string ip)
		{
			if (!IsValidIP(ip))
			{
				return false;
			}
			int first = int.Parse(ip.Split('.')[0]);
			return first >= 1 && first <= 223;
		}

		/// <summary>Four decimal numbers 0..255 split by dots.</summary>
		public static bool IsValidIP(string ip)
		{
			return ip != null && ipPattern.IsMatch(ip);
		}
	}

	public static class DateTimeUtils
	{
		/// <summary>The time rounded to the nearest whole second.</summary>
		public static DateTime RoundTimeToSeconds(DateTime dateTime)
		{
			long ticks = (dateTime.Ticks + TimeSpan.TicksPerSecond / 2) / TimeSpan.TicksPerSecond * TimeSpan.TicksPerSecond;
			return new DateTime(ticks, dateTime.Kind);
		}
	}
}
