// Stands in for the program's update installer, the file that "Check for updates" downloads and starts with /SILENT.
// It installs nothing: it records that it ran and with which arguments, one line in the file of its own name with
// the extension .log beside it, and ends. The build copies it to stubs/updates/ as FirmwareUpload-v2.5.0.0.exe.
using System;
using System.IO;

internal static class UpdateInstaller
{
    private static void Main(string[] args)
    {
        string record = Path.ChangeExtension(typeof(UpdateInstaller).Assembly.Location, ".log");
        File.AppendAllText(record, DateTime.Now.ToString("s") + " ran with arguments: " + string.Join(" ", args) + Environment.NewLine);
    }
}
