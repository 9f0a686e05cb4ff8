/*
 * Parses trimmed numeric text in three notations, 0x hex, 0b binary with underscores, and unsigned
 * decimal with optional fraction, checking each against a regex before converting, then narrows
 * the value to double, int or ushort.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Util.Serialization.Yaml
{
	public class NumericValueConverter
	{
		/// <summary>
		/// No sign or exponent is allowed by the pattern, so "-1" and "1e3" are rejected.
		/// </summary>
		public static Regex DoubleRegex = new(@"^\d+(.\d+)?$");
		public static Regex HexRegex = new(@"^0x(?<value>[0-9a-fA-F]+)$");
		public static Regex BinRegex = new(@"^0b(?<value>[0-1_]+)$");


		public static double ConvertToDouble(string numericPattern)
		{
			if (numericPattern == null) throw new ArgumentNullException(nameof(numericPattern), $"[NullGuard] {nameof (numericPattern)} is null.");
			// Prefix tests are case-sensitive, so "0X1F" falls to the decimal regex and throws
			// ArgumentException.
			var trimmed = numericPattern.Trim();
			if (trimmed.StartsWith("0x"))
				return ConvertHexValue(trimmed);
			if (trimmed.StartsWith("0b"))
				return ConvertBinaryValue(trimmed);
			return ConvertNumericValue(trimmed);
		}

		public static int ConvertToInt32(string numeric)
		{
			if (numeric == null) throw new ArgumentNullException(nameof(numeric), $"[NullGuard] {nameof (numeric)} is null.");
			var trimmed = numeric.Trim();

			long num;
			if (trimmed.StartsWith("0x"))
				num = ConvertHexValue(trimmed);
			else if (trimmed.StartsWith("0b"))
				num = ConvertBinaryValue(trimmed);
			else
				num = (long) ConvertNumericValue(trimmed);

			// The long cast above truncates fractions, so "3.9" yields 3; results outside the int
			// range throw ArgumentException rather than OverflowException.
			if (num > int.MaxValue || num < int.MinValue)
				throw new ArgumentException("Value does not fit in int32.");

			return (int) num;
		}

		public static ushort ConvertToUInt16(string numeric)
		{
			if (numeric == null) throw new ArgumentNullException(nameof(numeric), $"[NullGuard] {nameof (numeric)} is null.");
			var trimmed = numeric.Trim();

			long num;
			if (trimmed.StartsWith("0x"))
				num = ConvertHexValue(trimmed);
			else if (trimmed.StartsWith("0b"))
				num = ConvertBinaryValue(trimmed);
			else
				num = (long) ConvertNumericValue(trimmed);

			// Only 0 to 65535 pass: "0x10000" is 65536 and throws.
			if (num > ushort.MaxValue || num < ushort.MinValue)
				throw new ArgumentException("Value does not fit in ushort.");

			return (ushort) num;
		}

		#region implementation
		private static double ConvertNumericValue(string s)
		{
			var result = DoubleRegex.Match(s);
			if (!result.Success)
				throw new ArgumentException("Invalid numeric string: " + s);

			return Convert.ToDouble(s, CultureInfo.InvariantCulture);
		}

		private static long ConvertHexValue(string s)
		{            
			var result = HexRegex.Match(s);
			if (!result.Success)
				throw new ArgumentException("Invalid hex string: " + s);

			// Only the digits after the prefix are converted, taken from the named group.
			return Convert.ToInt64(result.Groups["value"].Value, 16);
		}

		private static long ConvertBinaryValue(string s)
		{            
			var result = BinRegex.Match(s);
			if (!result.Success)
				throw new ArgumentException("Invalid bin string: " + s);

			// Underscores are only digit separators: "0b1010_0101" becomes 10100101, i.e. 165.
			return Convert.ToInt64(result.Groups["value"].Value.Replace("_", ""), 2);
		}
		#endregion
	}
}
