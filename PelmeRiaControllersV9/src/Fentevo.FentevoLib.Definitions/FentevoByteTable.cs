using System;
using System.Collections.Generic;

namespace Fentevo.FentevoLib.Definitions
{
	/// <summary>Status codes of the library's own; negative like the SDK's errors, so CheckReply treats them as failures.</summary>
	public enum FentevoStatus
	{
		FENTEVO_CONTROLLER_NO_EFFECT = -1001,          // the initial "retVal" before a retry loop: nothing was sent
		FENTEVO_CONTROLLER_NO_COMMUNICATION = -1002,   // Reconnect() failed
	}

	/// <summary>One field of a record: its name, its size in bytes and its offset in the record.</summary>
	public class FentevoByteTableItem
	{
		public string Name { get; }
		public int Size { get; }
		public int Offset { get; internal set; }

		public FentevoByteTableItem(string name, int size)
		{
			Name = name;
			Size = size;
		}
	}

	/// <summary>
	/// Record layout: the items lie one after another in each record. Integers are little-endian of the item's size,
	/// byte arrays are copied and zero-padded or cut, bool is 1/0 and an enum is its integer.
	/// SetValue(ref memory, ...) writes into the record under the cursor (FirstRecord/NextRecord);
	/// NewRecord/SetValue(name, value)/GetRecord work on a record buffer of the table's own.
	/// </summary>
	public class FentevoByteTable
	{
		private readonly Dictionary<string, FentevoByteTableItem> items = new Dictionary<string, FentevoByteTableItem>();
		private readonly int recordSize;
		private int recordIndex;
		private byte[] record;

		public FentevoByteTable(params FentevoByteTableItem[] items)
		{
			foreach (FentevoByteTableItem item in items)
			{
				item.Offset = recordSize;
				recordSize += item.Size;
				this.items.Add(item.Name, item);
			}

			record = new byte[recordSize];
		}

		public static byte[] GetSubArray(byte[] source, int offset, int length)
		{
			byte[] result = new byte[length];
			Array.Copy(source, offset, result, 0, length);
			return result;
		}

		public int GetRecordSize() => recordSize;

		public void FirstRecord() => recordIndex = 0;

		public void NextRecord() => recordIndex++;

		public void NewRecord() => record = new byte[recordSize];

		public void FillRecord(ref byte[] memory, byte value)
		{
			int start = GetRecordStart(ref memory);
			for (int i = 0; i < recordSize; i++)
			{
				memory[start + i] = value;
			}
		}

		public void SetValue(ref byte[] memory, string name, object value)
		{
			WriteValue(memory, GetRecordStart(ref memory) + items[name].Offset, items[name].Size, value);
		}

		public void SetValue(string name, object value)
		{
			WriteValue(record, items[name].Offset, items[name].Size, value);
		}

		public byte[] GetRecord() => record;

		public int GetAddressOf(string name) => items[name].Offset;

		public Dictionary<string, FentevoByteTableItem> GetTableItems() => items;

		/// <summary>The item's integer (unsigned, little-endian) in the record under the cursor, in decimal.</summary>
		public string GetValueAsString(byte[] memory, string name)
		{
			FentevoByteTableItem item = items[name];
			int start = recordIndex * recordSize + item.Offset;
			ulong value = 0;
			for (int i = Math.Min(item.Size, 8) - 1; i >= 0; i--)
			{
				value = (value << 8) | memory[start + i];
			}
			return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}

		// The buffer grows when the record under the cursor lies past its end (hence the ref).
		private int GetRecordStart(ref byte[] memory)
		{
			int start = recordIndex * recordSize;
			if (memory.Length < start + recordSize)
			{
				Array.Resize(ref memory, start + recordSize);
			}
			return start;
		}

		private static void WriteValue(byte[] memory, int offset, int size, object value)
		{
			if (value is byte[] bytes)
			{
				Array.Clear(memory, offset, size);
				Array.Copy(bytes, 0, memory, offset, Math.Min(bytes.Length, size));
				return;
			}

			ulong number = value is ulong u ? u : unchecked((ulong)Convert.ToInt64(value));
			for (int i = 0; i < size; i++)
			{
				memory[offset + i] = i < 8 ? (byte)(number >> (8 * i)) : (byte)0;
			}
		}
	}
}
