using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;

namespace PelmeRia
{
    public interface IFentevoController : IDisposable // used in using(...) blocks
    {
        FentevoData GetApplicationSettings(); // called right after Connect everywhere; FirmwareUpload.cs:429 keeps the result
        FentevoData GetSettings();
        FentevoData GetMACSettings();
        PhysicalAddress GetWiFiMacAddress(); // compared with PhysicalAddress.None
        string GetWiFiSsid();
        List<AccessPoint> GetWiFiAccessPoints(); // assigned to List<AccessPoint>
        void ChangeControllerAddress(byte address);
        void UpdateMACSettings(FentevoData settings);
        void UpdateWiFiSettings(FentevoData settings);
        void UpdateSystemSettings(FentevoData settings);
        void Commit(bool p1, bool p2, bool p3); // always Commit(true, false, false); meaning of the flags unknown
        void Reset();
        void GetKeyManagerStatus(); // result ignored
        void Disconnect();
        void WaitForController(int maxTime = 30000, bool waitForControllerDelay = false); // (30000, false) in Program.cs and ControllerSettings.cs
        void ResetScrKeypad();
        void FirmwareUpload(byte[] firmware); // result ignored
        PelmeRia.Manager.PelmeRiaDiscoveryController ToDiscovery(); // passed to PelmeRiaDiscoveryController.Update(...)
        void SetProtocolCardKeys(object k1, object k2, object k3, object k4, object k5); // only ever called with five nulls -> five reference/nullable parameters, types unknown
        PelmeRiaProtocolCardStatus SetProtocolCardSystemCardType(int p1, ProtocolCardSystemCardType type); // first argument literal 0
        PelmeRiaProtocolCardStatus SetProtocolCardConfiguration(int p1, ushort projectId, ushort doorId, byte[] configurationKey); // first argument literal 0
        void WaitForProtocolCardConfiguration(ulong cardSerial, ushort projectId, ushort doorId, ref uint lockSerial);
        // FentevoV9Controller's own public calls that the program's handlers make
        void SetTime(DateTime now, bool checkLastSetTime);
        void ExecuteFunction(Fentevo.SDK.V9.SDKV9Functions function, Fentevo.SDK.V9.SDKV9Attributes attributes = Fentevo.SDK.V9.SDKV9Attributes.None);
        byte[] MemoryRead(Fentevo.SDK.V9.SDKV9Table table, int offset, int length, Fentevo.FentevoLib.Utils.TaskProgress progress = null);
        void MemoryWrite(Fentevo.SDK.V9.SDKV9Table table, int offset, byte[] memory, Fentevo.FentevoLib.Utils.TaskProgress progress = null);
        void WriteV9CommKey(byte[] key);
    }

    public class FentevoConnector : IDisposable // used in using(...) blocks
    {
        public FentevoConnector(PelmeRia.Manager.PelmeRiaDiscoveryCommunicationLine commLine) => throw new NotImplementedException();
        public FentevoConnector(string host, ushort port) => throw new NotImplementedException(); // FirmwareUpload.2.cs (configuration-card worker)
        public IFentevoController Connect(byte address) => throw new NotImplementedException(); // Program.cs, FirmwareUpload.2.cs (could be one method with an optional bus parameter)
        public IFentevoController Connect(byte address, CommunicationBus bus) => throw new NotImplementedException();
        public byte[] Ping(byte address, CommunicationBus bus, Fentevo.FentevoLib.Utils.TaskProgress progress) => throw new NotImplementedException(); // returns the answering addresses; reports 0..90 % on progress
        public static CommType GetCommunicationType(string transport) => throw new NotImplementedException(); // maps the "IP/COM port/USB serial" text box to a CommType
        public void Dispose() => throw new NotImplementedException();
    }
}
