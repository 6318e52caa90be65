/*
 * Converts between text and the controller's two-byte character form by overriding the abstract
 * count and conversion methods of System.Text.Encoding. Every char takes exactly two bytes, so
 * each count comes from lengths alone.
 */
using System;
using System.Collections.Generic;

namespace Fentevo.FentevoLib.Locale
{
	/// <summary>The controller's text encoding: each character as two bytes, low byte first (UTF-16 little-endian, no byte order mark).</summary>
	public class FentevoUnicodeEncoding : System.Text.Encoding
	{
		public FentevoUnicodeEncoding()
		{
		}

		public override int GetByteCount(char[] chars, int index, int count) => count * 2;

		public override int GetBytes(char[] chars, int charIndex, int charCount, byte[] bytes, int byteIndex)
		{
			for (int i = 0; i < charCount; i++)
			{
				char c = chars[charIndex + i];
				// Low byte first, then high byte: char 0x0141 becomes 0x41, 0x01. A surrogate pair
				// becomes two such byte pairs.
				bytes[byteIndex + 2 * i] = (byte)c;
				bytes[byteIndex + 2 * i + 1] = (byte)(c >> 8);
			}
			return charCount * 2;
		}

		public override int GetCharCount(byte[] bytes, int index, int count) => count / 2;

		public override int GetChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex)
		{
			// Integer division drops an odd trailing byte, so 5 bytes give 2 chars.
			for (int i = 0; i < byteCount / 2; i++)
			{
				chars[charIndex + i] = (char)(bytes[byteIndex + 2 * i] | (bytes[byteIndex + 2 * i + 1] << 8));
			}
			return byteCount / 2;
		}

		public override int GetMaxByteCount(int charCount) => charCount * 2;

		public override int GetMaxCharCount(int byteCount) => byteCount / 2;
	}
}
