using System;
using System.Collections.Generic;

namespace PelmeRia.Controllers.V9
{
    using Fentevo.FentevoLib.Definitions;
    using Fentevo.FentevoLib.Logger;
    using Fentevo.FentevoLib.Utils;
    using Fentevo.SDK.V9;
    using PelmeRia.Definitions;

    /// <summary>Real name unknown: the type of _Definitions (holds the V9 record layouts).</summary>
    public class FentevoV9Definitions
    {
        public FentevoByteTable DefOfflineCommands, DefTimeIntervals, DefApplication, DefDateTime, DefScreenText;
    }

    /// <summary>Real name unknown: the type of DeviceStatus (packet statistics).</summary>
    public class DeviceStatusInfo
    {
        public void PacketNumErrorInc() => throw new NotImplementedException();
        public void PacketNumOKInc() => throw new NotImplementedException();
    }

    /// <summary>Base class of FentevoV9Controller (must be public). Every member below is used by FentevoV9Controller.cs without
    /// being declared there; each may live in this base class OR in another partial part of FentevoV9Controller, except the
    /// virtual ones, which must be declared virtual/abstract in a base class because FentevoV9Controller overrides them.</summary>
    public abstract class FentevoControllerBase
    {
        // --- virtual members overridden by FentevoV9Controller
        public virtual void WaitForController(int maxTime = 30000, bool waitForControllerDelay = false) => throw new NotImplementedException();
        public virtual byte[] MemoryRead(SDKV9Table table, int offset, int length, TaskProgress progress = null) => throw new NotImplementedException();
        public virtual void MemoryWrite(SDKV9Table table, int offset, byte[] memory, TaskProgress progress = null) => throw new NotImplementedException();
        public virtual int ExecuteMacro2(int Macro2Id) => throw new NotImplementedException();
        public virtual int ChangeMacro2(int Macro2Id, int SliderValue, ChangeMacro2Fields fieldToChange) => throw new NotImplementedException();
        public virtual int FindCard(string code) => throw new NotImplementedException();
        public virtual void MemoryCardWrite(int address, byte[] memory, bool writeBack, bool wait) => throw new NotImplementedException();

        // --- state / infrastructure
        protected SDKV9CommunicationLine _CommunicationLine; // type name unknown, see Fentevo.SDK.V9.SDKV9CommunicationLine
        protected SDKV9Param _Param; // type name unknown; passed through to the SDK calls
        protected FentevoV9Definitions _Definitions; // type name unknown; exposes DefOfflineCommands, DefTimeIntervals, DefApplication, DefDateTime, DefScreenText
        protected DeviceStatusInfo DeviceStatus; // type name unknown; PacketNumErrorInc()/PacketNumOKInc()
        protected FentevoData InitSettings; // InitSettings.Get("EnableUnicode", true) == "true"
        public byte Address; // first argument of every SDK call; concatenated into log text
        public string DeviceId; // last argument of Log(...); interpolated into exception text
        public int PacketRetryCount; // retry count (int parameter)
        public int PacketRetryDelay; // Thread.Sleep(PacketRetryDelay)
        public int MaximumPayloadSize; // used as int offset/length (record split for DataForSlave)
        public ulong CardMask; // Convert.ToUInt64(code) & CardMask -> ulong/uint/ushort/byte only
        public TimeZoneInfo TimeZone; // TimeZoneInfo.ConvertTime(now, this.TimeZone)
        public DateTime LastSetTime; // read and written by SetTime
        public int TimeSetFrequency; // LastSetTime.AddSeconds(TimeSetFrequency)
        protected bool isOfflineMode;
        protected string connectedControllerModel; // switch on "9Y0", "9Y1", "9Y2"
        protected int connectedControllerVersion; // compared with 90512, 90726, 90827, 90843
        protected object connectedControllerDescriptor; // only passed to FentevoDisplayText.GetBytes
        protected DateTime fentevoNotUsedMinDate; // second argument of PackDate (type follows PackDate)
        protected DateTime fentevoNotUsedMaxDate; // second argument of PackDate (type follows PackDate)
        protected FentevoEvent LastReceivedEvent; // written (reset) only
        protected SDKV9Attributes getEventsFlags; // written only
        protected bool isInEventWaitState; // written only
        protected bool isCommercialNameV2;
        protected bool isPushCommunication;
        protected bool hasWaitingEvents;

        protected void Log(Message message, string text, string method, string deviceId) => throw new NotImplementedException(); // Log(Message.FentevoXxx, text, nameof(Method), DeviceId)
        protected bool Reconnect() => throw new NotImplementedException();
        public void Disconnect() => throw new NotImplementedException();
        protected void CheckReply(int retVal) => throw new NotImplementedException(); // throws on error codes
        protected int GetPacketLength(int chunkSize) => throw new NotImplementedException(); // GetPacketLength(0) = default packet size
        protected byte[] PrepareMaster() => throw new NotImplementedException();
        protected ushort PackDate(DateTime date, DateTime notUsedDate) => throw new NotImplementedException(); // result passed to FentevoByteTable.SetValue
        protected void GenerateSoftwareEvent(int functionNumber, int readerNumber) => throw new NotImplementedException();
        protected void GetConnectedControlelerType() => throw new NotImplementedException(); // sic "Controleler"; refreshes connectedControllerModel/Version
        protected List<FentevoEvent> GetNewEventsPush() => throw new NotImplementedException();
        protected List<FentevoEvent> GetNewEventsPull() => throw new NotImplementedException();
    }
}
