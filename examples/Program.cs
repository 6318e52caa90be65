using System;
using Fentevo.Firmware;

namespace Example
{
    /// <summary>Packs the Intel HEX file named on the command line into an encrypted firmware file beside it.</summary>
    internal static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: Example <controller>_<version>.hex");
                return 2;
            }

            string hexFile = args[0];
            string outFile = System.IO.Path.ChangeExtension(hexFile, ".fw");
            bool ok = true;
            var packed = new FirmwareCommon(hexFile, outFile).dataToEencrypt(ref ok);
            Console.WriteLine(ok ? $"Packed {hexFile} into {outFile} ({packed.Count} bytes)." : $"Could not pack {hexFile}.");
            if (!ok)
                return 1;

            bool unpacked = new FirmwareCommon(outFile).DecryptFirmware(out byte[] firmware);
            Console.WriteLine($"Unpacked: {unpacked}, firmware {firmware.Length} bytes.");
            return 0;
        }
    }
}
