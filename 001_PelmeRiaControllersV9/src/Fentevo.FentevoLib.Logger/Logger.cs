using System;
using System.Collections.Generic;

namespace Fentevo.FentevoLib.Logger
{
    /// <summary>Log categories. Upper-case names used by Program.cs/FirmwareUpload.cs, Pascal-case by FentevoV9Controller.cs.
    /// Its simple name collides with System.Windows.Forms.Message (see gaps.md §D).</summary>
    public enum Message
    {
        OPERATION, EXCEPTION_NONFATAL, IN, OUT,
        FentevoDebug, FentevoInfo, FentevoWarning, FentevoError,
    }

    public interface IMessageLog
    {
        void LogMessage(Message message, string text, string detail = "", string method = "", Exception exception = null, int code = -1); // observed with 3, 4, 5 and 6 arguments: (msg, text, ""), (msg, text, detail, method), (+ Exception), (+ Exception, -1)
    }

    public static class MessageLogFactory
    {
        public static IMessageLog GetMessageLogger(Type type) => throw new NotImplementedException(); // called with typeof(Program) / typeof(FirmwareUpload) in static field initialisers
    }

    public static class MessageLogger
    {
        public static void InitLog4Net() => throw new NotImplementedException(); // first call in Main; name implies a log4net back end
    }
}
