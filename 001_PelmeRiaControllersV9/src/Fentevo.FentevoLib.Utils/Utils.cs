using System;
using System.Collections.Generic;

namespace Fentevo.FentevoLib.Utils
{
    public enum TaskProgressStatus { New, Active, Success, Fail, Cancel }

    public class TaskState
    {
        public TaskProgressStatus Status { get; } // switch()ed on
        public int Progress { get; } // returned as int (progress bar value 0..100) and printed as "%"
        public string Message { get; } // concatenated into status text
    }

    public class TaskProgress
    {
        public TaskProgress(Action<TaskState> onChanged) => throw new NotImplementedException(); // new TaskProgress(ProgressChanged) where ProgressChanged(TaskState) touches UI controls while Report/Complete/Fail are called from Task.Run workers -> must raise the callback on the creating thread's SynchronizationContext (like System.Progress<T>)
        public TaskState State { get; } // controller.Progress.State
        public void Report(int progress, string message = null) => throw new NotImplementedException(); // Report(int) in FentevoV9Controller, Report(int, string) in FirmwareUpload
        public void Complete(string message = null) => throw new NotImplementedException(); // Complete() and Complete(null) -> reference-type optional parameter
        public void Fail(string message = null) => throw new NotImplementedException(); // Fail() and Fail(ex.Message)
        public TaskProgress AttachChildProgress(double weight) => throw new NotImplementedException(); // weight = 100.0 / selectedCount; result stored in PelmeRiaDiscoveryController.Progress
    }

    public static class JDirectory
    {
        public static string SafePathCombine(string path, params string[] parts) => throw new NotImplementedException(); // called with 2 and 3 strings
        public static string SafePathCombine(Environment.SpecialFolder folder, params string[] parts) => throw new NotImplementedException(); // FirmwareUpdateResults.cs:108 passes Environment.SpecialFolder.UserProfile as first argument -> an overload taking SpecialFolder is required (or change the caller)
        public static string[] GetFiles(string directory, string searchPattern) => throw new NotImplementedException(); // result assigned to Config.DefaultKeypadImages/Sounds (same type as those fields)
    }

    public static class Crypto
    {
        public static byte[] JDecryptAES(byte[] data, byte[] key, byte[] iv) => throw new NotImplementedException(); // key byte[32], iv byte[16] (KeysHandling fields)
        public static byte[] JEncryptAES(byte[] data, byte[] key, byte[] iv) => throw new NotImplementedException(); // key byte[32], iv byte[16]
    }

    public static class Validators
    {
        public static bool IsValidFentevoMAC(string mac) => throw new NotImplementedException(); // argument is TextBox.Text or FentevoData.Get(string, bool) (-> string)
        public static bool IsValidInterfaceIP(string ip) => throw new NotImplementedException();
        public static bool IsValidIP(string ip) => throw new NotImplementedException(); // used for netmask, gateway, DNS1, DNS2
    }

    public static class DateTimeUtils
    {
        public static DateTime RoundTimeToSeconds(DateTime dateTime) => throw new NotImplementedException();
    }
}
