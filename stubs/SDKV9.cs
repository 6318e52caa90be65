using System;
using System.Collections.Generic;

namespace Fentevo.SDK.V9
{
    public enum SDKV9Table // cast to int in CalcTableAccessKey, so numeric values matter on the wire
    {
        Masters = 1, OfflineCommands = 2, Intervals = 3, DefRecTypeB = 4, PresentCounter = 5, DateTime = 6,
        ApplicationControl = 7, TestReset = 8, Codes = 9, Messages = 10, DataForSlave = 11, Cards = 12,
        // tables the controller library's own code needs
        Identification = 20, SystemSettings = 21, MACSettings = 22, WiFiSettings = 23, Firmware = 24,
        KeypadImages = 25, KeypadSounds = 26, Events = 27, EventOffset = 28, ProtocolCards = 29,
    }

    [Flags]
    public enum SDKV9Attributes // combined with | ; literal 0 also passed where this type is expected
    {
        None = 0, WriteFromEEPROMToRAM = 1, Decrementation = 2, ReadMemory = 4,
    }

    public enum SDKV9Functions
    {
        SetLockProfile = 1, ShowMessage = 2, ReadNumber = 3,
        // functions the controller library's own code needs
        Reset = 10, Commit = 11, FactoryDefaults = 12, Format = 13, Identify = 14, StartAddressing = 15, StopAddressing = 16,
        StartFirmware = 17, ResetScrKeypad = 18, ChangeAddress = 19,
    } // converted to/from int function numbers
    public enum SDKV9SecSubcommands { SecSubcommandsWriteKeys }
    public enum SDKV9Errors { SDKV9ErrorDummyReturnValue } // cast to int and expected to be NEGATIVE (loop runs while cardAddress < 0)
    public enum SDKV9ChangeMacroPaletteCommands { ChangeMacroPaletteSetSlider, ChangeMacroPaletteSetLabel, ChangeMacroPaletteSetTextEdit } // cast to byte

    /// <summary>Real name unknown: the type of FentevoControllerBase._CommunicationLine (V9 SDK/DLL wrapper).
    /// All methods return an int status (>= 0 success / byte count, < 0 error).</summary>
    public class SDKV9CommunicationLine
    {
        public int ReadTable(byte address, SDKV9Table table, uint offset, uint length, SDKV9Attributes attributes, SDKV9Param param, uint accessKey) => throw new NotImplementedException(); // returns bytes read; data fetched afterwards with GetReplyData
        public int WriteTable(byte address, SDKV9Table table, uint offset, uint length, byte[] data, SDKV9Attributes attributes, SDKV9Param param, uint accessKey) => throw new NotImplementedException();
        public int ReWriteTable(byte address, SDKV9Table table, uint offset, uint length, byte[] data, SDKV9Attributes attributes, SDKV9Param param) => throw new NotImplementedException();
        public int ClearTable(byte address, SDKV9Table table, SDKV9Param param) => throw new NotImplementedException();
        public void GetReplyData(int length, ref byte[] data) => throw new NotImplementedException(); // GetReplyData((int)retVal, ref retBytes)
        public int Security(byte address, SDKV9SecSubcommands subcommand, uint offset, uint length, byte[] data, SDKV9Attributes attributes, SDKV9Param param) => throw new NotImplementedException();
        public int ExecuteFunction(byte address, byte reader, SDKV9Functions function, SDKV9Param param, SDKV9Attributes attributes) => throw new NotImplementedException();
        public int ExecuteFunction2(byte address, byte reader, SDKV9Functions function, SDKV9Param param, byte[] data, byte dataLength, SDKV9Attributes attributes) => throw new NotImplementedException();
        public int ExecuteMacro2(byte address, byte reader, ushort macroId, byte p4, byte[] data, byte dataLength, SDKV9Attributes attributes) => throw new NotImplementedException(); // called as (Address, 0, (ushort)id, 0, new byte[0], 0, None): 2nd/4th/6th args are literal 0 (any integral type)
        public int ChangeMacro2(byte address, ushort macroId, byte command, byte[] arguments, SDKV9Attributes attributes) => throw new NotImplementedException();
        public int FindCardInTable(byte address, uint card) => throw new NotImplementedException(); // returns card address, negative on failure
    }

    /// <summary>Real name unknown: the type of FentevoControllerBase._Param (opaque parameter block handed to every SDK call).</summary>
    public class SDKV9Param { }
}
