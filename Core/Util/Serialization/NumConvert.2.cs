/*
 * Turns number text into an int: 0b binary (underscores allowed), 0x hex, exponent notation or
 * plain decimal, each read as a long and then range-checked.
 */
using System;
using System.Globalization;

namespace Util.Serialization
{
	public static class NumConvert
	{
		/// <summary>
		///     Attempts to parse a number string.
		/// </summary>
		public static bool TryParse(string valueString, out int result)
		{
			// Text that is no number, or one outside the int range, gives false.
			if (valueString == null) throw new ArgumentNullException(nameof(valueString), $"[NullGuard] {nameof (valueString)} is null.");
			try
			{
				result = Parse(valueString);
				return true;
			}
			catch (Exception e) when (e is FormatException or OverflowException)
			{
				result = 0;
				return false;
			}
		}

		/// <summary>
		///     Parses a number string.
		/// </summary>
		public static int Parse(string valueString)
		{
			if (valueString == null) throw new ArgumentNullException(nameof(valueString), $"[NullGuard] {nameof (valueString)} is null.");
			var valueStringLower = valueString.ToLowerInvariant();

			long num;
			// Hex is tested before the 'e' check below, so "0x1e" reads as 30 rather than as an
			// exponent.
			if (valueStringLower.StartsWith("0b", StringComparison.InvariantCultureIgnoreCase))
			{
				var startsWithBinStr = valueStringLower;
				num = Convert.ToInt64(startsWithBinStr.Substring(2, startsWithBinStr.Length - 2).Replace("_", null), 2);
			}
			else if (valueStringLower.StartsWith("0x", StringComparison.InvariantCultureIgnoreCase))
			{
				// Convert.ToInt64 with base 16 accepts the 0x prefix itself, so the string is
				// passed whole.
				num = Convert.ToInt64(valueStringLower, 16);
			}
			else
			{
				// Exponent text goes through decimal and the cast truncates: "1.5e2" gives 150,
				// "2.5e-1" gives 0.
				num = valueStringLower.Contains('e')
					? (long) decimal.Parse(valueStringLower, NumberStyles.Float, CultureInfo.InvariantCulture)
					: Convert.ToInt64(valueStringLower);
			}
                
			if (num > int.MaxValue || num < int.MinValue)
				throw new OverflowException();
			return (int) num;
		}
	}
}
