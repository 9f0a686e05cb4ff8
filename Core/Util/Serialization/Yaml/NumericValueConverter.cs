/*
 * Turns trimmed numeric text into a double, int or ushort. It accepts a lowercase 0x hexadecimal
 * prefix, a lowercase 0b binary prefix with underscores, or unsigned decimal digits. The prefix
 * picks one of three private parsers, each of which checks its regex first and throws
 * ArgumentException on a mismatch. The int and ushort methods then range-check the result.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Util.Serialization.Yaml;

public class NumericValueConverter
{
    /// <summary>
    /// Matches digits, optionally followed by one more character and further digits. There is no
    /// sign or exponent, so negative decimal text is rejected.
    /// </summary>
    public static Regex DoubleRegex = new(@"^\d+(.\d+)?$");
    public static Regex HexRegex = new("^0x(?<value>[0-9a-fA-F]+)$");
    public static Regex BinRegex = new("^0b(?<value>[0-1_]+)$");

    public static double ConvertToDouble(string numericPattern)
    {
        if (numericPattern is null) throw new ArgumentNullException(nameof(numericPattern));

        var str = numericPattern.Trim();
        // The prefix check is case-sensitive, so "0X10" falls through to the decimal parser and is
        // rejected.
        if (str.StartsWith("0x"))
            return ConvertHexValue(str);
        return str.StartsWith("0b") ? ConvertBinaryValue(str) : ConvertNumericValue(str);
    }

    public static int ConvertToInt32(string numeric)
    {
        if (numeric is null) throw new ArgumentNullException(nameof(numeric));

        long num;
        var str = numeric.Trim();
        if (str.StartsWith("0x"))
            num = ConvertHexValue(str);
        else if (str.StartsWith("0b"))
            num = ConvertBinaryValue(str);
        else
            num = (long)ConvertNumericValue(str);

        if (num > int.MaxValue || num < int.MinValue)
            throw new ArgumentException("Value does not fit in int32.");

        return (int)num;
    }

    public static ushort ConvertToUInt16(string numeric)
    {
        if (numeric is null) throw new ArgumentNullException(nameof(numeric));

        long num;
        var str = numeric.Trim();
        if (str.StartsWith("0x"))
            num = ConvertHexValue(str);
        else if (str.StartsWith("0b"))
            num = ConvertBinaryValue(str);
        else
            num = (long)ConvertNumericValue(str);

        // Hex and binary values are range-checked here too, e.g. "0x10000" (65536) throws.
        if (num > ushort.MaxValue || num < ushort.MinValue)
            throw new ArgumentException("Value does not fit in ushort.");
        return (ushort)num;
    }

    private static double ConvertNumericValue(string s)
    {
        if (!DoubleRegex.Match(s).Success) throw new ArgumentException("Invalid numeric string: " + s);

        return Convert.ToDouble(s, CultureInfo.InvariantCulture);
    }

    private static long ConvertHexValue(string s)
    {
        var match = HexRegex.Match(s);
        if (!match.Success) throw new ArgumentException("Invalid hex string: " + s);

        // Only the captured digits reach Convert, without the prefix.
        return Convert.ToInt64(match.Groups["value"].Value, 16);
    }

    private static long ConvertBinaryValue(string s)
    {
        var match = BinRegex.Match(s);
        if (!match.Success) throw new ArgumentException("Invalid bin string: " + s);

        // Underscores group digits, e.g. "0b1111_0000" gives 240.
        return Convert.ToInt64(match.Groups["value"].Value.Replace("_", ""), 2);
    }
}
