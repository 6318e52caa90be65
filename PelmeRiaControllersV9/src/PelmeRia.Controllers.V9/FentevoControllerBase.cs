/*
 * Describes the V9 record layouts and gives the abstract base that every controller connection
 * builds on. FentevoV9Definitions lays out each record as a FentevoByteTable, with offsets that
 * follow from the item sizes in order. The constructor copies the retry, payload and protocol
 * settings from the discovery communication line onto the instance. Derived classes supply the
 * device operations. Requests can use Reconnect to open the line and CheckReply to turn a negative
 * return value into a FentevoExceptionCommunication.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentevo.FentevoLib.Definitions;
using Fentevo.FentevoLib.Logger;
using Fentevo.FentevoLib.Utils;
using Fentevo.SDK.V9;
using PelmeRia.Definitions;
using PelmeRia.Manager;

namespace PelmeRia.Controllers.V9
{
	/// <summary>The V9 record layouts (the type of _Definitions).</summary>
	public class FentevoV9Definitions
	{
		/// <summary>
		/// Offsets follow the sizes in order: SystemId 0, CommandId 4, CommandType 8, the eight
		/// status bytes 9..16, CommunicationAddress 17, ControllerAddress 18, GroupNumber 19,
		/// CardNumber 21, NewSystemId 25 and FunctionNumber 29, for a 31-byte record.
		/// </summary>
		public FentevoByteTable DefOfflineCommands = new FentevoByteTable(
			new FentevoByteTableItem("SystemId", 4), new FentevoByteTableItem("CommandId", 4), new FentevoByteTableItem("CommandType", 1),
			new FentevoByteTableItem("StatusPending", 1), new FentevoByteTableItem("StatusEnqueued", 1), new FentevoByteTableItem("StatusFreeB2", 1),
			new FentevoByteTableItem("StatusFreeB3", 1), new FentevoByteTableItem("StatusFreeB4", 1), new FentevoByteTableItem("StatusFreeB5", 1),
			new FentevoByteTableItem("StatusFreeB6", 1), new FentevoByteTableItem("StatusError", 1), new FentevoByteTableItem("CommunicationAddress", 1),
			new FentevoByteTableItem("ControllerAddress", 1), new FentevoByteTableItem("GroupNumber", 2), new FentevoByteTableItem("CardNumber", 4),
			new FentevoByteTableItem("NewSystemId", 4), new FentevoByteTableItem("FunctionNumber", 2));

		/// <summary>
		/// Four 2-byte fields (offsets 0, 2, 4, 6) come first, then fifteen single bytes from
		/// Function at offset 8 to Group at offset 22, so each record is 23 bytes.
		/// </summary>
		public FentevoByteTable DefTimeIntervals = new FentevoByteTable(
			new FentevoByteTableItem("ValidFrom", 2), new FentevoByteTableItem("ValidTo", 2), new FentevoByteTableItem("From", 2), new FentevoByteTableItem("To", 2),
			new FentevoByteTableItem("Function", 1), new FentevoByteTableItem("Monday", 1), new FentevoByteTableItem("Tuesday", 1), new FentevoByteTableItem("Wednesday", 1),
			new FentevoByteTableItem("Thursday", 1), new FentevoByteTableItem("Friday", 1), new FentevoByteTableItem("Saturday", 1), new FentevoByteTableItem("Sunday", 1),
			new FentevoByteTableItem("Holiday", 1), new FentevoByteTableItem("SpecialDays", 1), new FentevoByteTableItem("IntervalType", 1),
			new FentevoByteTableItem("SmartHouseFunction", 1), new FentevoByteTableItem("OutputsOverride", 1), new FentevoByteTableItem("Button", 1),
			new FentevoByteTableItem("Group", 1));

		/// <summary>
		/// A single 4-byte counter, so the record size is 4 and PresentCounter sits at offset 0.
		/// </summary>
		public FentevoByteTable DefApplication = new FentevoByteTable(new FentevoByteTableItem("PresentCounter", 4));

		/// <summary>
		/// Year takes two little-endian bytes at offset 0, and the six single-byte fields follow it
		/// up to DayOfWeek at offset 7, giving 8 bytes.
		/// </summary>
		public FentevoByteTable DefDateTime = new FentevoByteTable(
			new FentevoByteTableItem("Year", 2), new FentevoByteTableItem("Month", 1), new FentevoByteTableItem("Day", 1), new FentevoByteTableItem("Hour", 1),
			new FentevoByteTableItem("Minute", 1), new FentevoByteTableItem("Second", 1), new FentevoByteTableItem("DayOfWeek", 1));

		/// <summary>
		/// Nine single-byte settings come first, and Text starts at offset 9 for a 169-byte record.
		/// A byte array given for Text is zero-padded or cut to 160 bytes by the table's
		/// WriteValue.
		/// </summary>
		public FentevoByteTable DefScreenText = new FentevoByteTable(
			new FentevoByteTableItem("Seconds", 1), new FentevoByteTableItem("WriteToScreen", 1), new FentevoByteTableItem("PosX", 1), new FentevoByteTableItem("PosY", 1),
			new FentevoByteTableItem("Clear", 1), new FentevoByteTableItem("BuzzerPulse", 1), new FentevoByteTableItem("BuzzerPause", 1),
			new FentevoByteTableItem("BuzzerRepeat", 1), new FentevoByteTableItem("Color", 1), new FentevoByteTableItem("Text", 160));

		/// <summary>One event: packed date, packed time, odd second, function, reader, 1 = valid.</summary>
		public FentevoByteTable DefEvent = new FentevoByteTable(
			new FentevoByteTableItem("Date", 2), new FentevoByteTableItem("Time", 2), new FentevoByteTableItem("SecondLower", 1),
			new FentevoByteTableItem("Function", 1), new FentevoByteTableItem("Reader", 1), new FentevoByteTableItem("Valid", 1));

		/// <summary>The protocol-card area: the device fills CardSerial, LockSerial and Status; the host writes the request and the keys.</summary>
		public FentevoByteTable DefProtocolCard = new FentevoByteTable(
			new FentevoByteTableItem("CardSerial", 8), new FentevoByteTableItem("LockSerial", 4), new FentevoByteTableItem("Status", 1), new FentevoByteTableItem("Reserved", 3),
			new FentevoByteTableItem("CardType", 1), new FentevoByteTableItem("ProjectId", 2), new FentevoByteTableItem("DoorId", 2), new FentevoByteTableItem("ConfigurationKey", 32),
			new FentevoByteTableItem("Reserved2", 11), new FentevoByteTableItem("Keys", 5 * 16));
	}

	/// <summary>Packet statistics of one connection (the type of DeviceStatus).</summary>
	public class DeviceStatusInfo
	{
		/// <summary>
		/// The counters change only through the two Inc methods below, so outside code can read
		/// them but not reset them.
		/// </summary>
		public int PacketNumOK { get; private set; }
		public int PacketNumError { get; private set; }

		public void PacketNumErrorInc() => PacketNumError++;
		public void PacketNumOKInc() => PacketNumOK++;
	}

	/// <summary>Base class of the controllers: the connection to one device on a line and what every request needs.</summary>
	public abstract class FentevoControllerBase
	{
		/// <summary>
		/// One logger is shared by every controller instance, and Log passes the instance's
		/// deviceId along with each message.
		/// </summary>
		private static readonly IMessageLog log = MessageLogFactory.GetMessageLogger(typeof(FentevoControllerBase));

		/// <summary>Size of the key=value text tables (identification and settings).</summary>
		protected const int DataTableSize = 4096;
		/// <summary>Master card slots in the Masters record, 4 bytes each.</summary>
		protected const int MasterCount = 8;
		/// <summary>Packet size when the line gives none.</summary>
		protected const int DefaultPayloadSize = 256;

		/// <summary>
		/// The constructor must run before any request, because it sets the line, the layouts, the
		/// retry settings and the payload size that requests depend on.
		/// </summary>
		protected FentevoControllerBase(SDKV9CommunicationLine line, SDKV9Param param, byte address, PelmeRiaDiscoveryCommunicationLine commLine)
		{
			_CommunicationLine = line;
			_Param = param;
			_Definitions = new FentevoV9Definitions();
			DeviceStatus = new DeviceStatusInfo();
			InitSettings = new FentevoData();
			CommLine = commLine;
			Address = address;
			// DeviceId is the line's string form plus "/" and the address, and it names the device
			// in CheckReply's exception messages.
			DeviceId = line + "/" + address;
			PacketRetryCount = commLine.PacketRetryCount;
			PacketRetryDelay = commLine.PacketRetryDelay;
			// A zero or negative MaximumPayloadSize from the line falls back to 256, so
			// GetPacketLength never returns zero from this value.
			MaximumPayloadSize = commLine.MaximumPayloadSize > 0 ? commLine.MaximumPayloadSize : DefaultPayloadSize;
			// Push communication is set only when the line's protocol is Networked.
			isPushCommunication = commLine.Protocol == CommunicationProtocol.Networked;
		}

		// --- virtual members overridden by FentevoV9Controller
		public abstract void WaitForController(int maxTime = 30000, bool waitForControllerDelay = false);
		public abstract byte[] MemoryRead(SDKV9Table table, int offset, int length, TaskProgress progress = null);
		public abstract void MemoryWrite(SDKV9Table table, int offset, byte[] memory, TaskProgress progress = null);
		public abstract int ExecuteMacro2(int Macro2Id);
		public abstract int ChangeMacro2(int Macro2Id, int SliderValue, ChangeMacro2Fields fieldToChange);
		public abstract int FindCard(string code);
		public abstract void MemoryCardWrite(int address, byte[] memory, bool writeBack, bool wait);

		// --- state / infrastructure
		protected SDKV9CommunicationLine _CommunicationLine;
		protected SDKV9Param _Param;
		protected FentevoV9Definitions _Definitions;
		protected DeviceStatusInfo DeviceStatus;
		protected FentevoData InitSettings;
		protected PelmeRiaDiscoveryCommunicationLine CommLine;
		public byte Address;
		public string DeviceId;
		public int PacketRetryCount;
		public int PacketRetryDelay;
		public int MaximumPayloadSize;
		/// <summary>
		/// By default only the low 32 bits are set, even though the field is a ulong.
		/// </summary>
		public ulong CardMask = uint.MaxValue;
		public TimeZoneInfo TimeZone = TimeZoneInfo.Local;
		public DateTime LastSetTime = DateTime.MinValue;
		public int TimeSetFrequency = 60; // seconds
		protected bool isOfflineMode;
		protected string connectedControllerModel;
		protected int connectedControllerVersion;
		protected object connectedControllerDescriptor;
		protected DateTime fentevoNotUsedMinDate = new DateTime(2000, 1, 1);
		/// <summary>
		/// The year 2127 is 2000 + 127, the largest year that fits PackDate's 7-bit year field.
		/// </summary>
		protected DateTime fentevoNotUsedMaxDate = new DateTime(2127, 12, 31);
		protected FentevoEvent LastReceivedEvent;
		protected SDKV9Attributes getEventsFlags;
		protected bool isInEventWaitState;
		protected bool isCommercialNameV2;
		protected bool isPushCommunication;
		protected bool hasWaitingEvents;
		/// <summary>
		/// Filled by GenerateSoftwareEvent. The list is readonly, so the instance keeps the same
		/// list for its whole life.
		/// </summary>
		protected readonly List<FentevoEvent> softwareEvents = new List<FentevoEvent>();

		protected void Log(Message message, string text, string method, string deviceId)
		{
			log.LogMessage(message, text, deviceId, method);
		}

		/// <summary>Opens the line if it is not open; false when it cannot be opened.</summary>
		protected bool Reconnect()
		{
			// Because of the short-circuit, Open is called only when the line is closed, and its
			// result becomes the return value.
			return _CommunicationLine.IsOpen || _CommunicationLine.Open();
		}

		public void Disconnect()
		{
			_CommunicationLine.Close();
		}

		/// <summary>Throws FentevoExceptionCommunication for a negative return value of the line or of the library's own status.</summary>
		public void CheckReply(int retVal)
		{
			// Zero and every positive value count as success, so a call that returns a count or a
			// length passes straight through.
			if (retVal >= 0)
				return;

			string reason;
			switch (retVal)
			{
				case (int)SDKV9Errors.SDKV9ErrorTimeout: reason = "no answer"; break;
				case (int)SDKV9Errors.SDKV9ErrorPortNotOpen: reason = "communication line is not open"; break;
				case (int)SDKV9Errors.SDKV9ErrorNotFound: reason = "not found"; break;
				case (int)SDKV9Errors.SDKV9ErrorInvalidParameter: reason = "request refused"; break;
				case (int)FentevoStatus.FENTEVO_CONTROLLER_NO_COMMUNICATION: reason = "no communication"; break;
				case (int)FentevoStatus.FENTEVO_CONTROLLER_NO_EFFECT: reason = "nothing was sent"; break;
				default: reason = "error " + retVal; break;
			}
			// The message holds the device id, the reason and the raw code, for example
			// "Controller X/5: nothing was sent (-1001)." for FENTEVO_CONTROLLER_NO_EFFECT.
			throw new FentevoExceptionCommunication($"Controller {DeviceId}: {reason} ({retVal}).");
		}

		/// <summary>The packet size: chunkSize when it is smaller than the line's maximum payload, else the maximum payload.</summary>
		protected int GetPacketLength(int chunkSize)
		{
			// With a MaximumPayloadSize of 256, a chunkSize of 100 gives 100, while a chunkSize of
			// 0, 256 or 300 gives 256.
			return chunkSize > 0 && chunkSize < MaximumPayloadSize ? chunkSize : MaximumPayloadSize;
		}

		/// <summary>The Masters record with every master slot empty (0xFF).</summary>
		protected byte[] PrepareMaster()
		{
			// This produces 8 slots × 4 bytes = 32 bytes, each set to 0xFF.
			return Enumerable.Repeat((byte)0xFF, MasterCount * 4).ToArray();
		}

		/// <summary>Packs a date as ((year - 2000) &lt;&lt; 9) | (month &lt;&lt; 5) | day; an empty date packs notUsedDate.</summary>
		protected ushort PackDate(DateTime date, DateTime notUsedDate)
		{
			// DateTime.MinValue stands for "no date", so the caller's notUsedDate is packed in its
			// place.
			if (date == DateTime.MinValue)
				date = notUsedDate;
			// Bits 15..9 hold the year offset, bits 8..5 the month and bits 4..0 the day. For
			// example, 1 January 2000 packs to (0<<9)|(1<<5)|1 = 33, and 31 December 2127 packs to
			// (127<<9)|(12<<5)|31 = 65439.
			return (ushort)(((date.Year - 2000) << 9) | (date.Month << 5) | date.Day);
		}

		/// <summary>Queues a local event for a function the device itself does not log.</summary>
		protected void GenerateSoftwareEvent(int functionNumber, int readerNumber)
		{
			// The event's time is the local time rounded to the nearest second, and the event
			// carries this controller's Address.
			softwareEvents.Add(new FentevoEvent { Time = DateTimeUtils.RoundTimeToSeconds(DateTime.Now), Function = functionNumber, Reader = readerNumber, Address = Address });
		}
	}
}
