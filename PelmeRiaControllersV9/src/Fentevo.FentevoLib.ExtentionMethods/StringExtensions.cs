using System;
using System.Collections.Generic;

namespace Fentevo.FentevoLib.ExtentionMethods
{
	public static class StringExtensions
	{
		/// <summary>The string cut to at most maxLength characters.</summary>
		public static string Truncate(this string value, int maxLength)
		{
			return value.Length <= maxLength ? value : value.Substring(0, maxLength);
		}
	}
}
