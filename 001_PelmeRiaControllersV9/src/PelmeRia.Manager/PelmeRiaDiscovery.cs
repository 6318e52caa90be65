using System;
using System.Collections.Generic;

namespace PelmeRia.Manager
{
    public class PelmeRiaDiscoveryCommunicationLine // "[" + commLine + "]" is logged -> a meaningful ToString() is expected
    {
        public PelmeRiaDiscoveryCommunicationLine() => throw new NotImplementedException(); // new PelmeRiaDiscoveryCommunicationLine() then fields set one by one
        public CommType Transport; // switch()ed on; set from FentevoConnector.GetCommunicationType
        public CommunicationProtocol Protocol; // PelmeRia.CommunicationProtocol (cast at FirmwareUpload.cs:617)
        public CommunicationBus Bus;
        public byte Address; // (byte) casts on write; passed to Ping(byte ...)
        public string IP;
        public ushort Port; // ushort.Parse / (ushort) casts on write
        public string ComPort;
        public string UsbSerial;
        public SupportedBaudRate BaudRate;
        public SupportedParity Parity;
        public SupportedStopBits StopBits;
        public uint Timeout; // written with (ushort) casts in FirmwareUpload.cs, but ControllerSettings.cs:486-499 expects values above 65535 (Math.Min(Timeout, 65535u), "90000 ms") -> at least uint
        public ushort Delay; // written with (ushort) cast
        public ushort MaximumPayloadSize; // written with (ushort) cast
        public int PacketRetryCount; // written with (int) cast
        public int PacketRetryDelay; // written with (int) cast
        public byte[] customV9CommKey; // custom V9 communication key (32 bytes), written only
        public string Version; // assigned to Label.Text -> string
        public string FormattedMAC; // assigned to TextBox.Text
        public string NetMask; // assigned to TextBox.Text
        public string Gateway; // assigned to TextBox.Text
        public string IsDHCP; // compared with "true" -> string
        public string MAC; // passed to FentevoTibboDiscovery.changeSettingsOfTibboDeviceByMac
        public string ConnectedFromIP; // passed to FentevoTibboDiscovery.changeSettingsOfTibboDeviceByMac
    }

    public class PelmeRiaDiscoveryController // must be public (public ControllerSettings / CodeksTableReaderControllerSettings constructors take it)
    {
        public PelmeRiaDiscoveryController() => throw new NotImplementedException();
        public PelmeRiaDiscoveryCommunicationLine CommLine;
        public byte Address; // byte.Parse / (byte) casts on write; Connect(byte ...)
        public int Version; // only passed to FirmwareUpload.getVersion / checkFileUpload (not Label.Text; VersionString is the display form)
        public string VersionString; // Label.Text
        public string Model; // Label.Text
        public string Chipset; // compared with "Tibbo"
        public PelmeRia.Definitions.ControllerType Type;
        public PelmeRia.Definitions.ControllerKind Kind;
        public PelmeRia.Definitions.HardwareFuses HardwareFuses; // .HasFlag(...)
        public Fentevo.FentevoLib.Utils.TaskProgress Progress; // null = "not part of the current task"
        public string ProgressParameter; // appended to the progress message
        public void Update(PelmeRiaDiscoveryController other) => throw new NotImplementedException(); // Update(fentevoController.ToDiscovery())
    }
}
