using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;
using Fentevo.FentevoLib.Definitions;
using Fentevo.FentevoLib.Logger;
using Fentevo.SDK.V9;
using PelmeRia.Definitions;
using PelmeRia.Manager;

namespace PelmeRia.Controllers.V9
{
	/// <summary>
	/// The device calls of the program: identification and settings, commit and reset, firmware, keys, protocol cards and events.
	/// </summary>
	public partial class FentevoV9Controller : IFentevoController
	{
		/// <summary>Time WaitForProtocolCardConfiguration waits for a lock to confirm.</summary>
		private const int ProtocolCardWaitTime = 10000;

		private int pendingAddress = -1;
		private FentevoData identification = new FentevoData();

		public FentevoV9Controller(SDKV9CommunicationLine line, SDKV9Param param, byte address, PelmeRiaDiscoveryCommunicationLine commLine)
			: base(line, param, address, commLine)
		{
		}

		#region Identification and settings

		/// <summary>The device's identity (Type, Model, Version, MACAddress, HardwareFuses) with its Address and Kind.</summary>
		public FentevoData GetApplicationSettings()
		{
			GetConnectedControlelerType();
			FentevoData data = identification;
			data.Set("Address", Address.ToString());
			data.Set("Kind", FentevoDevices.GetKind(Address).ToString());
			InitSettings = data;
			return data;
		}

		/// <summary>The system settings with the device's Address.</summary>
		public FentevoData GetSettings()
		{
			FentevoData data = ReadData(SDKV9Table.SystemSettings);
			data.Set("Address", Address.ToString());
			return data;
		}

		/// <summary>The MAC settings; MACAddress is the device's own unless one was written.</summary>
		public FentevoData GetMACSettings()
		{
			FentevoData data = new FentevoData();
			data.Set("MACAddress", identification.Get("MACAddress", string.Empty));
			FentevoData stored = ReadData(SDKV9Table.MACSettings);
			foreach (string key in stored.Keys)
				data.Set(key, stored.Get(key));
			return data;
		}

		/// <summary>The Wi-Fi MAC address: the device's MAC when it has Wi-Fi, else PhysicalAddress.None.</summary>
		public PhysicalAddress GetWiFiMacAddress()
		{
			if (!GetHardwareFuses().HasFlag(HardwareFuses.hfWifiPresent))
				return PhysicalAddress.None;
			return PhysicalAddress.Parse(identification.Get("MACAddress", string.Empty).ToUpperInvariant());
		}

		public string GetWiFiSsid()
		{
			return ReadData(SDKV9Table.WiFiSettings).Get("WifiSSID", string.Empty);
		}

		/// <summary>The access points the device sees, one SSID a key (SSID1, SSID2, ...) of its access-point table.</summary>
		public List<AccessPoint> GetWiFiAccessPoints()
		{
			FentevoData data = ReadData(SDKV9Table.WiFiAccessPoints);
			return data.Keys.Select(key => new AccessPoint(data.Get(key))).ToList();
		}

		/// <summary>Gives the device a new address; it answers there after the next reset.</summary>
		public void ChangeControllerAddress(byte address)
		{
			byte[] data = { address };
			CheckReply(_CommunicationLine.ExecuteFunction2(Address, 0, SDKV9Functions.ChangeAddress, _Param, data, (byte)data.Length, SDKV9Attributes.None));
			pendingAddress = address;
			Log(Message.FentevoInfo, $"Address {address} after reset", nameof(ChangeControllerAddress), DeviceId);
		}

		public void UpdateMACSettings(FentevoData settings) => UpdateData(SDKV9Table.MACSettings, settings);

		public void UpdateWiFiSettings(FentevoData settings) => UpdateData(SDKV9Table.WiFiSettings, settings);

		public void UpdateSystemSettings(FentevoData settings) => UpdateData(SDKV9Table.SystemSettings, settings);

		/// <summary>Makes the written settings permanent; with reset the device restarts with them.</summary>
		/// <param name="reset">Reset the device after the commit.</param>
		/// <param name="waitForController">Not used by V9 devices: the callers wait for the device themselves.</param>
		/// <param name="waitForControllerDelay">Not used by V9 devices.</param>
		public void Commit(bool reset, bool waitForController, bool waitForControllerDelay)
		{
			CheckReply(_CommunicationLine.ExecuteFunction(Address, 0, SDKV9Functions.Commit, _Param, SDKV9Attributes.None));
			if (reset)
				Reset();
		}

		/// <summary>Restarts the device; settings not committed are lost and a changed address takes effect.</summary>
		public void Reset()
		{
			ExecuteFunction(SDKV9Functions.Reset);
			if (pendingAddress >= 0)
			{
				Address = (byte)pendingAddress;
				DeviceId = _CommunicationLine + "/" + Address;
				pendingAddress = -1;
			}
		}

		/// <summary>Reads the key store and logs whether the device uses a custom communication key.</summary>
		public void GetKeyManagerStatus()
		{
			byte[] codes = MemoryRead(SDKV9Table.Codes, 0, SDKV9Param.DefaultCommKey.Length);
			Log(Message.FentevoInfo, codes.SequenceEqual(SDKV9Param.DefaultCommKey) ? "Default communication key" : "Custom communication key", nameof(GetKeyManagerStatus), DeviceId);
		}

		public PelmeRiaDiscoveryController ToDiscovery()
		{
			Enum.TryParse(identification.Get("Type", string.Empty), out ControllerType type);
			return new PelmeRiaDiscoveryController
			{
				CommLine = CommLine,
				Address = Address,
				Model = connectedControllerModel,
				Version = connectedControllerVersion,
				VersionString = $"{connectedControllerVersion / 10000}.{connectedControllerVersion / 100 % 100}.{connectedControllerVersion % 100}",
				Type = type,
				Mode = ReadData(SDKV9Table.SystemSettings).Get("DeviceType", ControllerDeviceType.StandAlone),
				Kind = FentevoDevices.GetKind(Address),
				HardwareFuses = GetHardwareFuses(),
			};
		}

		private HardwareFuses GetHardwareFuses() => (HardwareFuses)identification.Get("HardwareFuses", 0);

		/// <summary>Reads the device's identification and refreshes the model and version.</summary>
		private void GetConnectedControlelerType()
		{
			identification = ReadData(SDKV9Table.Identification);
			connectedControllerModel = identification.Get("Model", string.Empty);
			connectedControllerVersion = identification.Get("Version", 0);
			connectedControllerDescriptor = connectedControllerModel;
		}

		/// <summary>Reads a key=value text table (one pair a line, ended by a zero byte).</summary>
		private FentevoData ReadData(SDKV9Table table)
		{
			// Read a packet at a time until the zero byte that ends the text.
			int packetLength = GetPacketLength(0);
			byte[] memory = new byte[0];
			while (memory.Length < DataTableSize && Array.IndexOf(memory, (byte)0) < 0)
				memory = memory.Concat(MemoryRead(table, memory.Length, Math.Min(packetLength, DataTableSize - memory.Length))).ToArray();
			int length = Array.IndexOf(memory, (byte)0);
			var data = new FentevoData();
			foreach (string line in Encoding.UTF8.GetString(memory, 0, length < 0 ? memory.Length : length).Split('\n'))
			{
				int equals = line.IndexOf('=');
				if (equals > 0)
					data.Set(line.Substring(0, equals), line.Substring(equals + 1));
			}
			return data;
		}

		/// <summary>Writes the given keys over those the table holds and stores the table again.</summary>
		private void UpdateData(SDKV9Table table, FentevoData settings)
		{
			FentevoData data = ReadData(table);
			foreach (string key in settings.Keys)
				data.Set(key, settings.Get(key));
			byte[] memory = Encoding.UTF8.GetBytes(string.Concat(data.Keys.Select(k => k + "=" + data.Get(k) + "\n")));
			if (memory.Length >= DataTableSize)
				throw new FentevoExceptionCommunication($"Controller {DeviceId}: settings do not fit in {table}.");
			ClearTable(table);
			MemoryWrite(table, 0, memory);
		}

		#endregion

		#region Firmware, keypad and keys

		/// <summary>Writes the firmware image and starts it; the device restarts with the image's version.</summary>
		public void FirmwareUpload(byte[] firmware)
		{
			ClearTable(SDKV9Table.Firmware);
			MemoryWrite(SDKV9Table.Firmware, 0, firmware);
			ExecuteFunction(SDKV9Functions.StartFirmware);
			GetConnectedControlelerType();
			Log(Message.FentevoInfo, $"Firmware {connectedControllerVersion} started", nameof(FirmwareUpload), DeviceId);
		}

		public void ResetScrKeypad()
		{
			ExecuteFunction(SDKV9Functions.ResetScrKeypad);
		}

		/// <summary>Writes a new V9 communication key; the device uses it after its next reset.</summary>
		public void WriteV9CommKey(byte[] key)
		{
			WriteKeys(0, key);
		}

		#endregion

		#region Protocol cards

		/// <summary>Writes the five protocol-card keys; a null key is written as zeros.</summary>
		public void SetProtocolCardKeys(object protocolCardKey1, object protocolCardKey2, object protocolCardKey3, object protocolCardKey4, object protocolCardKey5)
		{
			FentevoByteTable def = _Definitions.DefProtocolCard;
			byte[] keys = new object[] { protocolCardKey1, protocolCardKey2, protocolCardKey3, protocolCardKey4, protocolCardKey5 }.SelectMany(k => (k as byte[] ?? new byte[0]).Concat(new byte[16]).Take(16)).ToArray();
			MemoryWrite(SDKV9Table.ProtocolCards, def.GetAddressOf("Keys"), keys);
		}

		/// <summary>Writes a battery-change or disassembly card; readerNumber is the reader that writes it (callers pass 0; a V9 device writes at its own reader).</summary>
		public PelmeRiaProtocolCardStatus SetProtocolCardSystemCardType(int readerNumber, ProtocolCardSystemCardType type)
		{
			return WriteProtocolCard(type, 0, 0, new byte[0]);
		}

		/// <summary>Writes a configuration card for the door; readerNumber is the reader that writes it (callers pass 0; a V9 device writes at its own reader).</summary>
		public PelmeRiaProtocolCardStatus SetProtocolCardConfiguration(int readerNumber, ushort projectId, ushort doorId, byte[] configurationKey)
		{
			return WriteProtocolCard(ProtocolCardSystemCardType.None, projectId, doorId, configurationKey);
		}

		/// <summary>Waits until the lock of the door confirms the configuration card; its serial comes back in lockSerial.</summary>
		public void WaitForProtocolCardConfiguration(ulong cardSerial, ushort projectId, ushort doorId, ref uint lockSerial)
		{
			FentevoByteTable def = _Definitions.DefProtocolCard;
			Stopwatch watch = Stopwatch.StartNew();
			do
			{
				byte[] memory = MemoryRead(SDKV9Table.ProtocolCards, 0, def.GetAddressOf("Reserved2"));
				def.FirstRecord();
				if (Convert.ToUInt64(def.GetValueAsString(memory, "CardSerial")) == cardSerial && Convert.ToUInt16(def.GetValueAsString(memory, "ProjectId")) == projectId
					&& Convert.ToUInt16(def.GetValueAsString(memory, "DoorId")) == doorId && def.GetValueAsString(memory, "LockSerial") != "0")
				{
					lockSerial = Convert.ToUInt32(def.GetValueAsString(memory, "LockSerial"));
					return;
				}
				Thread.Sleep(Math.Max(PacketRetryDelay, 100));
			}
			while (watch.ElapsedMilliseconds < ProtocolCardWaitTime);

			throw new FentevoExceptionCommunication($"No lock confirmed card {cardSerial} for door {doorId}.");
		}

		/// <summary>Writes a card request and reads the device's answer; a card error throws with ProtocolCardSerial and ProtocolCardError in Data.</summary>
		private PelmeRiaProtocolCardStatus WriteProtocolCard(ProtocolCardSystemCardType type, ushort projectId, ushort doorId, byte[] configurationKey)
		{
			FentevoByteTable def = _Definitions.DefProtocolCard;
			byte[] memory = new byte[def.GetRecordSize()];
			def.FirstRecord();
			def.SetValue(ref memory, "CardType", type);
			def.SetValue(ref memory, "ProjectId", projectId);
			def.SetValue(ref memory, "DoorId", doorId);
			def.SetValue(ref memory, "ConfigurationKey", configurationKey ?? new byte[0]);
			int requestOffset = def.GetAddressOf("CardType");
			MemoryWrite(SDKV9Table.ProtocolCards, requestOffset, FentevoByteTable.GetSubArray(memory, requestOffset, def.GetAddressOf("Reserved2") - requestOffset));

			memory = MemoryRead(SDKV9Table.ProtocolCards, 0, requestOffset);
			ulong cardSerial = Convert.ToUInt64(def.GetValueAsString(memory, "CardSerial"));
			int status = Convert.ToInt32(def.GetValueAsString(memory, "Status"));
			if (status != 0)
			{
				var ex = new FentevoExceptionCommunication($"Protocol card {cardSerial} was not written (status {status}).");
				ex.Data["ProtocolCardSerial"] = cardSerial;
				ex.Data["ProtocolCardError"] = (ProtocolCardError)(status - 1);
				throw ex;
			}
			return new PelmeRiaProtocolCardStatus { CardSerial = cardSerial };
		}

		#endregion

		#region Events

		/// <summary>Push: the device hands over at most one packet of events; a full packet means more are waiting.</summary>
		private List<FentevoEvent> GetNewEventsPush()
		{
			return ReadEvents(GetPacketLength(0) / _Definitions.DefEvent.GetRecordSize());
		}

		/// <summary>Pull: every event from the read pointer (EventOffset) on.</summary>
		private List<FentevoEvent> GetNewEventsPull()
		{
			return ReadEvents(int.MaxValue);
		}

		/// <summary>Reads up to maxCount events from the read pointer, moves the pointer past them and adds the local events.</summary>
		private List<FentevoEvent> ReadEvents(int maxCount)
		{
			FentevoByteTable def = _Definitions.DefEvent;
			int recordSize = def.GetRecordSize();
			int perPacket = GetPacketLength(0) / recordSize;
			int first = BitConverter.ToInt32(MemoryRead(SDKV9Table.EventOffset, 0, 4), 0);
			var events = new List<FentevoEvent>();
			hasWaitingEvents = false;

			while (events.Count < maxCount)
			{
				byte[] memory = MemoryRead(SDKV9Table.Events, (first + events.Count) * recordSize, perPacket * recordSize);
				int read = 0;
				for (def.FirstRecord(); read < perPacket && def.GetValueAsString(memory, "Valid") != "0"; read++, def.NextRecord())
				{
					ushort date = Convert.ToUInt16(def.GetValueAsString(memory, "Date"));
					DateTime time = new DateTime(2000 + (date >> 9), (date >> 5) & 0x0F, date & 0x1F);
					V9UnPackEventTime(ref time, Convert.ToUInt16(def.GetValueAsString(memory, "Time")), Convert.ToByte(def.GetValueAsString(memory, "SecondLower")));
					events.Add(new FentevoEvent { Time = time, Function = Convert.ToInt32(def.GetValueAsString(memory, "Function")), Reader = Convert.ToInt32(def.GetValueAsString(memory, "Reader")), Address = Address });
				}
				if (read < perPacket)
					break;
				hasWaitingEvents = events.Count >= maxCount;
			}

			MemoryWrite(SDKV9Table.EventOffset, 0, BitConverter.GetBytes(first + events.Count));
			events.AddRange(softwareEvents);
			softwareEvents.Clear();
			return events;
		}

		#endregion

		public void Dispose()
		{
			Disconnect();
		}
	}
}
