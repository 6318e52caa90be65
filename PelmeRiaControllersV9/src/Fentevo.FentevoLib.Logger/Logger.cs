/*
 * Routes the program's log messages to log4net. MessageLogFactory wraps a log4net logger per type
 * in a private IMessageLog, which formats each message into one line and picks the level from its
 * category. MessageLogger.InitLog4Net loads the configuration these loggers then write through.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using log4net;
using log4net.Config;

namespace Fentevo.FentevoLib.Logger
{
	/// <summary>Log categories: the program's (upper case) and the controller library's (Fentevo...).</summary>
	public enum Message
	{
		OPERATION, EXCEPTION_NONFATAL, IN, OUT,
		FentevoDebug, FentevoInfo, FentevoWarning, FentevoError,
	}

	public interface IMessageLog
	{
		void LogMessage(Message message, string text, string detail = "", string method = "", Exception exception = null, int code = -1);
	}

	public static class MessageLogFactory
	{
		/// <summary>A logger named after the type. It may be taken before MessageLogger.InitLog4Net: it logs once that has run.</summary>
		public static IMessageLog GetMessageLogger(Type type)
		{
			return new MessageLog(LogManager.GetLogger(type));
		}

		private class MessageLog : IMessageLog
		{
			private readonly ILog log;

			public MessageLog(ILog log)
			{
				this.log = log;
			}

			public void LogMessage(Message message, string text, string detail = "", string method = "", Exception exception = null, int code = -1)
			{
				// Empty parts are left out, and so is a code of -1, the default. For example, OUT
				// with text "sent", method "Send" and code 3 gives "[OUT] Send: sent (code 3)".
				string line = "[" + message + "] " + (string.IsNullOrEmpty(method) ? "" : method + ": ") + text
					+ (string.IsNullOrEmpty(detail) ? "" : " " + detail) + (code == -1 ? "" : " (code " + code + ")");

				switch (message)
				{
					case Message.FentevoDebug:
						log.Debug(line, exception);
						break;
					case Message.FentevoWarning:
					case Message.EXCEPTION_NONFATAL:
						log.Warn(line, exception);
						break;
					case Message.FentevoError:
						log.Error(line, exception);
						break;
					// OPERATION, IN, OUT and FentevoInfo log at Info.
					default:
						log.Info(line, exception);
						break;
				}
			}
		}
	}

	public static class MessageLogger
	{
		/// <summary>Configures log4net from the file log4net.config beside the program.</summary>
		public static void InitLog4Net()
		{
			Assembly entryAssembly = Assembly.GetEntryAssembly();
			// GetEntryAssembly is null when there is no managed entry assembly, so the application
			// base directory is used instead.
			string directory = entryAssembly != null ? Path.GetDirectoryName(entryAssembly.Location) : AppDomain.CurrentDomain.BaseDirectory;

			XmlConfigurator.Configure(LogManager.GetRepository(typeof(MessageLogger).Assembly), new FileInfo(Path.Combine(directory, "log4net.config")));
		}
	}
}
