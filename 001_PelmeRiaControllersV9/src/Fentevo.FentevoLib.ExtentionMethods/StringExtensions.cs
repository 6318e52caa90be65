using System;
using System.Collections.Generic;

namespace Fentevo.FentevoLib.ExtentionMethods
{
    public static class StringExtensions 
    {
        public static string Truncate(this string value, int maxLength) => throw new NotImplementedException(); // t.Truncate(80) + "\0"
    }
}
