using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Fentevo.FentevoLib.Definitions;
using Fentevo.FentevoLib.ExtentionMethods;
using Fentevo.FentevoLib.Locale;
using Fentevo.FentevoLib.Logger;
using Fentevo.FentevoLib.Utils;
using Fentevo.SDK.V9;
using PelmeRia.Definitions;

namespace PelmeRia.Controllers.V9
{
	/// <summary>
	/// Controller untuk Fentevo V9 device
	/// </summary>
	public partial class FentevoV9Controller : FentevoControllerBase
	{
		public void ClearMasters()
		{
			// The master record is built before the table is cleared, so a failure while building
			// leaves the device table as it was.
			byte[] memory = PrepareMaster();
			ClearTable(SDKV9Table.Masters);

			// Isi memory masters dengan value baru
			MemoryWrite(SDKV9Table.Masters, 0, memory);
			Log(Message.FentevoDebug, $"Masters written.", nameof(ClearMasters), DeviceId);
		}

		/// <summary>
		/// Set offline commands for this scanner
		/// </summary>
		/// <param name="offlineCommands"></param>
		public void SetOfflineCommands(int systemId, List<PelmeRiaOfflineCommand> offlineCommands)
		{
			// Record zero holds the header with SystemId, so the buffer has one record more than
			// the command count.
			byte[] memory = new byte[_Definitions.DefOfflineCommands.GetRecordSize() * (offlineCommands.Count + 1)];
			_Definitions.DefOfflineCommands.FirstRecord();
			// Fills the header record with 255 before SystemId is set, so every unset byte in it
			// stays 0xFF.
			_Definitions.DefOfflineCommands.FillRecord(ref memory, 255);
			_Definitions.DefOfflineCommands.SetValue(ref memory, "SystemId", systemId);

			foreach (var item in offlineCommands)
			{
				// Each command goes in the record after the header; commands are numbered from
				// record one.
				_Definitions.DefOfflineCommands.NextRecord();
				_Definitions.DefOfflineCommands.SetValue(ref memory, "CommandId", item.CommandId);
				_Definitions.DefOfflineCommands.SetValue(ref memory, "CommandType", item.Type);
				_Definitions.DefOfflineCommands.SetValue(ref memory, "StatusPending", item.StatusPending);
				_Definitions.DefOfflineCommands.SetValue(ref memory, "StatusEnqueued", item.StatusEnqueued);
				_Definitions.DefOfflineCommands.SetValue(ref memory, "StatusFreeB2", 0);
				_Definitions.DefOfflineCommands.SetValue(ref memory, "StatusFreeB3", 0);
				_Definitions.DefOfflineCommands.SetValue(ref memory, "StatusFreeB4", 0);
				_Definitions.DefOfflineCommands.SetValue(ref memory, "StatusFreeB5", 0);
				_Definitions.DefOfflineCommands.SetValue(ref memory, "StatusFreeB6", 0);
				_Definitions.DefOfflineCommands.SetValue(ref memory, "StatusError", item.StatusError);
				_Definitions.DefOfflineCommands.SetValue(ref memory, "CommunicationAddress", item.CommunicationAddress);
				_Definitions.DefOfflineCommands.SetValue(ref memory, "ControllerAddress", item.ControllerAddress);

				// Only types 1 to 5 get their own payload fields; any other type is written with
				// just the common fields.
				switch (item.Type)
				{
					// add card to mastelocator 
					case 1:
						_Definitions.DefOfflineCommands.SetValue(ref memory, "GroupNumber", item.GroupNumber);
						_Definitions.DefOfflineCommands.SetValue(ref memory, "CardNumber", (uint)item.CardNumber);
						break;
					// add card to white
					case 2:
						// delete card from white
					case 3:
						_Definitions.DefOfflineCommands.SetValue(ref memory, "CardNumber", (uint)item.CardNumber);
						break;
					// broadcast new system id
					case 4:
						_Definitions.DefOfflineCommands.SetValue(ref memory, "NewSystemId", item.NewSystemId);
						break;
					// modify function locator
					case 5:
						_Definitions.DefOfflineCommands.SetValue(ref memory, "FunctionNumber", item.FunctionNumber);
						break;
				}
			}

			// Clears before writing so commands from an earlier, longer list are not left behind.
			ClearTable(SDKV9Table.OfflineCommands);
			MemoryWrite(SDKV9Table.OfflineCommands, 0, memory);
		}

		/// <summary>
		/// Set time intervals for this scanner
		/// </summary>
		/// <param name="intervals"></param>
		public void SetTimeIntervals(List<PelmeRiaTimeInterval> intervals)
		{
			// One record more than the list holds, because the first record is skipped before the
			// loop and the items start at the second record.
			byte[] memory = new byte[_Definitions.DefTimeIntervals.GetRecordSize() * (intervals.Count + 1)];
			_Definitions.DefTimeIntervals.FirstRecord();
			// Leaves record zero untouched (all zero bytes) and starts writing items at record
			// one.
			_Definitions.DefTimeIntervals.NextRecord();

			foreach (var item in intervals)
			{
				ushort expFrom, expTo;

				
				if (item.isValidationInterval)
				{
					// Packs hour into the high byte and minute into the low byte, so 08:30 becomes
					// 0x081E.
					expFrom = (ushort)((item.ValidFrom.Hour << 8) + item.ValidFrom.Minute);
					// A ValidTo at exact midnight means end of day and is sent as 0x1800 (24:00),
					// not as 00:00, which would close the interval before it opens.
					expTo = item.ValidTo == item.ValidTo.Date ? (ushort)0x1800 : (ushort)((item.ValidTo.Hour << 8) + item.ValidTo.Minute);
				}
				else
				{
					// Same packing as above, but from the daily From/To times: 17:45 becomes
					// 0x112D.
					expFrom = (ushort)((item.From.Hour << 8) + item.From.Minute);
					// A To value at exact midnight is sent as 24:00 (0x1800) so the interval runs
					// to the end of the day.
					expTo = item.To == item.To.Date ? (ushort)0x1800 : (ushort)((item.To.Hour << 8) + item.To.Minute);
				}

				// Copy & reset record
				_Definitions.DefTimeIntervals.FillRecord(ref memory, 255);

				// Set record values
				_Definitions.DefTimeIntervals.SetValue(ref memory, "ValidFrom", PackDate(item.ValidFrom, fentevoNotUsedMinDate));
				// Empty dates are packed as the "not used" limits, minimum for the start and
				// maximum for the end, so an open interval has no date bound.
				_Definitions.DefTimeIntervals.SetValue(ref memory, "ValidTo", PackDate(item.ValidTo, fentevoNotUsedMaxDate));
				_Definitions.DefTimeIntervals.SetValue(ref memory, "From", expFrom);
				_Definitions.DefTimeIntervals.SetValue(ref memory, "To", expTo);
				_Definitions.DefTimeIntervals.SetValue(ref memory, "Function", item.IntervalFunction);
				_Definitions.DefTimeIntervals.SetValue(ref memory, "Monday", item.Monday);
				_Definitions.DefTimeIntervals.SetValue(ref memory, "Tuesday", item.Tuesday);
				_Definitions.DefTimeIntervals.SetValue(ref memory, "Wednesday", item.Wednesday);
				_Definitions.DefTimeIntervals.SetValue(ref memory, "Thursday", item.Thursday);
				_Definitions.DefTimeIntervals.SetValue(ref memory, "Friday", item.Friday);
				_Definitions.DefTimeIntervals.SetValue(ref memory, "Saturday", item.Saturday);
				_Definitions.DefTimeIntervals.SetValue(ref memory, "Sunday", item.Sunday);
				_Definitions.DefTimeIntervals.SetValue(ref memory, "Holiday", item.Holiday);
				_Definitions.DefTimeIntervals.SetValue(ref memory, "SpecialDays", 0);
				_Definitions.DefTimeIntervals.SetValue(ref memory, "IntervalType", 0);
				_Definitions.DefTimeIntervals.SetValue(ref memory, "SmartHouseFunction", item.SmartHouseFunction);
				_Definitions.DefTimeIntervals.SetValue(ref memory, "OutputsOverride", item.OutputsOverride);
				_Definitions.DefTimeIntervals.SetValue(ref memory, "Button", item.Button);
				_Definitions.DefTimeIntervals.SetValue(ref memory, "Group", item.SmartHouseTimetableGroup);
				// Moves to the next record only after this one is filled, so FillRecord and
				// SetValue on the next pass go to a new record.
				_Definitions.DefTimeIntervals.NextRecord();

				Log(Message.FentevoDebug, $"Set interval {item.Id} - From: {item.From.ToString("HH:mm")}, To: {item.To.ToString("HH:mm")}, Function: {item.Function}", nameof(SetTimeIntervals), DeviceId);
			}

			// The table is cleared before the write so records left from a longer earlier list do
			// not stay on the device.
			ClearTable(SDKV9Table.Intervals);
			MemoryWrite(SDKV9Table.Intervals, 0, memory);
		}

		/// <summary>
		/// Methods to wait until controller becomes active after any type of reset
		/// </summary>
		/// <param name="maxTime">A maximum of ms to wait</param>
		/// <param name="waitForControllerDelay">If to wait 2 seconds before polling</param>
		public override void WaitForController(int maxTime = 30000, bool waitForControllerDelay = false)
        {
			// The optional 2 s pause gives a reset device time to go down before polling, so an
			// early reply from the old state is not taken as a sign that it is back.
			if (waitForControllerDelay)
			{
				Task.Delay(2000).Wait();
			}

			// Setup stopwatch
			Stopwatch waitForControllerSW = Stopwatch.StartNew();

            // Polls until a reply comes or maxTime ms pass; each failed round waits
            // PacketRetryDelay, so the time can run past maxTime by up to one round.
            while (waitForControllerSW.IsRunning && waitForControllerSW.ElapsedMilliseconds < maxTime)
            {
				if (Reconnect())
				{
					// A read of zero length from DefRecTypeB only shows that the device answers;
					// the data itself is not used.
					int retVal = _CommunicationLine.ReadTable(Address, SDKV9Table.DefRecTypeB, 0, 0, SDKV9Attributes.None, _Param, 0);
					if (retVal == 0)
					{                       
						// Stop the sw
						waitForControllerSW.Stop();
						// Success message
						Log(Message.FentevoInfo, $"Is back after {waitForControllerSW.ElapsedMilliseconds.ToString()}ms", nameof(WaitForController), DeviceId);
						return;
					}
					else
					{
						// Drops the link after a failed read so the next Reconnect starts a new
						// session.
						Disconnect();
						Log(Message.FentevoWarning, $"ReadTable returned {retVal.ToString()}", nameof(WaitForController), DeviceId);
					}
				}

				Thread.Sleep(PacketRetryDelay);
			}

			// Stop the sw
			waitForControllerSW.Stop();

			// Error message
			Log(Message.FentevoError, $"Gave up after {waitForControllerSW.ElapsedMilliseconds.ToString()}ms", nameof(WaitForController), DeviceId);
			// Throws after the time runs out, so callers that pass wait=true will never go on with
			// a device that does not answer.
			throw new FentevoExceptionCommunication($"Gave up on controller {DeviceId} after {waitForControllerSW.ElapsedMilliseconds.ToString()}ms");
        }

        #region Action methods

		/// <summary>
		/// Izbrisati sve podatke iz tabele
		/// </summary>
		/// <param name="table">Tabela koju treba brisati</param>
		public void ClearTable(SDKV9Table table)
		{
			int retVal = _CommunicationLine.ClearTable(this.Address, table, _Param);
			this.CheckReply(retVal);
		}

		/// <summary>
		/// Posavjavanje brojaca u skladu sa prosledjenim parametrom
		/// </summary>
		public void SetPresentCounter(int count)
		{
			this.MemoryWrite(SDKV9Table.PresentCounter, this._Definitions.DefApplication.GetAddressOf("PresentCounter"), BitConverter.GetBytes(count));
		}

		public void SetTime(DateTime now, bool checkLastSetTime)
		{
			// Offline mode skips clock sync entirely and leaves LastSetTime unchanged.
			if(isOfflineMode) return;

			// Getting FentevoController Timezone from server and converting it to FentevoController time
			DateTime timeZoneNow = TimeZoneInfo.ConvertTime(now, this.TimeZone);

			// Ukoliko je postavljen time interval i ukoliko je timeset unutar timesetta
			if(checkLastSetTime && timeZoneNow > this.LastSetTime && timeZoneNow < this.LastSetTime.AddSeconds(this.TimeSetFrequency)) return;

			this._Definitions.DefDateTime.NewRecord();
			this._Definitions.DefDateTime.SetValue("Year", timeZoneNow.Year);
			this._Definitions.DefDateTime.SetValue("Month", timeZoneNow.Month);
			this._Definitions.DefDateTime.SetValue("Day", timeZoneNow.Day);
			this._Definitions.DefDateTime.SetValue("Hour", timeZoneNow.Hour);
			this._Definitions.DefDateTime.SetValue("Minute", timeZoneNow.Minute);
			this._Definitions.DefDateTime.SetValue("Second", timeZoneNow.Second);
			this._Definitions.DefDateTime.SetValue("DayOfWeek", timeZoneNow.DayOfWeek);

			// Upisivanje podataka za vreme u M.DateTime
			this.MemoryWrite(SDKV9Table.DateTime, 0, _Definitions.DefDateTime.GetRecord());

			// Postavljanje datuma poslednje sinhronizacije vremena
			this.LastSetTime = timeZoneNow;
		}

		public DateTime GetTime()
		{
			DateTime ret;

			try
			{
				FentevoData fentevoData = this.GetTimeValues();

				int year = Convert.ToInt32(fentevoData.Get("Year"));
				int month = Convert.ToInt32(fentevoData.Get("Month"));
				int day = Convert.ToInt32(fentevoData.Get("Day"));
				int hour = Convert.ToInt32(fentevoData.Get("Hour"));
				int minute = Convert.ToInt32(fentevoData.Get("Minute"));
				int second = Convert.ToInt32(fentevoData.Get("Second"));

				ret = new DateTime(year, month, day, hour, minute, second);
			}
			catch (Exception ex)
			{
				// Any read or parse failure is passed on, so callers never take a made-up date for
				// the device's time.
				throw new FentevoExceptionCommunication($"Unable to read the time of controller {DeviceId}: {ex.Message}");
			}

			return ret;
		}

		/// <summary>
		/// Uzimanje vremena sa kontrolera kao podatka u formi FentevoData
		/// </summary>
		/// <returns></returns>
		public FentevoData GetTimeValues()
		{
			FentevoData retVal = new FentevoData();

			byte[] memory = this.MemoryRead(SDKV9Table.DateTime, 0, this._Definitions.DefDateTime.GetRecordSize());

			foreach (KeyValuePair<string, FentevoByteTableItem> pair in this._Definitions.DefDateTime.GetTableItems())
			{
				retVal.Set(pair.Key, this._Definitions.DefDateTime.GetValueAsString(memory, pair.Key));
			}

			return retVal;
		}

		/// <summary>
		/// Chitava memoriju V9 kontrolera
		/// </summary>
		/// <param name="table">Tabela koja se chita</param>
		/// <param name="offset">Offset od pocetka tabele</param>
		/// <param name="length">Duzina za chitanje</param>
		/// <returns></returns>
		public override byte[] MemoryRead(SDKV9Table table, int offset, int length, TaskProgress progress = null)
		{
			return MemoryRead(table, offset, length, this.PacketRetryCount, 0, progress);
		}

		/// <summary>
		/// Chitava memoriju V9 kontrolera
		/// </summary>
		/// <param name="table">Tabela koja se chita</param>
		/// <param name="offset">Offset unutar tabele</param>
		/// <param name="length">Duzina za chitanje</param>
		/// <param name="retry">Koliko puta ce se izvrsiti retry pri fail-u</param>
		/// <param name="chunkSize">Maksimalni chunk za slanje na R82</param>
		/// <returns></returns>
		private byte[] MemoryRead(SDKV9Table table, int offset, int length, int retry, int chunkSize, TaskProgress progress = null)
		{
			Log(Message.FentevoDebug, "MemoryRead IN" + " table:" + table.ToString() + " offset:" + offset + " length:" + length.ToString(), nameof(MemoryRead), DeviceId);

			MemoryStream memoryStream = new MemoryStream();

			// Reads are split into packets of GetPacketLength bytes, for example length 600 with
			// 256-byte packets gives 2 full reads of 256 and one of 88.
			int packetMaxLength = this.GetPacketLength(chunkSize);
			int packetCount = length / packetMaxLength;

			for (int i = 0; i < packetCount; i++)
			{
				byte[] memoryPart = this.MemoryPacketRead(table, offset + (i * packetMaxLength), packetMaxLength, retry, SDKV9Attributes.None, true);
				memoryStream.Write(memoryPart, 0, memoryPart.Length);

				// Progress runs 0..(packetCount-1)*100/packetCount per full packet; the remainder
				// packet does not report, and Complete marks 100.
				progress?.Report(100 * i / packetCount);
			}

			if (length % packetMaxLength > 0)
			{
				byte[] memoryPart = this.MemoryPacketRead(table, offset + (packetCount * packetMaxLength), length % packetMaxLength, retry, SDKV9Attributes.None, true);
				memoryStream.Write(memoryPart, 0, memoryPart.Length);
			}

			// The stream length is checked against the requested length so that a short read
			// reports failure through progress even when no exception was thrown.
			if (memoryStream.Length == length)
			{
				progress?.Complete();
			}
			else
            {
				progress?.Fail();
			}

			return memoryStream.ToArray();
		}

		/// <summary>
		/// Vrsi chitanje jednog chunk-a sa kontrolera koji se smesta u FentevoMemoryTable
		/// </summary>
		private byte[] MemoryPacketRead(SDKV9Table table, int offset, int length)
		{
			return this.MemoryPacketRead(table, offset, length, this.PacketRetryCount, SDKV9Attributes.None, true);
		}

		/// <summary>
		/// Vrsi chitanje jednog chunk-a sa kontrolera koji se smesta u FentevoMemoryTable
		/// </summary>
		/// <param name="table">Tabela koja se chita</param>
		/// <param name="offset">Offset unutar tabele</param>
		/// <param name="length">Duzina za chitanje</param>
		/// <param name="retry">Koliko puta ce se izvrsiti retry pri fail-u</param>
		/// <returns></returns>
		private byte[] MemoryPacketRead(SDKV9Table table, int offset, int length, int retry, SDKV9Attributes atr, bool checkReplyLength)
		{
			byte[] retBytes = null;
			int retVal = (int)FentevoStatus.FENTEVO_CONTROLLER_NO_EFFECT;

			// A retry count of N gives N+1 attempts; a failed Reconnect stops the loop at once
			// without using up the retries.
			for (int attemptNo = 0; attemptNo <= retry; attemptNo++)
			{
				if (!this.Reconnect())
				{
					retVal = (int)FentevoStatus.FENTEVO_CONTROLLER_NO_COMMUNICATION;
					this.DeviceStatus.PacketNumErrorInc();
					break;
				}

				// Citanje jednog chunk-a
				retVal = this._CommunicationLine.ReadTable(this.Address, table, (uint)offset, (uint)length, atr, this._Param, this.CalcTableAccessKey(table));

				// retVal bi trebao biti ili error ili broj koliko je karaktera procitano.
				if (retVal >= 0 && (!checkReplyLength || retVal == length))
				{
					this._CommunicationLine.GetReplyData(retVal, ref retBytes);
					this.DeviceStatus.PacketNumOKInc();
					break;
				}

				// Disconnect after each failed attempt so the next attempt reconnects from
				// scratch.
				this.Disconnect();
				this.DeviceStatus.PacketNumErrorInc();
				Log(Message.FentevoError, "ReadTable returned " + retVal + " expected " + length + " retry count " + (retry - attemptNo) + " on address " + this.Address, nameof(MemoryPacketWrite), DeviceId);

				// Cekanje prije sljedeceg polling-a
				if (attemptNo < retry) Thread.Sleep(this.PacketRetryDelay);
			}

			// Provjeravanje povratnog koda
			CheckReply(retVal);

			// Stays null if no attempt succeeded and CheckReply did not throw for that status.
			return retBytes;
		}

		/// <summary>
		/// Metoda koju koristimo kada zelimo da promjenimo sadrzaj memorije uredjaja za tacno odredjenu tabelu
		/// </summary>
		public override void MemoryWrite(SDKV9Table table, int offset, byte[] memory, TaskProgress progress = null)
		{
			MemoryWrite(table, offset, memory, 0, progress);
		}

		/// <summary>
		/// Metoda koju koristimo kada zelimo da promjenimo sadrzaj memorije uredjaja za tacno odredjenu tabelu
		/// </summary>
		private void MemoryWrite(SDKV9Table table, int offset, byte[] memory, int chunkSize, TaskProgress progress = null)
		{
			MemoryWrite(table, offset, memory, this.PacketRetryCount, chunkSize, progress);
		}

		/// <summary>
		/// Metoda koju koristimo kada zelimo da promjenimo sadrzaj memorije uredjaja za tacno odredjenu tabelu
		/// </summary>
		private void MemoryWrite(SDKV9Table table, int offset, byte[] memory, int retry, int chunkSize, TaskProgress progress = null)
		{
			Log(Message.FentevoDebug, "MemoryWrite IN" + " table:" + table.ToString() + " offset:" + offset + " length:" + memory.Count(), nameof(MemoryRead), DeviceId);

			// Maksimalna duzina jednog chunk-a
			int packetMaxLength = this.GetPacketLength(chunkSize);

			// Provjeravamo da li je memoryStream duzi od maksimalne duzine
			int packetCount = memory.Length / packetMaxLength;

			// Spremje
			byte[] memoryPart;

			// Vrsimo slanje jednog po jednog paketa
			for (int i = 0; i < packetCount; i++)
			{
				// Uzimamo dio paketa koji ide na slanje
				memoryPart = FentevoByteTable.GetSubArray(memory, i * packetMaxLength, packetMaxLength);

				// Slanje jednog "chunk-a"
				this.MemoryPacketWrite(table, Convert.ToUInt32(offset + (i * packetMaxLength)), memoryPart, retry, SDKV9Attributes.None);

				// Progress is reported only for full packets; Complete is called even when the
				// remainder packet was the only one sent.
				progress?.Report(100 * i / packetCount);
			}

			// Ukoliko ostane jos suvisnih podataka poslati i to
			if (memory.Length % packetMaxLength > 0)
			{
				memoryPart = FentevoByteTable.GetSubArray(memory, packetCount * packetMaxLength, memory.Length % packetMaxLength);
				this.MemoryPacketWrite(table, Convert.ToUInt32(offset + (packetCount * packetMaxLength)), memoryPart, retry, SDKV9Attributes.None);
			}

			progress?.Complete();
		}

		/// <summary>
		/// Metoda koja salje jedan paket na kontroler
		/// </summary>
		/// <param name="table">Tabela u koju se upisuje memorija na kontroleru</param>
		/// <param name="offset">Offset od pocetka tabele</param>
		/// <param name="memory">Memorija koja se upisuje na kontroler</param>
		private void MemoryPacketWrite(SDKV9Table table, uint offset, byte[] memory)
		{
			this.MemoryPacketWrite(table, offset, memory, PacketRetryCount, SDKV9Attributes.None);
		}

		/// <summary>
		/// Metoda koja salje jedan paket na kontroler
		/// </summary>
		/// <param name="table">Tabela u koju se upisuje memorija na kontroleru</param>
		/// <param name="offset">Offset od pocetka tabele</param>
		/// <param name="memory">Memorija koja se upisuje na kontroler</param>
		/// <param name="retry">Koliko puta ce se poslati paket ukoliko se dodje do greske</param>
		private void MemoryPacketWrite(SDKV9Table table, uint offset, byte[] memory, int retry, SDKV9Attributes atr)
		{
			int retVal = (int)FentevoStatus.FENTEVO_CONTROLLER_NO_EFFECT;

			// Any non-negative return counts as success; unlike reads, the number of bytes written
			// is not checked.
			for (int attemptNo = 0; attemptNo <= retry; attemptNo++)
			{
				if (!this.Reconnect())
				{
					retVal = (int)FentevoStatus.FENTEVO_CONTROLLER_NO_COMMUNICATION;
					this.DeviceStatus.PacketNumErrorInc();
					break;
				}

				// Slanje jednog paketa koji se specificira
				retVal = this._CommunicationLine.WriteTable(this.Address, table, offset, (uint)memory.Length, memory, atr, _Param, CalcTableAccessKey(table));

				// Salje se ponovo ukoliko smo dobili gresku prilikom slanja paketa
				if (retVal >= 0)
				{
					this.DeviceStatus.PacketNumOKInc();
					break;
				}

				this.Disconnect();
				this.DeviceStatus.PacketNumErrorInc();
				Log(Message.FentevoError, "WriteTable returned " + retVal + " retry count " + (retry - attemptNo) + " on address " + this.Address, nameof(MemoryPacketWrite), DeviceId);

				// Cekanje prije sljedeceg polling-a
				if (attemptNo < retry) Thread.Sleep(this.PacketRetryDelay);
			}

			// Provjeramo povratnu vrijednost od V9.DLL-a, interno chekira i baca exception ako je last error nula
			this.CheckReply(retVal);
		}

		/// <summary>
		/// Posalji paket na R82
		/// </summary>
		/// <param name="p_Table"></param>
		/// <param name="p_Offset"></param>
		/// <param name="p_Buffer"></param>
		/// <returns></returns>
		private void MemoryPacketReWrite(SDKV9Table table, uint offset, byte[] memory)
		{
			this.MemoryPacketReWrite(table, offset, memory, PacketRetryCount, false, false);
		}

		/// <summary>
		/// Posalji paket na R82 ili Next sa forsiranjem upda eeprom memorije
		/// </summary>
		/// <param name="p_Table"></param>
		/// <param name="p_Offset"></param>
		/// <param name="p_Buffer"></param>
		/// <returns></returns>
		private void MemoryPacketReWrite(SDKV9Table table, uint offset, byte[] memory, int retry, bool writeBack, bool wait)
		{
			// With writeBack the device is asked to copy EEPROM to RAM after the write; otherwise
			// no attribute is sent.
			var atributes = writeBack ? SDKV9Attributes.WriteFromEEPROMToRAM : SDKV9Attributes.None;
			int retVal = (int)FentevoStatus.FENTEVO_CONTROLLER_NO_EFFECT;

			for (int attemptNo = 0; attemptNo <= retry; attemptNo++)
			{
				if (!this.Reconnect())
				{
					retVal = (int)FentevoStatus.FENTEVO_CONTROLLER_NO_COMMUNICATION;
					this.DeviceStatus.PacketNumErrorInc();
					break;
				}

				// Slanje jednog paketa koji se specificira
				retVal = this._CommunicationLine.ReWriteTable(this.Address, table, offset, (uint)memory.Length, memory, atributes, this._Param);

				// Salje se ponovo ukoliko smo dobili gresku prilikom slanja paketa
				if (retVal >= 0)
				{
					this.DeviceStatus.PacketNumOKInc();
					break;
				}

				this.Disconnect();
				this.DeviceStatus.PacketNumErrorInc();
				Log(Message.FentevoError, "ReWriteTable returned " + retVal + " retry count " + (retry - attemptNo) + " on address " + this.Address, nameof(MemoryPacketWrite), DeviceId);

				// Cekanje prije sljedeceg polling-a
				if (attemptNo < retry) Thread.Sleep(this.PacketRetryDelay);
			}

			// Provjeramo povratnu vrijednost od V9.DLL-a, interno chekira i baca exception ako je last error nula
			this.CheckReply(retVal);

			// Waits for the device only after a write that succeeded, because CheckReply above
			// throws on failure.
			if (wait)
				this.WaitForController();
		}

		/// <summary>
		/// Racanje key-a za tabelu kojom se ide?
		/// </summary>
		/// <param name="table"></param>
		/// <returns></returns>
		private uint CalcTableAccessKey(SDKV9Table table)
		{
			uint key = 0;

			// Only ApplicationControl and TestReset get a key; every other table is sent key 0.
			if (table == SDKV9Table.ApplicationControl || table == SDKV9Table.TestReset)
			{
				DateTime now = DateTime.Now;

				// The key is built from the local clock: the high 16 bits are table*second+year
				// and the low part is minute*day*table, so host and device clocks must agree for
				// it to match.
				key = (uint)((int)table * now.Second + now.Year);
				key <<= 16;
				key += (uint)(now.Minute * now.Day * (int)table);
			}

			return key;
		}

		private void WriteKeys(int offset, byte[] data)
		{
			// Older firmware takes CODES through a plain rewrite; newer firmware needs the
			// security command for writing keys.
			if (IsLegacyWriteKeys())
			{
				this.MemoryPacketReWrite(SDKV9Table.Codes, (uint)offset, data);
			}
			else
			{
				// The length is passed through Convert.ToUInt16, so data longer than 65535 bytes
				// throws an overflow exception.
				var retVal = this._CommunicationLine.Security(this.Address, SDKV9SecSubcommands.SecSubcommandsWriteKeys, (uint)offset, (uint)Convert.ToUInt16(data.Length), data, SDKV9Attributes.None, this._Param);

				// Provjeramo povratnu vrijednost od V9.DLL-a, interno chekira i baca exception ako je last error nula
				this.CheckReply(retVal);
			}
		}

		/// <summary>
		/// Check if CODES can be written in while controller is running normally (without reconfigure)
		/// </summary>
		/// <returns></returns>
		private bool IsLegacyWriteKeys()
		{
			// The firmware version where the rule changes depends on the model; unknown models use
			// the highest limit, 90843.
			switch (this.connectedControllerModel)
			{
				case "9Y0":
					return this.connectedControllerVersion < 90726;
				case "9Y1":
				case "9Y2":
					return this.connectedControllerVersion < 90827;
				default:
					return this.connectedControllerVersion < 90843;
			}
		}

		#endregion

		#region Ekran

		public void WriteTexts(List<string> texts)
        {
			FentevoUnicodeEncoding fentevoUnicodeEncoding = new FentevoUnicodeEncoding();
			// Each text is cut to 80 characters and ends with a NUL, and the texts are packed one
			// after another with no padding, so their offsets depend on the lengths before them.
			var data =
				texts.SelectMany(t => fentevoUnicodeEncoding.GetBytes(t.Truncate(80) + "\0")).ToArray();

			// Cleared first so text left from a longer earlier set does not show after the new
			// NULs.
			this.ClearTable(SDKV9Table.Messages);
			this.MemoryWrite(SDKV9Table.Messages, 0, data);
		}

		/// <summary>
		/// Metoda koja ispisuje poruku na ekran kontrolera
		/// </summary>
		/// <param name="displayData"></param>
		public void DisplayText(FentevoDisplayText displayData)
		{
			this._Definitions.DefScreenText.NewRecord();
			// Duration, buzzer pulse, pause and repeat are cut to one byte, so values above 255
			// wrap around.
			this._Definitions.DefScreenText.SetValue("Seconds", (byte)displayData.Duration);
			this._Definitions.DefScreenText.SetValue("WriteToScreen", 1);
			this._Definitions.DefScreenText.SetValue("PosX", 0);
			this._Definitions.DefScreenText.SetValue("PosY", 0);
			this._Definitions.DefScreenText.SetValue("Clear", 1);
			this._Definitions.DefScreenText.SetValue("BuzzerPulse", (byte)displayData.BuzzerPulse);
			this._Definitions.DefScreenText.SetValue("BuzzerPause", (byte)displayData.BuzzerPause);
			this._Definitions.DefScreenText.SetValue("BuzzerRepeat", (byte)displayData.BuzzerRepeat);
			this._Definitions.DefScreenText.SetValue("Color", 0);

			// Upis poruke u record, prevodjenje poruke unutar GetBytes metode u 10-ke
            byte[] textBytes = displayData.GetBytes(this.connectedControllerDescriptor, InitSettings.Get("EnableUnicode", true) == "true", Fentevo.Models.CommunicationProtocol.fentevoV9);
            this._Definitions.DefScreenText.SetValue("Text", textBytes);
			
            // Upis record-a u tabelu Data For Slave
            byte[] record = _Definitions.DefScreenText.GetRecord();

            //ako je poruka veca od MaximumPayloadSize ide u 2 dijela
            if (record.Length > MaximumPayloadSize)
            {
                var recordBytes = new byte[record.Length - MaximumPayloadSize];
                Array.Copy(record, MaximumPayloadSize, recordBytes, 0, record.Length - MaximumPayloadSize);
                MemoryWrite(SDKV9Table.DataForSlave, MaximumPayloadSize, recordBytes);
				recordBytes = new byte[MaximumPayloadSize];
                Array.Copy(record, 0, recordBytes, 0, MaximumPayloadSize);
                MemoryWrite(SDKV9Table.DataForSlave, 0, recordBytes);
            }
            else
            {
				MemoryWrite(SDKV9Table.DataForSlave, 0, record);
			}
        }

        #endregion

        /// <summary>
        /// Metoda koja izvrsava odredjenu funkciju. U zavisnosti od proslijedjenih parametara izvrsiti ce se funkcija "u nule".
        /// </summary>
        public void ExecuteFunction(SDKV9Functions function, SDKV9Attributes attributes = SDKV9Attributes.None)
		{
			ExecuteFunction((int)function, (int)attributes, 0, new byte[0]);
		}

		/// <summary>
		/// Metoda koja izvrsava odredjenu funkciju. U zavisnosti od proslijedjenih parametara izvrsiti ce se funkcija "u nule".
		/// </summary>
		public void ExecuteFunction(int functionNumber, int functionAttributes, int readerNumber, byte[] data)
		{
			int retVal;

			// Citalac nema na ovoj seriji kontrolera brige u ovoj komandi!
			if (functionNumber == (int) SDKV9Functions.SetLockProfile || functionNumber == (int) SDKV9Functions.ShowMessage || functionNumber == (int) SDKV9Functions.ReadNumber)
			{
				byte dataLength = Convert.ToByte(data.Length);
				readerNumber = 0;

				// Pozivamo metodu iz V9 sdk-a
				retVal = this._CommunicationLine.ExecuteFunction2(Address, (byte) readerNumber, (SDKV9Functions) functionNumber, _Param, data, dataLength, (SDKV9Attributes) functionAttributes);
			}
			else
			{
				// Pozivamo metodu iz V9 sdk-a
				retVal = this._CommunicationLine.ExecuteFunction(Address, (byte) readerNumber, (SDKV9Functions) functionNumber, _Param, (SDKV9Attributes) functionAttributes);
			}

			this.CheckReply(retVal);

			Log(Message.FentevoDebug, $"Function = {functionNumber}, Attributes = {functionAttributes}, Reader = {readerNumber}", 
							nameof(ExecuteFunction), DeviceId);

			// Generisanje loclalnog dogadjaja zato sto na kontroleru taj dogadjaj ostaje unemoguceno jer nema logicke akcije
			GenerateSoftwareEvent(functionNumber, readerNumber);
		}

		/// <summary>
		/// Metoda koja izvrsava M2
		/// </summary>
		public override int ExecuteMacro2(int Macro2Id)
		{
			Log(Message.FentevoDebug, $" FentevoV9Controller ExecuteMacro2 IN  ", nameof(ExecuteMacro2), DeviceId);

			// Pozivamo metodu iz V9 sdk-a
			int retVal = this._CommunicationLine.ExecuteMacro2(this.Address, 0, (ushort)Macro2Id, 0, new byte[0], 0, Fentevo.SDK.V9.SDKV9Attributes.None);

			Log(Message.FentevoDebug, $" FentevoV9Controller ExecuteMacro2 OUT  ", nameof(ExecuteMacro2), DeviceId);

			// Provjeravamo povratnu vrijednost od V9.DLL-a, interno chekira i baca exception ako je last error nula
			CheckReply(retVal);

			return retVal;
		}

		/// <summary>
		/// Metoda koja mijenja vrijednost slidera/labela u M2 aplikaciji
		/// </summary>
		public override int ChangeMacro2(int Macro2Id, int SliderValue, ChangeMacro2Fields fieldToChange)
		{
			Log(Message.FentevoDebug, $" FentevoV9Controller ChangeMacro2 IN  ", nameof(ChangeMacro2), DeviceId);

			byte Command = 0;

			List<byte> Arguments = new List<byte>();

			// Fields not listed here are sent with command 0 and no arguments.
			switch (fieldToChange)
			{
				case ChangeMacro2Fields.NormalValue:
					Command = (byte)SDKV9ChangeMacroPaletteCommands.ChangeMacroPaletteSetSlider;
					// The slider value is sent low byte first and cut to 16 bits without a check,
					// unlike the Value and Title cases, which throw on overflow.
					Arguments.Add((byte)(SliderValue & 0xff));
					Arguments.Add((byte)((SliderValue >> 8) & 0xff));
					break;

				case ChangeMacro2Fields.CheckedState:
					Command = (byte)SDKV9ChangeMacroPaletteCommands.ChangeMacroPaletteSetLabel;
					// Label fields take a single byte; Convert.ToByte throws for values outside
					// 0..255.
					Arguments.Add(Convert.ToByte(SliderValue));
					break;

				case ChangeMacro2Fields.CheckedAlignment:
					Command = (byte)SDKV9ChangeMacroPaletteCommands.ChangeMacroPaletteSetLabel;
					Arguments.Add(Convert.ToByte(SliderValue));
					break;

				case ChangeMacro2Fields.CheckedMarginLeft:
				case ChangeMacro2Fields.CheckedMarginRight:
				case ChangeMacro2Fields.CheckedMarginTop:
					Command = (byte)SDKV9ChangeMacroPaletteCommands.ChangeMacroPaletteSetLabel;
					Arguments.Add(Convert.ToByte(SliderValue));
					break;

				case ChangeMacro2Fields.Value:
					Command = (byte)SDKV9ChangeMacroPaletteCommands.ChangeMacroPaletteSetTextEdit;
					ushort paramSliderValue = Convert.ToUInt16(SliderValue);
					Arguments.Add((byte)(paramSliderValue & 0xff));
					Arguments.Add((byte)(((paramSliderValue) >> 8) & 0xff));
					break;

				case ChangeMacro2Fields.Title:
					Command = (byte)SDKV9ChangeMacroPaletteCommands.ChangeMacroPaletteSetSlider;
					ushort param2SliderValue = Convert.ToUInt16(SliderValue);
					Arguments.Add((byte)(param2SliderValue & 0xff));
					Arguments.Add((byte)(((param2SliderValue) >> 8) & 0xff));
					break;
			}

			// Pozivamo metodu iz V9 sdk-a
			int retVal = this._CommunicationLine.ChangeMacro2(this.Address, (ushort)Macro2Id, Command, Arguments.ToArray(), Fentevo.SDK.V9.SDKV9Attributes.None);

			// Provjeravamo povratnu vrijednost od V9.DLL-a, interno chekira i baca exception ako je last error nula
			CheckReply(retVal);

			return retVal;
		}

		#region Podrska za kartice

		/// <summary>
		/// Izvrsava se pretraga kontrolera nad svim karticama koja se trenutno nalaze u memoriji
		/// </summary>
		public override int FindCard(string code)
		{
			return FindCard(code, this.PacketRetryCount);
		}

		private int FindCard(string code, int retry)
		{
			Log(Message.FentevoDebug, $" FentevoV9Controller FindCard IN  ", nameof(FindCard), DeviceId);

			// The code must parse as an unsigned 64-bit number, then CardMask is applied and the
			// result is cut to 32 bits.
			uint cardWithMask = (uint)(Convert.ToUInt64(code) & this.CardMask);

			int cardAddress = (int)SDKV9Errors.SDKV9ErrorDummyReturnValue;

			// Any negative result counts as failure, so "not found" and a link error are both
			// retried and then raised as a communication error.
			while (retry >= 0 && cardAddress < 0)
			{
				cardAddress = this._CommunicationLine.FindCardInTable(this.Address, cardWithMask);

				if (cardAddress < 0)
				{
					retry--;

					Log(Message.FentevoError, $" FentevoV9Controller FindCard failed with error {cardAddress.ToString()} retry {retry}", nameof(FindCard), DeviceId);

					// Odavde izleti exception u slucaju da nije nadjena kartica
					if (retry < 0)
						throw new FentevoExceptionCommunication("Can not read card address.");
					else
						Thread.Sleep(this.PacketRetryDelay);
				}
			}

			Log(Message.FentevoDebug, $" FentevoV9Controller FindCard OUT, address: {cardAddress.ToString()}", nameof(FindCard), DeviceId);

			return cardAddress;
		}

		/// <summary>
		/// Metode za upisivanje memorije kartice
		/// </summary>
		public override void MemoryCardWrite(int address, byte[] memory, bool writeBack, bool wait)
		{
			MemoryPacketReWrite(SDKV9Table.Cards, Convert.ToUInt32(address), memory, PacketRetryCount, writeBack, wait);
		}

		public void SetCardValidDate(string card, DateTime date)
		{
		}

		#endregion

		public void V9UnPackEventTime(ref DateTime date, ushort timeUpper, byte secondLower)
		{
			// The time word packs hour in bits 15-11, minute in bits 10-5 and seconds/2 in bits
			// 4-0; the top bit of secondLower adds the odd second. For example 0x8A6F with 0x80
			// gives 17:19:31.
			int hour = (timeUpper & 0xF800) >> 11;
			int minute = (timeUpper & 0x7E0) >> 5;
			int second = ((timeUpper & 0x1F) << 1) + (secondLower >> 7);

			try
			{
				date = date.AddHours(hour);
				date = date.AddMinutes(minute);
				date = date.AddSeconds(second);

				// A result of exactly Jan 1 00:00:00 is taken as a device clock that was never
				// set, and the host time is used in its place.
				if (date.Month == 1 && date.Day == 1 && date.Hour == 0 && date.Minute == 0 && date.Second == 0)
				{
					Log(Message.FentevoInfo, "Setting time on SpiderV9 event  ", nameof(V9UnPackEventTime), DeviceId);
					date = DateTimeUtils.RoundTimeToSeconds(DateTime.Now);
				}
			}
			catch (Exception ex)
			{
				Log(Message.FentevoError, $"Event unpack time exception: {ex.Message + " Time "}" + date.Year.ToString() + " " + date.Month.ToString() + " " + date.Day.ToString() + " " + hour.ToString() + " " + minute.ToString() + " " + second.ToString(), nameof(V9UnPackEventTime), DeviceId);
				// DateTime.MinValue marks an event whose time could not be built.
				date = DateTime.MinValue;
			}
		}

		/// <summary>
		/// Metoda koja resetuje zastavice za ocitavanje novih dogadjaja koji su nastupili od zadnje komande koja je bila izvrsena nad odredjenim FentevoController-om
		/// </summary>
		public void ResetEventFlags()
		{
			// resetuje vrijeme
			this.LastReceivedEvent = new FentevoEvent();

			// The next read starts again from the device's read pointer, using decrementing memory
			// read.
			this.getEventsFlags = SDKV9Attributes.Decrementation | SDKV9Attributes.ReadMemory;
		}

		/// <summary>
		/// Metoda koja vraca listu novih dogadjaja sa kontrolera
		/// </summary>
		/// <returns></returns>
		public List<FentevoEvent> GetNewEvents()
		{
			if (isOfflineMode)
			{
				return new List<FentevoEvent>();
			}

			if (!Reconnect())
			{
				// The event wait state is cleared before throwing so a later poll does not think a
				// wait is still open.
				isInEventWaitState = false;
				DeviceStatus.PacketNumErrorInc();
				throw new FentevoExceptionCommunication("Reconnect failed!");
			}

			// Model and version must be fresh before the version check and before the key-writing
			// rule picks a path.
			GetConnectedControlelerType();

			SetTime(DateTime.Now, true);

			// Firmware older than 90512 is refused unless it carries the newer commercial name.
			if (connectedControllerVersion < 90512 && !isCommercialNameV2)
			{
				isInEventWaitState = false;
				DeviceStatus.PacketNumErrorInc();
				throw new FentevoExceptionCommunication("V9 communication is not supported on devices with firmware older than 9.5.12!");
			}

			// Push mode is used only when no events are waiting; a backlog is always drained by
			// pulling.
			if (isPushCommunication && !hasWaitingEvents)
			{
				return GetNewEventsPush();
			}
			else
			{
				return GetNewEventsPull();
			}
		}
	}
}
