using System;
using System.Collections.Generic;

namespace Fentevo.FentevoLib.Locale
{
    /// <summary>Explicitly cast to System.Text.Encoding at FentevoV9Controller.cs:696, so it must derive from Encoding
    /// (or declare an explicit conversion to it).</summary>
    public class FentevoUnicodeEncoding : System.Text.Encoding
    {
        public FentevoUnicodeEncoding() => throw new NotImplementedException();
        public override int GetByteCount(char[] chars, int index, int count) => throw new NotImplementedException();
        public override int GetBytes(char[] chars, int charIndex, int charCount, byte[] bytes, int byteIndex) => throw new NotImplementedException();
        public override int GetCharCount(byte[] bytes, int index, int count) => throw new NotImplementedException();
        public override int GetChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex) => throw new NotImplementedException();
        public override int GetMaxByteCount(int charCount) => throw new NotImplementedException();
        public override int GetMaxCharCount(int byteCount) => throw new NotImplementedException();
    }
}
