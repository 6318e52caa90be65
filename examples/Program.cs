/*
 * Turns a command line into one of two runs. Given a HEX file, it packs it into a ".fw" file
 * beside it, then decrypts that file again to show the round trip. Given "controller", a transport
 * string, an address and an optional port, it connects to one V9 controller and calls each
 * controller method in turn. Most writes are followed by a raw table read, so the bytes the
 * controller stored are printed. Exit codes: 2 for usage, 1 when packing fails, 0 otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentevo.Firmware;
using Fentevo.SDK.V9;
using PelmeRia;
using PelmeRia.Controllers.V9;
using PelmeRia.Manager;

namespace Example
{
    /// <summary>Packs the Intel HEX file named on the command line into an encrypted firmware file beside it, or, with
    /// "controller &lt;COM port | IP | USB serial&gt; &lt;address&gt; [UDP port]", runs the V9 controller calls on that controller.</summary>
    internal static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: Example <controller>_<version>.hex | Example controller <COM port | IP | USB serial> <address> [UDP port]");
                return 2;
            }
            // "controller" with fewer than three arguments falls through and is taken as a file
            // name; byte.Parse throws on an address outside 0–255, and the UDP port defaults to
            // 1001.
            if (args[0] == "controller" && args.Length >= 3)
                return RunController(args[1], byte.Parse(args[2]), args.Length > 3 ? ushort.Parse(args[3]) : (ushort)1001);

            string hexFile = args[0];
            // ChangeExtension swaps only the last extension, so "door_12.hex" becomes
            // "door_12.fw".
            string outFile = System.IO.Path.ChangeExtension(hexFile, ".fw");
            // Starts true and is passed by ref; the packed count is printed only when it is still
            // true after the call.
            bool ok = true;
            var packed = new FirmwareCommon(hexFile, outFile).dataToEencrypt(ref ok);
            Console.WriteLine(ok ? $"Packed {hexFile} into {outFile} ({packed.Count} bytes)." : $"Could not pack {hexFile}.");
            if (!ok)
                return 1;

            // Reopens the file just written with the one-argument constructor; the exit code stays
            // 0 whatever this returns.
            bool unpacked = new FirmwareCommon(outFile).DecryptFirmware(out byte[] firmware);
            Console.WriteLine($"Unpacked: {unpacked}, firmware {firmware.Length} bytes.");
            return 0;
        }

        /// <summary>Connects to one controller and runs the library calls the program itself never makes.</summary>
        static int RunController(string transport, byte address, ushort port)
        {
            // The one transport argument fills ComPort, IP and UsbSerial alike; Transport is
            // derived from that same string.
            var line = new PelmeRiaDiscoveryCommunicationLine
            {
                Transport = FentevoConnector.GetCommunicationType(transport), ComPort = transport, IP = transport, Port = port, UsbSerial = transport,
                Protocol = CommunicationProtocol.Classic, Timeout = 1000, PacketRetryCount = 2, PacketRetryDelay = 100, MaximumPayloadSize = 128,
            };
            // The cast throws if Connect returns any other controller type; both objects are
            // disposed when the block ends, controller first.
            using (var connector = new FentevoConnector(line))
            using (var controller = (FentevoV9Controller)connector.Connect(address))
            {
                var identity = controller.GetApplicationSettings();
                Console.WriteLine($"Connected: {line.Transport} {transport}, address {address}: model {identity.Get("Model")}, version {identity.Get("Version")}, type {identity.Get("Type")}");

                controller.SetTime(new DateTime(2024, 5, 17, 8, 30, 0), false);
                Console.WriteLine($"Clock set, controller reads {controller.GetTime():yyyy-MM-dd HH:mm:ss}");

                controller.SetOfflineCommands(7, new List<PelmeRiaOfflineCommand> { new PelmeRiaOfflineCommand { CommandId = 1, Type = 2, CardNumber = 123456 } });
                Console.WriteLine($"Offline commands: {BitConverter.ToString(controller.MemoryRead(SDKV9Table.OfflineCommands, 0, 8))}...");

                // To is today's midnight while From is 08:00, which the printout labels
                // 08:00–24:00.
                controller.SetTimeIntervals(new List<PelmeRiaTimeInterval> { new PelmeRiaTimeInterval { Id = 1, From = DateTime.Today.AddHours(8), To = DateTime.Today, Monday = true, IntervalFunction = 1 } });
                Console.WriteLine($"Interval 08:00-24:00 packed as From/To: {BitConverter.ToString(controller.MemoryRead(SDKV9Table.Intervals, 27, 4))}");

                controller.ClearMasters();
                Console.WriteLine($"Masters: {BitConverter.ToString(controller.MemoryRead(SDKV9Table.Masters, 0, 8))}...");

                controller.WriteTexts(new List<string> { "Welcome", "Access denied" });
                Console.WriteLine($"Texts: {BitConverter.ToString(controller.MemoryRead(SDKV9Table.Messages, 0, 16))}...");

                controller.DisplayText(new FentevoDisplayText { Text = "Hello", Duration = 5 });
                Console.WriteLine($"Display record: {BitConverter.ToString(controller.MemoryRead(SDKV9Table.DataForSlave, 0, 14))}...");

                controller.ExecuteFunction(SDKV9Functions.Identify);
                Console.WriteLine("Function Identify executed.");

                Console.WriteLine($"Macro 3 executed: {controller.ExecuteMacro2(3)}");

                // A 16-byte record holding the card number as its first four bytes; offset 32
                // places it as the third record, at offsets 0, 16, 32.
                byte[] card = new byte[16];
                BitConverter.GetBytes(654321u).CopyTo(card, 0);
                controller.MemoryWrite(SDKV9Table.Cards, 32, card);
                Console.WriteLine($"Card 654321 found at {controller.FindCard("654321")}");

                // Flags are reset before GetNewEvents, so the listing follows that reset.
                controller.ResetEventFlags();
                List<FentevoEvent> events = controller.GetNewEvents();
                Console.WriteLine($"Events: {events.Count}" + string.Concat(events.Select(e => $"\n  {e.Time:yyyy-MM-dd HH:mm:ss} function {e.Function} reader {e.Reader}")));
            }
            return 0;
        }
    }
}
