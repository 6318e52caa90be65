// Stands in for the controllers on the V9 lines and the network modules in front of the UDP ones: the simulated set,
// read from simulated-controllers.txt beside this assembly (or the file named by FENTEVO_SIM_FILE). Each device keeps
// its tables as bytes; what the bytes mean belongs to the controller library.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using log4net;

namespace Fentevo.SDK.V9
{
    public static class SDKV9Simulation
    {
        internal static readonly ILog Log = LogManager.GetLogger(typeof(SDKV9Simulation).Assembly, "Stubs");

        private static readonly object sync = new object();
        private static List<SimulatedController> controllers;
        private static List<SimulatedModule> modules;

        internal static List<SimulatedController> Controllers { get { EnsureLoaded(); return controllers; } }
        internal static List<SimulatedModule> Modules { get { EnsureLoaded(); return modules; } }

        /// <summary>(Re)loads the simulated set from a file; the state of the previous set is dropped.</summary>
        public static void Load(string path)
        {
            var newControllers = new List<SimulatedController>();
            var newModules = new List<SimulatedModule>();
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Split('#')[0].Trim();
                if (line.Length == 0)
                    continue;
                string[] f = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                switch (f[0].ToLowerInvariant())
                {
                    case "controller":
                    case "reader":
                        // A reader's line is followed by the address of the controller whose secondary bus it is on.
                        int bus = f[0].ToLowerInvariant() == "reader" ? 1 : 0;
                        newControllers.Add(new SimulatedController(f[1], byte.Parse(f[2 + bus]), f[3 + bus], f[4 + bus], int.Parse(f[5 + bus]), f[6 + bus], int.Parse(f[7 + bus]), f.Length > 8 + bus ? f[8 + bus] : "")
                        {
                            Bus = bus, BusController = bus == 0 ? (byte)0 : byte.Parse(f[2]),
                        });
                        break;
                    case "cards":
                        // The users at start: one record a card, the card number first.
                        byte[] cards = f.Skip(3).SelectMany(card => BitConverter.GetBytes(uint.Parse(card)).Concat(new byte[SimulatedController.CardRecordSize - 4])).ToArray();
                        FindLoaded(newControllers, f).Write(SDKV9Table.Cards, 0, cards, cards.Length);
                        break;
                    case "networks":
                        FindLoaded(newControllers, f).Networks.AddRange(f.Skip(3));
                        break;
                    case "module":
                        newModules.Add(new SimulatedModule
                        {
                            MAC = f[1], IP = f[2], Port = ushort.Parse(f[3]), NetMask = f[4], Gateway = f[5],
                            Timeout = uint.Parse(f[6]), DHCP = bool.Parse(f[7]), Version = f[8],
                        });
                        break;
                    default:
                        throw new FormatException($"{path}: unknown entry '{f[0]}'");
                }
            }
            lock (sync)
            {
                controllers = newControllers;
                modules = newModules;
            }
            Log.Info($"Loaded {newControllers.Count} controllers and {newModules.Count} network modules from {path}");
        }

        /// <summary>The controller that an entry names by its line and address, loaded from an earlier line.</summary>
        private static SimulatedController FindLoaded(List<SimulatedController> loaded, string[] f)
        {
            return loaded.First(c => string.Equals(c.Line, f[1], StringComparison.OrdinalIgnoreCase) && c.Address == byte.Parse(f[2]) && c.Bus == 0);
        }

        private static void EnsureLoaded()
        {
            lock (sync)
            {
                if (controllers != null)
                    return;
            }
            string path = Environment.GetEnvironmentVariable("FENTEVO_SIM_FILE");
            if (string.IsNullOrEmpty(path))
                path = Path.Combine(Path.GetDirectoryName(typeof(SDKV9Simulation).Assembly.Location), "simulated-controllers.txt");
            Load(path);
        }

        internal static bool CanOpen(string line)
        {
            // A UDP socket always opens; a COM port or USB serial only when something is plugged in there.
            return line.Contains(":") || Controllers.Any(c => string.Equals(c.Line, line, StringComparison.OrdinalIgnoreCase));
        }

        internal static SimulatedController Find(string line, byte address, SDKV9Param param)
        {
            // Only the device at that address on that line and bus (a secondary bus: behind that controller), holding the same key, answers.
            return Controllers.FirstOrDefault(c => string.Equals(c.Line, line, StringComparison.OrdinalIgnoreCase) && c.Address == address
                && c.Bus == param.Bus && (c.Bus == 0 || c.BusController == param.BusController) && (param.CommKey ?? SDKV9Param.DefaultCommKey).SequenceEqual(c.CommKey));
        }
    }

    /// <summary>One simulated controller: its place, identity, key and tables.</summary>
    internal class SimulatedController
    {
        // Layout of the ProtocolCards table as the device keeps it: the device fills in the card serial, the lock serial
        // and the status; the host writes its request at RequestOffset (card type, project id, door id, configuration key).
        private const int CardSerialOffset = 0, LockSerialOffset = 8, StatusOffset = 12, RequestOffset = 16;
        internal const int CardRecordSize = 16; // Cards: one record per card, the card number first (UInt32 LE)
        private const int EventRecordSize = 8; // Events: date, time, odd second, function, reader, 1 = valid

        public string Line;
        public byte Address;
        public int Bus; // 0 primary, 1 the secondary bus of the controller at BusController
        public byte BusController;
        public string Type, Model, MAC;
        public int Version, HardwareFuses;
        public byte[] CommKey = (byte[])SDKV9Param.DefaultCommKey.Clone();
        public readonly List<string> Networks = new List<string>(); // the Wi-Fi access points it sees

        private readonly Dictionary<SDKV9Table, byte[]> tables = new Dictionary<SDKV9Table, byte[]>();
        private readonly byte[] factorySettings;
        private Dictionary<SDKV9Table, byte[]> committed = new Dictionary<SDKV9Table, byte[]>();
        private int pendingAddress = -1;
        private ulong nextCardSerial = 1;
        // A configuration card is taken to its lock by hand: the lock confirms this long after the card was written.
        private static readonly TimeSpan LockConfirmDelay = TimeSpan.FromSeconds(2);
        private uint pendingLockSerial;
        private DateTime lockConfirmAt;
        private static readonly SDKV9Table[] settingsTables = { SDKV9Table.SystemSettings, SDKV9Table.MACSettings, SDKV9Table.WiFiSettings };

        public SimulatedController(string line, byte address, string type, string model, int version, string mac, int fuses, string settings)
        {
            Line = line;
            Address = address;
            Type = type;
            Model = model;
            Version = version;
            MAC = mac;
            HardwareFuses = fuses;
            // Settings of the file are key=value pairs separated by ';' and are kept as the device's factory settings.
            factorySettings = Encoding.UTF8.GetBytes(string.Concat(settings.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s + "\n")));
            tables[SDKV9Table.Codes] = (byte[])CommKey.Clone();
            RestoreFactorySettings();
        }

        private byte[] Table(SDKV9Table table)
        {
            if (table == SDKV9Table.Identification)
            {
                return Encoding.UTF8.GetBytes($"Type={Type}\nModel={Model}\nVersion={Version}\nMACAddress={MAC}\nHardwareFuses={HardwareFuses}\n");
            }
            if (table == SDKV9Table.WiFiAccessPoints)
            {
                return Encoding.UTF8.GetBytes(string.Concat(Networks.Select((ssid, i) => $"SSID{i + 1}={ssid}\n")));
            }
            if (table == SDKV9Table.ProtocolCards && pendingLockSerial != 0 && DateTime.Now >= lockConfirmAt)
            {
                Array.Copy(BitConverter.GetBytes(pendingLockSerial), 0, tables[table], LockSerialOffset, 4);
                pendingLockSerial = 0;
            }
            if (table == SDKV9Table.EventOffset)
            {
                // The host's read offset, then the write offset that the device keeps: the record after its newest event.
                byte[] offsets = tables.TryGetValue(table, out byte[] stored) ? stored : new byte[0];
                Array.Resize(ref offsets, Math.Max(offsets.Length, 8));
                Array.Copy(BitConverter.GetBytes(EventCount()), 0, offsets, 4, 4);
                tables[table] = offsets;
            }
            return tables.TryGetValue(table, out byte[] data) ? data : new byte[0];
        }

        private int EventCount()
        {
            byte[] events = Table(SDKV9Table.Events);
            int count = 0;
            while ((count + 1) * EventRecordSize <= events.Length && events[count * EventRecordSize + 7] != 0)
                count++;
            return count;
        }

        public byte[] Read(SDKV9Table table, int offset, int length)
        {
            // Memory past what was written reads as zeros.
            byte[] data = Table(table);
            byte[] result = new byte[length];
            if (offset < data.Length)
                Array.Copy(data, offset, result, 0, Math.Min(length, data.Length - offset));
            return result;
        }

        public int Write(SDKV9Table table, int offset, byte[] data, int length)
        {
            byte[] current = Table(table);
            if (current.Length < offset + length)
                Array.Resize(ref current, offset + length);
            Array.Copy(data, 0, current, offset, length);
            tables[table] = current;

            // A request written to the protocol-card area is carried out at once: the card gets a serial; a configuration
            // card for a door is confirmed later by the lock of that door with its serial.
            if (table == SDKV9Table.ProtocolCards && offset <= RequestOffset && offset + length > RequestOffset + 4)
            {
                byte cardType = current[RequestOffset];
                ushort doorId = BitConverter.ToUInt16(current, RequestOffset + 3);
                Array.Copy(BitConverter.GetBytes(nextCardSerial++), 0, current, CardSerialOffset, 8);
                Array.Copy(BitConverter.GetBytes(0u), 0, current, LockSerialOffset, 4);
                pendingLockSerial = cardType == 0 && doorId != 0 ? 7000u + doorId : 0u;
                lockConfirmAt = DateTime.Now + LockConfirmDelay;
                current[StatusOffset] = (byte)(cardType > 2 ? 1 : 0); // 1: incorrect card type
            }
            return length;
        }

        public int Clear(SDKV9Table table)
        {
            tables.Remove(table);
            return 0;
        }

        public int FindCard(uint card)
        {
            byte[] cards = Table(SDKV9Table.Cards);
            for (int offset = 0; offset + CardRecordSize <= cards.Length; offset += CardRecordSize)
            {
                if (BitConverter.ToUInt32(cards, offset) == card)
                    return offset;
            }
            return (int)SDKV9Errors.SDKV9ErrorNotFound;
        }

        public int Execute(SDKV9Functions function, byte[] data)
        {
            switch (function)
            {
                case SDKV9Functions.Commit:
                    committed = settingsTables.ToDictionary(t => t, t => (byte[])Table(t).Clone());
                    break;
                case SDKV9Functions.Reset:
                    Restart();
                    break;
                case SDKV9Functions.FactoryDefaults:
                    RestoreFactorySettings();
                    break;
                case SDKV9Functions.Format:
                    foreach (SDKV9Table table in tables.Keys.Except(settingsTables).Where(t => t != SDKV9Table.Codes).ToList())
                        tables.Remove(table);
                    break;
                case SDKV9Functions.ChangeAddress:
                    if (data.Length < 1)
                        return (int)SDKV9Errors.SDKV9ErrorInvalidParameter;
                    pendingAddress = data[0];
                    break;
                case SDKV9Functions.StartFirmware:
                    // The image written to the Firmware table holds its version in its first 4 bytes (Int32 LE).
                    byte[] image = Table(SDKV9Table.Firmware);
                    if (image.Length < 4)
                        return (int)SDKV9Errors.SDKV9ErrorInvalidParameter;
                    Version = BitConverter.ToInt32(image, 0);
                    tables.Remove(SDKV9Table.Firmware);
                    Restart();
                    break;
            }
            return 0;
        }

        /// <summary>A restart takes up the committed settings, a new address and the stored communication key, and logs a start event.</summary>
        private void Restart()
        {
            foreach (KeyValuePair<SDKV9Table, byte[]> pair in committed)
                tables[pair.Key] = (byte[])pair.Value.Clone();
            if (pendingAddress >= 0)
                Address = (byte)pendingAddress;
            pendingAddress = -1;
            byte[] codes = Table(SDKV9Table.Codes);
            if (codes.Length >= 32)
                CommKey = codes.Take(32).ToArray();

            DateTime now = DateTime.Now;
            int count = EventCount();
            byte[] record = new byte[EventRecordSize];
            Array.Copy(BitConverter.GetBytes((ushort)(((now.Year - 2000) << 9) | (now.Month << 5) | now.Day)), 0, record, 0, 2);
            Array.Copy(BitConverter.GetBytes((ushort)((now.Hour << 11) | (now.Minute << 5) | (now.Second >> 1))), 0, record, 2, 2);
            record[4] = (byte)((now.Second & 1) << 7);
            record[5] = (byte)SDKV9Functions.Reset;
            record[7] = 1;
            Write(SDKV9Table.Events, count * EventRecordSize, record, EventRecordSize);
        }

        private void RestoreFactorySettings()
        {
            tables[SDKV9Table.SystemSettings] = (byte[])factorySettings.Clone();
            tables.Remove(SDKV9Table.MACSettings);
            tables.Remove(SDKV9Table.WiFiSettings);
            committed = settingsTables.ToDictionary(t => t, t => (byte[])Table(t).Clone());
        }
    }

    /// <summary>One simulated network module; it carries the UDP line "IP:Port".</summary>
    internal class SimulatedModule
    {
        public string MAC, IP, NetMask, Gateway, Version;
        public ushort Port;
        public uint Timeout;
        public bool DHCP;
        public string Line => IP + ":" + Port.ToString(CultureInfo.InvariantCulture);
    }
}
