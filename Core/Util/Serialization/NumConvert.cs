/*
 * Parses integer text given in binary (0b, underscores allowed), hexadecimal (0x), scientific
 * notation or plain decimal, and rejects any result outside the int range.
 */
using System;
using System.Globalization;

namespace Util.Serialization;

public static class NumConvert
{
    /// <summary>
    /// Only format and overflow errors become false. Other exceptions, including the one for null
    /// input, still propagate.
    /// </summary>
    public static bool TryParse(string valueString, out int result)
    {
        if (valueString is null) throw new ArgumentNullException(nameof(valueString));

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

    public static int Parse(string valueString)
    {
        if (valueString is null) throw new ArgumentNullException(nameof(valueString));

        // Lowercasing lets "0B", "0X" and "E" reach the same branches as their lowercase forms.
        string value = valueString.ToLowerInvariant();

        long num;
        if (value.StartsWith("0b", StringComparison.InvariantCultureIgnoreCase))
            num = Convert.ToInt64(value[2..^0].Replace("_", null), 2);
        else if (value.StartsWith("0x", StringComparison.InvariantCultureIgnoreCase))
            num = Convert.ToInt64(value, 16);
        else
            num = value.Contains('e')
                ? (long)decimal.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture)
                : Convert.ToInt64(value);

        // Parsing goes through long, so values between the int and long limits fail here with
        // OverflowException instead of wrapping.
        if (num > int.MaxValue || num < int.MinValue) throw new OverflowException();

        return (int)num;
    }
}
