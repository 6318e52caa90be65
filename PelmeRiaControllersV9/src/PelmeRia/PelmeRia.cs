using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;
using Fentevo.FentevoLib.Locale;
using PelmeRia.Definitions;

namespace PelmeRia
{
	public enum CommType { Serial, UDP, USB }

	public enum CommunicationBus { Primary, Secondary }

	public enum CommunicationProtocol { Classic, Networked }

	public enum SupportedBaudRate { Baud9600 = 9600, Baud19200 = 19200, Baud38400 = 38400, Baud57600 = 57600, Baud115200 = 115200 }

	public enum SupportedParity { None, Odd, Even }

	public enum SupportedStopBits { One = 1, Two = 2 }

	/// <summary>
	/// Key/value settings bag read from / written to a controller. Values keep the type they were added with; the
	/// typed reads convert them to the type asked for, so int and decimal, a number and its text, a bool and 1/0, an
	/// enum and its integer or name (or another enum of the same values) and a colour and its RGB integer all read
	/// back as each other. A missing key gives the default.
	/// </summary>
	public class FentevoData
	{
		private readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public FentevoData()
		{
		}

		public ICollection<string> Keys => values.Keys;

		/// <summary>The value as text (invariant culture; an enum or a colour as its integer); null for a missing key.</summary>
		public string Get(string key)
		{
			object value;
			if (!values.TryGetValue(key, out value) || value == null)
			{
				return null;
			}
			if (value is Color || value is Enum)
			{
				return ToNumber(value).ToString(CultureInfo.InvariantCulture);
			}
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		/// <summary>The value as text, in lower case when lowerCase is set (a bool then reads "true"/"false").</summary>
		public string Get(string key, bool lowerCase)
		{
			string text = Get(key);
			return lowerCase ? text?.ToLowerInvariant() : text;
		}

		public T Get<T>(string key, T defaultValue)
		{
			object value;
			if (!values.TryGetValue(key, out value) || value == null)
			{
				return defaultValue;
			}
			if (value is T typed)
			{
				return typed;
			}

			Type type = typeof(T);
			if (type == typeof(string))
			{
				return (T)(object)Get(key);
			}
			decimal number;
			if (type.IsEnum && value is string name && !decimal.TryParse(name, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
			{
				return (T)Enum.Parse(type, name, true);
			}
			number = ToNumber(value);
			if (type.IsEnum)
			{
				return (T)Enum.ToObject(type, (long)number);
			}
			if (type == typeof(Color))
			{
				return (T)(object)Color.FromArgb(unchecked((int)0xFF000000 | (int)number));
			}
			return (T)Convert.ChangeType(number, type, CultureInfo.InvariantCulture);
		}

		/// <summary>The value as int, kept within minimum..maximum.</summary>
		public int Get(string key, int defaultValue, int minimum, int maximum)
		{
			return Math.Max(minimum, Math.Min(maximum, Get<int>(key, defaultValue)));
		}

		public void Set(string key, string value)
		{
			values[key] = value;
		}

		/// <summary>Adds the value, or replaces the one the key holds.</summary>
		public void Add<T>(string key, T value)
		{
			values[key] = value;
		}

		private static decimal ToNumber(object value)
		{
			if (value is Color color)
			{
				return color.ToArgb() & 0xFFFFFF;
			}
			if (value is string text)
			{
				bool flag;
				return bool.TryParse(text, out flag) ? (flag ? 1 : 0) : decimal.Parse(text, NumberStyles.Number, CultureInfo.InvariantCulture);
			}
			return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
		}
	}

	public class PelmeRiaProtocolCardStatus
	{
		public ulong CardSerial { get; set; }
	}

	public enum ProtocolCardSystemCardType { None, BatteryChange, Disassembly }

	/// <summary>Stored boxed in Exception.Data["ProtocolCardError"] (with the card's serial as a boxed ulong in Data["ProtocolCardSerial"]).</summary>
	public enum ProtocolCardError { IncorrectCardType }

	public class AccessPoint
	{
		public string SSID { get; } // a property: the Wi-Fi combo binds to it by name

		public AccessPoint(string ssid)
		{
			SSID = ssid;
		}
	}

	/// <summary>What each controller type has.</summary>
	public static class FentevoDevices
	{
		public static HashSet<ControllerType> V7to9Controllers = new HashSet<ControllerType> { ControllerType.CkEntry4Net, ControllerType.CkEntryEthNoKeys, ControllerType.TableReader };

		public static HashSet<ControllerType> V9NetControllers = new HashSet<ControllerType> { ControllerType.CkEntry4Net, ControllerType.CkEntryEthNoKeys };

		public static bool IsScreenController(ControllerType type)
		{
			return type == ControllerType.CkEntry4Net || type == ControllerType.CkEntryEthNoKeys;
		}

		/// <summary>Iron: addresses 1..249 and 255; Blue: 250..254.</summary>
		public static ControllerKind GetKind(byte address)
		{
			return address >= 250 && address <= 254 ? ControllerKind.Blue : ControllerKind.Iron;
		}

		public static bool IsFingerController(ControllerType type)
		{
			// None of the controller types here has a fingerprint reader.
			return false;
		}
	}

	public class PelmeRiaOfflineCommand
	{
		public int CommandId;
		public int Type; // 1 add card to master locator, 2 add card to white list, 3 delete card from white list, 4 broadcast new system id, 5 modify function locator
		public int StatusPending, StatusEnqueued, StatusError;
		public int CommunicationAddress, ControllerAddress;
		public int GroupNumber; // type 1 only
		public ulong CardNumber; // types 1 to 3
		public int NewSystemId; // type 4 only
		public int FunctionNumber; // type 5 only
	}

	public class PelmeRiaTimeInterval
	{
		public int Id;
		public bool isValidationInterval; // ValidFrom/ValidTo give the times instead of From/To
		public DateTime ValidFrom, ValidTo, From, To;
		public int IntervalFunction;
		public object Function; // only logged
		public bool Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, Sunday, Holiday;
		public int SmartHouseFunction, OutputsOverride, Button, SmartHouseTimetableGroup;
	}

	public class FentevoDisplayText
	{
		public string Text;
		public int Duration, BuzzerPulse, BuzzerPause, BuzzerRepeat;

		/// <summary>The text ending in a NUL: two bytes a character with Unicode enabled, else one ASCII byte a character.</summary>
		public byte[] GetBytes(object controllerDescriptor, bool enableUnicode, Fentevo.Models.CommunicationProtocol protocol)
		{
			Encoding encoding = enableUnicode ? new FentevoUnicodeEncoding() : Encoding.ASCII;
			return encoding.GetBytes(Text + "\0");
		}
	}

	public class FentevoEvent
	{
		public DateTime Time;
		public int Function;
		public int Reader;
		public byte Address; // the controller's

		public FentevoEvent()
		{
		}
	}

	public class FentevoExceptionCommunication : Exception
	{
		public FentevoExceptionCommunication(string message) : base(message)
		{
		}
	}
}
