using System;
using System.Collections.Generic;

namespace Fentevo.FentevoLib.Definitions
{
    public enum FentevoStatus
    {
        FENTEVO_CONTROLLER_NO_EFFECT,          // cast to int as the initial "retVal" before a retry loop
        FENTEVO_CONTROLLER_NO_COMMUNICATION,   // cast to int when Reconnect() fails; then passed to CheckReply(int)
    }

    public class FentevoByteTableItem { } // only appears as the value type of GetTableItems()

    /// <summary>Record-layout table (the type of _Definitions.DefOfflineCommands/DefTimeIntervals/DefApplication/DefDateTime/DefScreenText).</summary>
    public class FentevoByteTable
    {
        public static byte[] GetSubArray(byte[] source, int offset, int length) => throw new NotImplementedException(); // called on the type name
        public int GetRecordSize() => throw new NotImplementedException(); // used to size buffers and as MemoryRead length
        public void FirstRecord() => throw new NotImplementedException(); // moves the record cursor to record 0
        public void NextRecord() => throw new NotImplementedException(); // advances the record cursor
        public void NewRecord() => throw new NotImplementedException(); // starts an in-object record (used with SetValue(string, object) + GetRecord())
        public void FillRecord(ref byte[] memory, byte value) => throw new NotImplementedException(); // FillRecord(ref memory, 255)
        public void SetValue(ref byte[] memory, string name, object value) => throw new NotImplementedException(); // values passed: int, uint, ushort, byte, int literals, PackDate(...) result, PelmeRiaOfflineCommand/PelmeRiaTimeInterval fields -> object or a set of overloads
        public void SetValue(string name, object value) => throw new NotImplementedException(); // values passed: int, byte, DayOfWeek, byte[]
        public byte[] GetRecord() => throw new NotImplementedException();
        public int GetAddressOf(string name) => throw new NotImplementedException(); // result used as int offset for MemoryWrite
        public Dictionary<string, FentevoByteTableItem> GetTableItems() => throw new NotImplementedException(); // iterated as KeyValuePair<string, FentevoByteTableItem>
        public string GetValueAsString(byte[] memory, string name) => throw new NotImplementedException(); // result passed to FentevoData.Set(string, string)
    }
}
