/*
 * Runs the controller library's jobs against the simulated V9 controllers and network modules, and
 * checks both their results and the requests that reach the devices. The constructor reloads the
 * simulated set from one file and clears the captured log, and Dispose reloads the set again, so
 * addresses, keys, tables and firmware changed by one test do not carry over to the next. The
 * stubs log each request they serve through the "Stubs" logger. A static constructor hooks a
 * MemoryAppender onto that logger, so Requests can count the requests a single test caused. Line
 * and Connect build a line from one transport text and connect at an address on the primary bus.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using Fentevo.FentevoLib.Utils;
using Fentevo.SDK.V9;
using log4net;
using log4net.Appender;
using log4net.Repository.Hierarchy;
using PelmeRia;
using PelmeRia.Controllers.V9;
using PelmeRia.Definitions;
using PelmeRia.Manager;
using Xunit;

namespace Tests
{
    /// <summary>
    /// All tests here share the static simulated set and one request log, so running them in
    /// parallel would mix their states and their counts.
    /// </summary>
    [CollectionDefinition("Simulated controllers", DisableParallelization = true)]
    public class SimulatedControllersCollection { }

    /// <summary>The controller library's jobs through FentevoConnector and FentevoV9Controller on the simulated controllers.
    /// Each test starts from a freshly loaded set (the shipped file, or FENTEVO_SIM_FILE) and leaves it so.</summary>
    [Collection("Simulated controllers")]
    public class ControllerTests : IDisposable
    {
        /// <summary>
        /// Resolved the same way SDKV9Simulation.EnsureLoaded resolves it, so a reload from here
        /// gives the set the stubs would load by themselves.
        /// </summary>
        private static readonly string SimFile = Environment.GetEnvironmentVariable("FENTEVO_SIM_FILE")
            ?? Path.Combine(Path.GetDirectoryName(typeof(SDKV9Simulation).Assembly.Location), "simulated-controllers.txt");
        /// <summary>
        /// Gets one entry for each request SDKV9CommunicationLine.Serve handles and one for each
        /// module lookup; each entry ends with "-&gt; " and the result.
        /// </summary>
        private static readonly MemoryAppender requests = new MemoryAppender();

        static ControllerTests()
        {
            // The same repository and logger name the stubs use, so their events reach this
            // appender.
            var logger = (Logger)LogManager.GetLogger(typeof(SDKV9Simulation).Assembly, "Stubs").Logger;
            logger.AddAppender(requests);
            // Marks the repository as set up, although no configuration file was read.
            logger.Repository.Configured = true;
        }

        public ControllerTests()
        {
            SDKV9Simulation.Load(SimFile);
            // Clearing after the reload also drops the "Loaded ..." line, so counts start at zero
            // for the test.
            requests.Clear();
        }

        public void Dispose() => SDKV9Simulation.Load(SimFile);

        /// <summary>
        /// One text fills ComPort, IP and UsbSerial; GetCommunicationType decides which of them is
        /// used. The short timeout and retry delay keep the failing cases quick.
        /// </summary>
        private static PelmeRiaDiscoveryCommunicationLine Line(string transport, int retries = 1, ushort payload = 256, byte[] key = null) => new PelmeRiaDiscoveryCommunicationLine
        {
            Transport = FentevoConnector.GetCommunicationType(transport), ComPort = transport, IP = transport, UsbSerial = transport, Port = 1001,
            Protocol = CommunicationProtocol.Classic, Timeout = 100, PacketRetryCount = retries, PacketRetryDelay = 1, MaximumPayloadSize = payload, customV9CommKey = key,
        };

        /// <summary>
        /// Throws FentevoExceptionCommunication when nothing answers, for example at an address
        /// with no device, with a wrong key, or on a line that cannot open.
        /// </summary>
        private static FentevoV9Controller Connect(string transport, byte address, int retries = 1, ushort payload = 256, byte[] key = null)
            => (FentevoV9Controller)new FentevoConnector(Line(transport, retries, payload, key)).Connect(address, CommunicationBus.Primary);

        /// <summary>
        /// Counts substring matches. A trailing space or the "-&gt; 0" part of the message narrows
        /// the match, so "FindCardInTable 111 " does not also count 1110.
        /// </summary>
        private static int Requests(string text) => requests.GetEvents().Count(e => e.RenderedMessage.Contains(text));

        [Fact]
        public void ConnectPingsAndConnectsToTheControllersThatAnswer()
        {
            var progress = new TaskProgress(s => { });
            using (var connector = new FentevoConnector(Line("COM3")))
            {
                // The test expects only the addresses that answer on COM3's primary bus, and
                // progress at 90 when the ping ends; a ping on the secondary bus is expected to
                // throw.
                Assert.Equal(new byte[] { 1, 2, 5 }, connector.Ping(0, CommunicationBus.Primary, progress));
                Assert.Equal(90, progress.State.Progress);
                Assert.Throws<FentevoExceptionCommunication>(() => connector.Ping(0, CommunicationBus.Secondary, null));
                Assert.Equal("TR1", connector.Connect(5).GetApplicationSettings().Get("Model"));
                Assert.Throws<FentevoExceptionCommunication>(() => connector.Connect(9));
            }
            Assert.Equal("9Y0", new FentevoConnector("127.0.0.1", 1001).Connect(1).ToDiscovery().Model);
            // A text that is neither a COM port nor an IPv4 address is a USB serial.
            Assert.Equal(90900, Connect("FT123456", 1).ToDiscovery().Version);
        }

        [Fact]
        public void SettingsWrittenAndCommittedAreWhatALaterConnectionReads()
        {
            using (var controller = Connect("COM3", 2))
            {
                var settings = new FentevoData();
                settings.Add("DeviceType", ControllerDeviceType.OnlineController);
                settings.Add("ColorsIdle", System.Drawing.Color.Red);
                var wifi = new FentevoData();
                wifi.Add("WifiSSID", "FentevoGuest");
                var mac = new FentevoData();
                mac.Add("MACRFIDAntennaCalibration", 12m);
                // The stub applies a new address only when the device restarts, so seeing 7 after
                // Commit(true, ...) means that commit is expected to restart the device.
                controller.ChangeControllerAddress(7);
                controller.UpdateSystemSettings(settings);
                controller.UpdateWiFiSettings(wifi);
                controller.UpdateMACSettings(mac);
                controller.Commit(true, false, false);
                Assert.Equal(7, controller.ToDiscovery().Address);

                // Settings written after the commit are lost at the next reset.
                var lost = new FentevoData();
                lost.Add("DeviceType", ControllerDeviceType.Switch);
                controller.UpdateSystemSettings(lost);
                // Restart copies the committed settings tables back over SystemSettings, which
                // drops the DeviceType written at 676.
                controller.Reset();
                controller.GetKeyManagerStatus();
            }

            // After the restart the device answers only at its new address.
            Assert.Throws<FentevoExceptionCommunication>(() => Connect("COM3", 2));
            using (var controller = Connect("COM3", 7))
            {
                FentevoData settings = controller.GetSettings();
                Assert.Equal(ControllerDeviceType.OnlineController, settings.Get("DeviceType", ControllerDeviceType.StandAlone));
                Assert.Equal(System.Drawing.Color.Red.ToArgb(), settings.Get("ColorsIdle", System.Drawing.Color.Black).ToArgb());
                Assert.Equal(7, settings.Get("Address", 0));
                Assert.Equal("FentevoGuest", controller.GetWiFiSsid());
                // The networks the device sees, not only the one it is set to.
                Assert.Equal(new[] { "FentevoOffice", "FentevoGuest" }, controller.GetWiFiAccessPoints().Select(a => a.SSID));
                // The MAC comes from the Identification table, which the stub builds from the
                // device's MAC field.
                Assert.Equal(PhysicalAddress.Parse("02-00-5E-00-00-02"), controller.GetWiFiMacAddress());
                Assert.Equal(12, controller.GetMACSettings().Get("MACRFIDAntennaCalibration", 0));
                Assert.Equal("02-00-5E-00-00-02", controller.GetMACSettings().Get("MACAddress"));
                Assert.Equal(ControllerKind.Iron, controller.ToDiscovery().Kind);
            }
            // The test expects controller 1 to report no Wi-Fi MAC.
            Assert.Equal(PhysicalAddress.None, Connect("COM3", 1).GetWiFiMacAddress());
        }

        [Fact]
        public void MemoryReadsWhatWasWrittenAndClearTableClears()
        {
            // With a payload of 128, the 600 bytes go in 5 packets each way: 4 × 128 = 512 bytes,
            // then 88.
            var controller = Connect("COM3", 1, payload: 128);
            byte[] data = Enumerable.Range(0, 600).Select(i => (byte)i).ToArray();
            controller.MemoryWrite(SDKV9Table.Cards, 16, data);
            Assert.Equal(data, controller.MemoryRead(SDKV9Table.Cards, 16, 600));
            controller.ClearTable(SDKV9Table.Cards);
            // ClearTable removes the table, and the stub reads memory that was never written as
            // zeros.
            Assert.Equal(new byte[600], controller.MemoryRead(SDKV9Table.Cards, 16, 600));
            controller.SetPresentCounter(42);
            Assert.Equal(42, BitConverter.ToInt32(controller.MemoryRead(SDKV9Table.PresentCounter, 0, 4), 0));
            controller.WaitForController(1000, false);
            controller.Address = 9;
            // Nothing answers at address 9, so waiting fails once the 50 ms are spent.
            Assert.Throws<FentevoExceptionCommunication>(() => controller.WaitForController(50, false));
        }

        [Fact]
        public void ClockIsSetAndReadBackAndNotResetWithinTheFrequency()
        {
            var controller = Connect("COM3", 1);
            var first = new DateTime(2024, 5, 17, 8, 30, 15);
            controller.SetTime(first, false);
            Assert.Equal(first, controller.GetTime());
            // The date set falls on a Friday, which is expected to be reported as "5".
            Assert.Equal("5", controller.GetTimeValues().Get("DayOfWeek"));
            // 30 seconds later lies within the frequency, so the clock is expected to stay as it
            // was; 90 seconds later lies outside it, so the clock is expected to be set.
            controller.SetTime(first.AddSeconds(30), true);
            Assert.Equal(first, controller.GetTime());
            controller.SetTime(first.AddSeconds(90), true);
            Assert.Equal(first.AddSeconds(90), controller.GetTime());
        }

        [Fact]
        public void TablesAreWrittenInTheirLayouts()
        {
            var controller = Connect("COM3", 1, payload: 128);
            controller.SetOfflineCommands(7, new List<PelmeRiaOfflineCommand> { new PelmeRiaOfflineCommand { CommandId = 3, Type = 2, CardNumber = 0x1122334455 } });
            byte[] commands = controller.MemoryRead(SDKV9Table.OfflineCommands, 0, 62); // header record and one command, 31 bytes each
            // The header record holds the count passed in (7). The command at offset 31 holds its
            // CommandId 4 bytes in and the low 32 bits of the card at 21: 0x1122334455 becomes
            // 0x22334455.
            Assert.Equal(7, BitConverter.ToInt32(commands, 0));
            Assert.Equal(3, BitConverter.ToInt32(commands, 31 + 4));
            Assert.Equal(0x22334455u, BitConverter.ToUInt32(commands, 31 + 21));

            controller.ClearMasters();
            // Clearing the masters is expected to fill them with 0xFF, not zeros.
            Assert.Equal(Enumerable.Repeat((byte)0xFF, 32), controller.MemoryRead(SDKV9Table.Masters, 0, 32));

            controller.WriteTexts(new List<string> { "Hi", "Yo" });
            // "Hi" takes bytes 0–3 as UTF-16LE, bytes 4–5 stay zero, and "Yo" starts at byte 6.
            Assert.Equal(new byte[] { (byte)'H', 0, (byte)'i', 0, 0, 0, (byte)'Y', 0 }, controller.MemoryRead(SDKV9Table.Messages, 0, 8));

            // The display record (169 bytes) goes in two writes at MaximumPayloadSize.
            controller.DisplayText(new FentevoDisplayText { Text = new string('x', 150) + "END", Duration = 5 });
            // 169 bytes at a payload of 128 take two writes: 128 bytes, then 41. The duration sits
            // in byte 0 and the text starts at byte 9, so "END" after 150 x's lands at byte 159.
            byte[] record = controller.MemoryRead(SDKV9Table.DataForSlave, 0, 169);
            Assert.Equal(5, record[0]);
            Assert.Equal("END", System.Text.Encoding.ASCII.GetString(record, 159, 3));
            Assert.Equal(2, Requests("WriteTable DataForSlave"));
        }

        [Fact]
        public void FunctionsAndMacrosReachTheDeviceAndFunctionsLeaveAnEvent()
        {
            var controller = Connect("COM3", 1);
            // Because data is given, the call goes through ExecuteFunction2, and the log shows the
            // data as "01-02".
            controller.ExecuteFunction((int)SDKV9Functions.ShowMessage, 0, 3, new byte[] { 1, 2 });
            controller.ExecuteFunction(SDKV9Functions.Identify);
            controller.ExecuteMacro2(4);
            controller.ChangeMacro2(4, 300, ChangeMacro2Fields.NormalValue);
            Assert.Equal(1, Requests("ExecuteFunction2 ShowMessage reader 0 data 01-02"));
            Assert.Equal(1, Requests("ExecuteFunction Identify"));
            Assert.Equal(1, Requests("ExecuteMacro2 4 -> 0"));
            // 300 is 0x012C, which travels little-endian as 2C-01. NormalValue goes out as command
            // 0.
            Assert.Equal(1, Requests("ChangeMacro2 4 command 0 arguments 2C-01"));
            // The device writes events only when it restarts, so these two events are expected to
            // come from the library's own record of the functions it called.
            Assert.Equal(new[] { (int)SDKV9Functions.ShowMessage, (int)SDKV9Functions.Identify }, controller.GetNewEvents().Select(e => e.Function));
        }

        [Fact]
        public void CardsAreFoundWithTheCardMaskAndRewritten()
        {
            var controller = Connect("COM3", 1, retries: 2);
            byte[] card = new byte[16];
            BitConverter.GetBytes(654321u).CopyTo(card, 0);
            controller.MemoryWrite(SDKV9Table.Cards, 32, card);
            // 2^32 + 654321 only matches if the card mask keeps the low 32 bits, which are the
            // ones FindCardInTable compares.
            Assert.Equal(32, controller.FindCard(((1UL << 32) + 654321).ToString()));
            controller.MemoryCardWrite(48, card, true, false);
            // Zeroing the record at 32 leaves the copy written at 48 as the only match.
            controller.MemoryWrite(SDKV9Table.Cards, 32, new byte[16]);
            Assert.Equal(48, controller.FindCard("654321"));
            Assert.Throws<FentevoExceptionCommunication>(() => controller.FindCard("111"));
            // With retries 2, the not-found reply is expected to be retried like any failed
            // packet, giving 3 requests.
            Assert.Equal(3, Requests("FindCardInTable 111 "));
        }

        [Fact]
        public void EventsArePulledAndPushedFromTheReadPointer()
        {
            var controller = Connect("COM3", 1);
            controller.Reset();
            controller.ResetEventFlags();
            List<FentevoEvent> events = controller.GetNewEvents();
            // Both events carry the function Reset; the read pointer then moves past them, so the
            // next pull finds nothing.
            Assert.Equal(new[] { (int)SDKV9Functions.Reset, (int)SDKV9Functions.Reset }, events.Select(e => e.Function));
            Assert.InRange(events[0].Time, DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
            Assert.Empty(controller.GetNewEvents());

            // A payload of 16 holds two 8-byte event records per packet.
            var line = Line("127.0.0.1", payload: 16);
            line.Protocol = CommunicationProtocol.Networked;
            var networked = (FentevoV9Controller)new FentevoConnector(line).Connect(1);
            for (int i = 0; i < 3; i++)
                networked.ExecuteFunction(SDKV9Functions.Reset, SDKV9Attributes.None);
            // Each Reset writes a device event, 3 in all. The first pull gets one packet with 2 of
            // them, plus the 3 local ones: 5. The third device event comes with the next pull.
            Assert.Equal(2 + 3, networked.GetNewEvents().Count); // push: one packet of device events, then the local ones
            Assert.Single(networked.GetNewEvents()); // the waiting one, pulled
        }

        [Fact]
        public void FirmwareUploadKeyWriteAndKeypadResetAsTheProgramCallsThem()
        {
            var controller = Connect("FT123456", 1);
            // The stub reads the version from the image's first 4 bytes (90950 here) when the
            // firmware starts, then restarts the device.
            controller.FirmwareUpload(BitConverter.GetBytes(90950).Concat(new byte[1000]).ToArray());
            controller.Disconnect();
            controller.WaitForController(30000, false);
            controller.ResetScrKeypad();
            Assert.Equal(90950, Connect("FT123456", 1).ToDiscovery().Version);

            byte[] key = Enumerable.Range(1, 32).Select(i => (byte)i).ToArray();
            controller.WriteV9CommKey(key);
            // A key written to Codes becomes the device's CommKey only at Restart.
            Assert.NotNull(Connect("FT123456", 1)); // the old key holds until the reset
            controller.Reset();
            // After the reset the default key gets no answer; only the new key does.
            Assert.Throws<FentevoExceptionCommunication>(() => Connect("FT123456", 1));
            Assert.Equal("9Y1", Connect("FT123456", 1, key: key).ToDiscovery().Model);

            var old = Connect("FT123456", 1, key: key);
            old.FirmwareUpload(BitConverter.GetBytes(90511));
            Assert.Throws<FentevoExceptionCommunication>(() => old.GetNewEvents());
        }

        [Fact]
        public void ProtocolCardsGetASerialAndALockConfirms()
        {
            // The stub gives each request written to the protocol-card area the next card serial,
            // so two requests in a row get different serials.
            using (var controller = new FentevoConnector("127.0.0.1", 1001).Connect(1))
            {
                controller.SetProtocolCardKeys(null, null, null, null, null);
                ulong battery = controller.SetProtocolCardSystemCardType(0, ProtocolCardSystemCardType.BatteryChange).CardSerial;
                PelmeRiaProtocolCardStatus status = controller.SetProtocolCardConfiguration(0, 5, 3, new byte[32]);
                Assert.NotEqual(battery, status.CardSerial);
                uint lockSerial = 0;
                // The stub writes the lock serial only after LockConfirmDelay (two seconds) and
                // only for a configuration card with a non-zero door id. Until then the field
                // reads as zero, so the wait has to poll.
                controller.WaitForProtocolCardConfiguration(status.CardSerial, 5, 3, ref lockSerial);
                Assert.NotEqual(0u, lockSerial);

                // A card type above 2 sets status 1, and that request still uses up a serial,
                // which is why the expected serial is the previous one plus 1.
                var ex = Assert.Throws<FentevoExceptionCommunication>(() => controller.SetProtocolCardSystemCardType(0, (ProtocolCardSystemCardType)7));
                Assert.Equal(ProtocolCardError.IncorrectCardType, (ProtocolCardError)ex.Data["ProtocolCardError"]);
                Assert.Equal(status.CardSerial + 1, (ulong)ex.Data["ProtocolCardSerial"]);
            }
        }

        // ---- rules the jobs rest on

        [Theory]
        [InlineData(600, 256, 3)]
        [InlineData(100, 64, 2)]
        public void MemoryIsSplitIntoPacketsOfThePacketLength(int length, int payload, int packets)
        {
            // For example, 600 bytes at 256 go as 256 + 256 + 88, which is 3 packets, and 100
            // bytes at 64 go as 64 + 36, which is 2.
            var controller = Connect("COM3", 1, payload: (ushort)payload);
            controller.MemoryWrite(SDKV9Table.Masters, 0, new byte[length]);
            controller.MemoryRead(SDKV9Table.Masters, 0, length);
            Assert.Equal(packets, Requests("WriteTable Masters"));
            Assert.Equal(packets, Requests("ReadTable Masters"));
        }

        [Theory]
        [InlineData(0, 1)]
        [InlineData(2, 3)]
        public void APacketIsTriedRetryCountPlusOneTimes(int retries, int attempts)
        {
            var controller = Connect("COM3", 1, retries: retries);
            // No device is at address 9, so every attempt times out and is logged.
            controller.Address = 9;
            Assert.Throws<FentevoExceptionCommunication>(() => controller.MemoryWrite(SDKV9Table.Masters, 0, new byte[4]));
            Assert.Throws<FentevoExceptionCommunication>(() => controller.MemoryRead(SDKV9Table.Masters, 0, 4));
            Assert.Equal(attempts, Requests("address 9: WriteTable"));
            Assert.Equal(attempts, Requests("address 9: ReadTable"));
            // COM7 holds no simulated device, so the line cannot open and Connect fails.
            Assert.Throws<FentevoExceptionCommunication>(() => new FentevoConnector(Line("COM7")).Connect(1));
        }

        [Theory]
        [InlineData((int)SDKV9Errors.SDKV9ErrorTimeout, "no answer")]
        [InlineData((int)SDKV9Errors.SDKV9ErrorPortNotOpen, "not open")]
        [InlineData((int)SDKV9Errors.SDKV9ErrorNotFound, "not found")]
        [InlineData((int)SDKV9Errors.SDKV9ErrorInvalidParameter, "refused")]
        [InlineData((int)Fentevo.FentevoLib.Definitions.FentevoStatus.FENTEVO_CONTROLLER_NO_COMMUNICATION, "no communication")]
        [InlineData(-77, "error -77")]
        [InlineData(12, null)]
        public void CheckReplyThrowsOnNegativeReplies(int reply, string message)
        {
            var controller = Connect("COM3", 1);
            // Replies of 0 or more pass without an exception; each negative code is expected to
            // give its own message, and an unknown code gives "error" followed by its number.
            Exception ex = Record.Exception(() => controller.CheckReply(reply));
            if (message == null)
                Assert.Null(ex);
            else
                Assert.Contains(message, Assert.IsType<FentevoExceptionCommunication>(ex).Message);
        }

        [Theory]
        [InlineData("COM3", CommType.Serial)]
        [InlineData(" com12 ", CommType.Serial)]
        [InlineData("127.0.0.1", CommType.UDP)]
        [InlineData("192.168.1.300", CommType.USB)]
        [InlineData("FT123456", CommType.USB)]
        public void CommunicationTypeIsToldFromTheTransportText(string text, CommType expected)
        {
            Assert.Equal(expected, FentevoConnector.GetCommunicationType(text));
        }

        [Theory]
        [InlineData(false, 17, 45, 0x112D)]
        [InlineData(false, 0, 0, 0x1800)]
        [InlineData(true, 0, 0, 0x1800)]
        public void IntervalEndAtMidnightIsPackedAs2400(bool validation, int hour, int minute, int packed)
        {
            var controller = Connect("COM3", 1);
            DateTime end = new DateTime(2024, 5, 17, hour, minute, 0);
            controller.SetTimeIntervals(new List<PelmeRiaTimeInterval>
            {
                new PelmeRiaTimeInterval { isValidationInterval = validation, From = end.Date.AddHours(8), To = end, ValidFrom = end.Date.AddHours(8), ValidTo = end },
            });
            // The end is packed as hour << 8 | minute, so 17:45 gives 0x112D. An end at midnight
            // is expected to be written as 24:00, 0x1800, for both kinds of interval.
            Assert.Equal(packed, BitConverter.ToUInt16(controller.MemoryRead(SDKV9Table.Intervals, 23 + 6, 2), 0));
        }

        [Theory]
        [InlineData("9Y0", 90725, true)]
        [InlineData("9Y0", 90726, false)]
        [InlineData("9Y1", 90826, true)]
        [InlineData("9Y2", 90827, false)]
        [InlineData("TR1", 90842, true)]
        [InlineData("TR1", 90843, false)]
        public void KeysAreWrittenByRewriteOnOlderFirmwareAndBySecurityOnNewer(string model, int version, bool legacy)
        {
            // Each case gets its own file with a single controller of that model and firmware
            // version at COM8, address 1.
            string file = Path.Combine(Path.GetTempPath(), $"sim-keys-{model}-{version}.txt");
            File.WriteAllText(file, $"controller COM8 1 CkEntry4Net {model} {version} 02-00-5E-00-00-31 0\n");
            SDKV9Simulation.Load(file);
            Connect("COM8", 1).WriteV9CommKey(new byte[32]);
            // Exactly one of the two ways of writing the key is expected, depending on model and
            // version: the older firmware by ReWriteTable and the newer by Security.
            Assert.Equal(legacy ? 1 : 0, Requests("ReWriteTable Codes"));
            Assert.Equal(legacy ? 0 : 1, Requests("Security SecSubcommandsWriteKeys"));
        }
    }
}
