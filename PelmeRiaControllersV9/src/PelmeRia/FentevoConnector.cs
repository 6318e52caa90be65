using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;

namespace PelmeRia
{
	public interface IFentevoController : IDisposable
	{
		FentevoData GetApplicationSettings();
		FentevoData GetSettings();
		FentevoData GetMACSettings();
		PhysicalAddress GetWiFiMacAddress();
		string GetWiFiSsid();
		List<AccessPoint> GetWiFiAccessPoints();
		void ChangeControllerAddress(byte address);
		void UpdateMACSettings(FentevoData settings);
		void UpdateWiFiSettings(FentevoData settings);
		void UpdateSystemSettings(FentevoData settings);
		void Commit(bool reset, bool waitForController, bool waitForControllerDelay);
		void Reset();
		void GetKeyManagerStatus();
		void Disconnect();
		void WaitForController(int maxTime = 30000, bool waitForControllerDelay = false);
		void ResetScrKeypad();
		void FirmwareUpload(byte[] firmware);
		PelmeRia.Manager.PelmeRiaDiscoveryController ToDiscovery();
		void SetProtocolCardKeys(object protocolCardKey1, object protocolCardKey2, object protocolCardKey3, object protocolCardKey4, object protocolCardKey5);
		PelmeRiaProtocolCardStatus SetProtocolCardSystemCardType(int readerNumber, ProtocolCardSystemCardType type);
		PelmeRiaProtocolCardStatus SetProtocolCardConfiguration(int readerNumber, ushort projectId, ushort doorId, byte[] configurationKey);
		void WaitForProtocolCardConfiguration(ulong cardSerial, ushort projectId, ushort doorId, ref uint lockSerial);
		// FentevoV9Controller's own public calls that the program's handlers make
		void SetTime(DateTime now, bool checkLastSetTime);
		void ExecuteFunction(Fentevo.SDK.V9.SDKV9Functions function, Fentevo.SDK.V9.SDKV9Attributes attributes = Fentevo.SDK.V9.SDKV9Attributes.None);
		byte[] MemoryRead(Fentevo.SDK.V9.SDKV9Table table, int offset, int length, Fentevo.FentevoLib.Utils.TaskProgress progress = null);
		void MemoryWrite(Fentevo.SDK.V9.SDKV9Table table, int offset, byte[] memory, Fentevo.FentevoLib.Utils.TaskProgress progress = null);
		void WriteV9CommKey(byte[] key);
	}

	/// <summary>Opens a communication line and connects to the controllers on it.</summary>
	public class FentevoConnector : IDisposable
	{
		private readonly PelmeRia.Manager.PelmeRiaDiscoveryCommunicationLine commLine;
		private readonly Fentevo.SDK.V9.SDKV9CommunicationLine line;

		public FentevoConnector(PelmeRia.Manager.PelmeRiaDiscoveryCommunicationLine commLine)
		{
			this.commLine = commLine;
			switch (commLine.Transport)
			{
				case CommType.Serial:
					line = new Fentevo.SDK.V9.SDKV9CommunicationLine(commLine.ComPort);
					break;
				case CommType.UDP:
					line = new Fentevo.SDK.V9.SDKV9CommunicationLine(commLine.IP + ":" + commLine.Port);
					break;
				default:
					line = new Fentevo.SDK.V9.SDKV9CommunicationLine(commLine.UsbSerial);
					break;
			}
		}

		/// <summary>A line to host with the default line settings: host is an IPv4
		/// address reached over UDP at port, a COM port or a USB serial, told from the text.</summary>
		public FentevoConnector(string host, ushort port)
			: this(new PelmeRia.Manager.PelmeRiaDiscoveryCommunicationLine
			{
				Transport = GetCommunicationType(host), Protocol = CommunicationProtocol.Networked, IP = host, Port = port, ComPort = host, UsbSerial = host,
				Timeout = 1000, PacketRetryCount = 3, PacketRetryDelay = 100,
			})
		{
		}

		public IFentevoController Connect(byte address)
		{
			return Connect(address, CommunicationBus.Primary);
		}

		/// <summary>Connects to the controller at address on bus; throws FentevoExceptionCommunication when none answers there.</summary>
		public IFentevoController Connect(byte address, CommunicationBus bus)
		{
			if (!line.IsOpen && !line.Open())
				throw new FentevoExceptionCommunication($"Communication line {line} can not be opened.");

			// On the secondary bus the line's address is the controller whose bus it is.
			var controller = new PelmeRia.Controllers.V9.FentevoV9Controller(line, CreateParam(bus, commLine.Address), address, commLine);
			controller.GetApplicationSettings();
			return controller;
		}

		/// <summary>Returns the addresses that answer: the given one, or with address 0 every address 1..255. On the secondary bus,
		/// address is the controller whose bus is searched, and every address 1..255 behind it is asked. Reports 0..90 % on progress.</summary>
		public byte[] Ping(byte address, CommunicationBus bus, Fentevo.FentevoLib.Utils.TaskProgress progress)
		{
			if (!line.IsOpen && !line.Open())
				throw new FentevoExceptionCommunication($"Communication line {line} can not be opened.");

			Fentevo.SDK.V9.SDKV9Param param = CreateParam(bus, address);
			byte[] addresses = address == 0 || bus == CommunicationBus.Secondary ? Enumerable.Range(1, 255).Select(a => (byte)a).ToArray() : new[] { address };
			var answered = new List<byte>();
			for (int i = 0; i < addresses.Length; i++)
			{
				// A read of zero length only shows that the device answers.
				if (line.ReadTable(addresses[i], Fentevo.SDK.V9.SDKV9Table.DefRecTypeB, 0, 0, Fentevo.SDK.V9.SDKV9Attributes.None, param, 0) == 0)
					answered.Add(addresses[i]);
				progress?.Report(90 * (i + 1) / addresses.Length);
			}
			if (answered.Count == 0)
				throw new FentevoExceptionCommunication($"No controller answered on line {line}.");
			return answered.ToArray();
		}

		/// <summary>Tells the transport from the text of the transport box: COMn is a serial port, an IPv4 address is UDP, anything else a USB serial.</summary>
		public static CommType GetCommunicationType(string transport)
		{
			string text = (transport ?? string.Empty).Trim();
			if (Regex.IsMatch(text, @"^COM\d+$", RegexOptions.IgnoreCase))
				return CommType.Serial;
			if (Regex.IsMatch(text, @"^\d{1,3}(\.\d{1,3}){3}$") && IPAddress.TryParse(text, out _))
				return CommType.UDP;
			return CommType.USB;
		}

		public void Dispose()
		{
			line.Close();
		}

		private Fentevo.SDK.V9.SDKV9Param CreateParam(CommunicationBus bus, byte busController)
		{
			return new Fentevo.SDK.V9.SDKV9Param
			{
				CommKey = commLine.customV9CommKey ?? Fentevo.SDK.V9.SDKV9Param.DefaultCommKey,
				Timeout = commLine.Timeout,
				Bus = (int)bus,
				BusController = bus == CommunicationBus.Secondary ? busController : (byte)0,
			};
		}
	}
}
