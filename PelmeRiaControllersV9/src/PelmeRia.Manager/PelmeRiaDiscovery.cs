using System;
using System.Collections.Generic;

namespace PelmeRia.Manager
{
	/// <summary>A communication line: the transport and its endpoint, the protocol and the packet settings.</summary>
	public class PelmeRiaDiscoveryCommunicationLine
	{
		public CommType Transport;
		public CommunicationProtocol Protocol;
		public CommunicationBus Bus;
		public byte Address;
		public string IP;
		public ushort Port;
		public string ComPort;
		public string UsbSerial;
		public SupportedBaudRate BaudRate;
		public SupportedParity Parity;
		public SupportedStopBits StopBits;
		public uint Timeout; // ms
		public ushort Delay; // ms
		public ushort MaximumPayloadSize;
		public int PacketRetryCount;
		public int PacketRetryDelay; // ms
		public byte[] customV9CommKey; // custom V9 communication key (32 bytes); null = the default key
		public string Version;
		public string FormattedMAC;
		public string NetMask;
		public string Gateway;
		public string IsDHCP; // "true" / "false"
		public string MAC;
		public string ConnectedFromIP;

		/// <summary>A line with the program's default settings, for callers that set only the endpoint.</summary>
		public PelmeRiaDiscoveryCommunicationLine()
		{
			Protocol = CommunicationProtocol.Networked;
			Bus = CommunicationBus.Primary;
			Port = 1001;
			BaudRate = SupportedBaudRate.Baud19200;
			Parity = SupportedParity.None;
			StopBits = SupportedStopBits.One;
			Timeout = 2000;
			MaximumPayloadSize = 256;
			PacketRetryCount = 3;
			PacketRetryDelay = 50;
		}

		public override string ToString()
		{
			string endpoint;
			switch (Transport)
			{
				case CommType.UDP:
					endpoint = IP + ":" + Port;
					break;
				case CommType.USB:
					endpoint = UsbSerial;
					break;
				default:
					endpoint = ComPort + " " + (int)BaudRate + " " + Parity + " " + StopBits;
					break;
			}
			return Transport + " " + endpoint + ", " + Protocol + ", " + Bus + " bus";
		}
	}

	/// <summary>A controller found on a line, as the controller list shows it.</summary>
	public class PelmeRiaDiscoveryController
	{
		public PelmeRiaDiscoveryCommunicationLine CommLine;
		public byte Address;
		public int Version; // e.g. 90812
		public string VersionString; // e.g. "9.8.12"
		public string Model;
		public string Chipset;
		public PelmeRia.Definitions.ControllerType Type;
		public PelmeRia.Definitions.ControllerDeviceType Mode; // the device type its settings give it
		public PelmeRia.Definitions.ControllerKind Kind;
		public PelmeRia.Definitions.HardwareFuses HardwareFuses;
		public Fentevo.FentevoLib.Utils.TaskProgress Progress; // null = "not part of the current task"
		public string ProgressParameter; // appended to the progress message

		public PelmeRiaDiscoveryController()
		{
		}

		/// <summary>Takes what was read from the device; the task state (Progress, ProgressParameter) stays.</summary>
		public void Update(PelmeRiaDiscoveryController other)
		{
			if (other.CommLine != null)
			{
				CommLine = other.CommLine;
			}
			Address = other.Address;
			Version = other.Version;
			VersionString = other.VersionString;
			Model = other.Model;
			Chipset = other.Chipset;
			Type = other.Type;
			Mode = other.Mode;
			Kind = other.Kind;
			HardwareFuses = other.HardwareFuses;
		}
	}
}
