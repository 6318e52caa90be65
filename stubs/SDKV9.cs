// Stands in for the V9 SDK line (the vendor's V9 communication DLL and its wrapper): its enums, the line class
// (the type of FentevoControllerBase._CommunicationLine) and the parameter block (the type of _Param).
// Requests go to the simulated controllers of SDKV9Simulation instead of a serial port, UDP socket or USB device.
using System;
using System.Collections.Generic;

namespace Fentevo.SDK.V9
{
    public enum SDKV9Table
    {
        Masters = 1, OfflineCommands = 2, Intervals = 3, DefRecTypeB = 4, PresentCounter = 5, DateTime = 6,
        ApplicationControl = 7, TestReset = 8, Codes = 9, Messages = 10, DataForSlave = 11, Cards = 12,
        // tables the controller library's own code needs
        Identification = 20, SystemSettings = 21, MACSettings = 22, WiFiSettings = 23, Firmware = 24,
        KeypadImages = 25, KeypadSounds = 26, Events = 27, EventOffset = 28, ProtocolCards = 29, WiFiAccessPoints = 30,
    }

    [Flags]
    public enum SDKV9Attributes
    {
        None = 0, WriteFromEEPROMToRAM = 1, Decrementation = 2, ReadMemory = 4,
    }

    public enum SDKV9Functions
    {
        SetLockProfile = 1, ShowMessage = 2, ReadNumber = 3,
        // functions the controller library's own code needs
        Reset = 10, Commit = 11, FactoryDefaults = 12, Format = 13, Identify = 14, StartAddressing = 15, StopAddressing = 16,
        StartFirmware = 17, ResetScrKeypad = 18, ChangeAddress = 19,
    }
    public enum SDKV9SecSubcommands { SecSubcommandsWriteKeys }

    /// <summary>Negative return values of the line's calls.</summary>
    public enum SDKV9Errors
    {
        SDKV9ErrorDummyReturnValue = -1,
        SDKV9ErrorTimeout = -2,          // nothing answered: no device at that address on that line and bus, or a wrong key
        SDKV9ErrorPortNotOpen = -3,      // the line is not open
        SDKV9ErrorNotFound = -4,         // the card is not in the table
        SDKV9ErrorInvalidParameter = -5, // the device refused the request
    }
    public enum SDKV9ChangeMacroPaletteCommands { ChangeMacroPaletteSetSlider, ChangeMacroPaletteSetLabel, ChangeMacroPaletteSetTextEdit }

    /// <summary>One communication line: a COM port name, "ip:port" of a UDP endpoint, or a USB serial.
    /// All methods return an int status (>= 0 success / byte count, < 0 error).</summary>
    public class SDKV9CommunicationLine
    {
        private readonly string name;
        private byte[] reply = new byte[0];

        public SDKV9CommunicationLine(string name)
        {
            this.name = name;
        }

        public bool IsOpen { get; private set; }

        /// <summary>Opens the line; a COM port or USB serial that is not there cannot be opened (UDP always opens).</summary>
        public bool Open()
        {
            IsOpen = SDKV9Simulation.CanOpen(name);
            return IsOpen;
        }

        public void Close()
        {
            IsOpen = false;
        }

        public override string ToString() => name;

        public int ReadTable(byte address, SDKV9Table table, uint offset, uint length, SDKV9Attributes attributes, SDKV9Param param, uint accessKey)
        {
            return Serve(address, param, $"ReadTable {table} offset {offset} length {length}", d =>
            {
                reply = d.Read(table, (int)offset, (int)length);
                return reply.Length;
            });
        }

        public int WriteTable(byte address, SDKV9Table table, uint offset, uint length, byte[] data, SDKV9Attributes attributes, SDKV9Param param, uint accessKey)
        {
            return Serve(address, param, $"WriteTable {table} offset {offset} length {length}", d => d.Write(table, (int)offset, data, (int)length));
        }

        public int ReWriteTable(byte address, SDKV9Table table, uint offset, uint length, byte[] data, SDKV9Attributes attributes, SDKV9Param param)
        {
            return Serve(address, param, $"ReWriteTable {table} offset {offset} length {length}", d => d.Write(table, (int)offset, data, (int)length));
        }

        public int ClearTable(byte address, SDKV9Table table, SDKV9Param param)
        {
            return Serve(address, param, $"ClearTable {table}", d => d.Clear(table));
        }

        public void GetReplyData(int length, ref byte[] data)
        {
            data = new byte[length];
            Array.Copy(reply, data, Math.Min(length, reply.Length));
        }

        public int Security(byte address, SDKV9SecSubcommands subcommand, uint offset, uint length, byte[] data, SDKV9Attributes attributes, SDKV9Param param)
        {
            // The keys are kept in the Codes table; the device starts using a new communication key at its next reset.
            return Serve(address, param, $"Security {subcommand} offset {offset} length {length}", d => d.Write(SDKV9Table.Codes, (int)offset, data, (int)length));
        }

        public int ExecuteFunction(byte address, byte reader, SDKV9Functions function, SDKV9Param param, SDKV9Attributes attributes)
        {
            return Serve(address, param, $"ExecuteFunction {function} reader {reader}", d => d.Execute(function, new byte[0]));
        }

        public int ExecuteFunction2(byte address, byte reader, SDKV9Functions function, SDKV9Param param, byte[] data, byte dataLength, SDKV9Attributes attributes)
        {
            return Serve(address, param, $"ExecuteFunction2 {function} reader {reader} data {BitConverter.ToString(data, 0, dataLength)}", d => d.Execute(function, data));
        }

        public int ExecuteMacro2(byte address, byte reader, ushort macroId, byte p4, byte[] data, byte dataLength, SDKV9Attributes attributes)
        {
            return Serve(address, null, $"ExecuteMacro2 {macroId}", d => 0);
        }

        public int ChangeMacro2(byte address, ushort macroId, byte command, byte[] arguments, SDKV9Attributes attributes)
        {
            return Serve(address, null, $"ChangeMacro2 {macroId} command {command} arguments {BitConverter.ToString(arguments)}", d => 0);
        }

        public int FindCardInTable(byte address, uint card)
        {
            return Serve(address, null, $"FindCardInTable {card}", d => d.FindCard(card));
        }

        // The calls that carry no parameter block use the one the line was last used with.
        private SDKV9Param lastParam = new SDKV9Param();

        private int Serve(byte address, SDKV9Param param, string request, Func<SimulatedController, int> action)
        {
            param = param ?? lastParam;
            lastParam = param;
            int retVal;
            if (!IsOpen)
            {
                retVal = (int)SDKV9Errors.SDKV9ErrorPortNotOpen;
            }
            else
            {
                SimulatedController device = SDKV9Simulation.Find(name, address, param);
                retVal = device == null ? (int)SDKV9Errors.SDKV9ErrorTimeout : action(device);
            }
            string bus = param.Bus == 0 ? "" : $" behind {param.BusController}";
            SDKV9Simulation.Log.Info($"[{name}] address {address}{bus}: {request} -> {retVal}");
            return retVal;
        }
    }

    /// <summary>The parameter block handed to every call: the line's communication key, timeout and bus.</summary>
    public class SDKV9Param
    {
        /// <summary>The key every V9 device starts with (used when no custom key is given).</summary>
        public static readonly byte[] DefaultCommKey = new byte[32];

        public byte[] CommKey = DefaultCommKey;
        public uint Timeout;
        public int Bus; // 0 primary, 1 secondary
        public byte BusController; // on the secondary bus: the address of the controller whose bus it is
    }
}
