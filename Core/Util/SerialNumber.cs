using System.Diagnostics;
using System;

namespace Util;

[DebuggerDisplay("{Value}")]
/// <summary>
/// Store Serial number ( eg. "1234574").
/// </summary>
public readonly struct SerialNumber : IEquatable<SerialNumber>
{
    // Serial numbers are a decimal number composed of a 32 bit unsigned
    // number and a single left over decimal digit
    //
    // The decimal digit is an error detection digit that is meant to allow someone
    // to detect if the serial number has transcription errors when the person reads
    // the serial number to another person, note that this is not meant to be a
    // cryptographic step, just a simple error detection codes, also note that
    // transpositions are not tested for.

    public static readonly SerialNumber Zero = default;
    public static readonly SerialNumber MaxNumber = new(uint.MaxValue);
    public uint Actual { get; }
    /// <summary>
    /// Gets the number and the error digit.
    /// </summary>
    public long Value => IsZero ? 0 : Actual == uint.MaxValue ? uint.MaxValue : WithCtrlDigit(Actual);
    public bool IsZero => Actual == 0;

    /// <summary>
    /// The 4 bytes of <see cref="Actual"/>, as the radio packets carry the number.
    /// </summary>
    public byte[] GetBytes() => Actual.GetBytes();

    public SerialNumber(long value)
    {
        ThrowIfInvalid(value);
        Actual = value == uint.MaxValue ? uint.MaxValue : ToActual(value);
    }

    public static SerialNumber FromActual(uint actual)
    {
        if (actual == 0)
            return default;

        if (actual == uint.MaxValue)
            return MaxNumber;

        // The check digit is (actual × 4209466407 + 1) mod 10. The product fits in ulong for any
        // uint. Example: actual 1 gives 4209466408, so the digit is 8 and the value is 18.
        uint ctrl = (uint)(actual * 4209466407UL + 1UL) % 10;
        return new SerialNumber((actual * 10L) + ctrl);
    }

    public static long WithCtrlDigit(uint actual)
        => (actual * 10L) + (uint)(actual * 4209466407UL + 1UL) % 10;

    public static bool IsValid(long serialNumber)
    {
        if (serialNumber == 0)
            return true;

        if (serialNumber == uint.MaxValue)
            return true;

        // This rejects values whose number part would not fit before the uint cast below. The 0
        // and uint.MaxValue cases return earlier.
        if (serialNumber / 10 >= uint.MaxValue - 1)
        {
            return false;
        }

        uint actual = (uint)(serialNumber / 10);
        uint ctrl = (uint)(actual * 4209466407UL + 1UL) % 10;

        // A value is valid only when its last digit equals the check digit of the rest, e.g. 18
        // passes and 17 fails. Negative input wraps in the cast, so the rebuilt value is
        // non-negative and never matches.
        var result = (long)(actual * 10UL + ctrl);
        return result == serialNumber;
    }

    static private uint ToActual(long serialNumber)
    {
        ThrowIfInvalid(serialNumber);
        return (uint)(serialNumber / 10);
    }

    static private bool IsNumberSimplifier(long value)
    {
        if (value == 0)
            return false;

        var actual = ToActual( value );
        // The actual number alternates in blocks of 10000. For example, 0–9999 give true,
        // 10000–19999 give false and 20000–29999 give true. Invalid values throw before this test.
        return actual % 20000 < 10000;
    }

    static private bool IsNumberIdCard(long value)
        => !IsNumberSimplifier( value );

    static private void ThrowIfInvalid(long serialNumber)
    {
        if (!IsValid(serialNumber))
        {
            throw new InvalidSerialNumberException(serialNumber);
        }
    }

    /// <summary>
    /// The conversion validates, so `SerialNumber s = 17;` throws InvalidSerialNumberException.
    /// </summary>
    static public implicit operator SerialNumber(long number) => ToSerialNumber(number);

    static public SerialNumber ToSerialNumber(long number) => new(number);

    static public SerialNumber FromValue(long value) => new(value);

    /// <inheritdoc/>
    public override bool Equals(object? obj)
        => obj is SerialNumber serialNumber && Equals(serialNumber);

    /// <inheritdoc/>
    public override int GetHashCode()
        => Value.GetHashCode();

    /// <inheritdoc cref="IEquatable{SerialNumber}"/>
    public bool Equals(SerialNumber other)
        => Value == other.Value;

    /// <inheritdoc/>
    public override string ToString()
        => Value.ToString() ?? throw new System.InvalidOperationException("[NullGuard] Return value of method 'System.String Util.SerialNumber::ToString()' is null.");

    /// <inheritdoc/>
    static public bool operator ==( SerialNumber first, SerialNumber second ) => first.Equals( second );

    /// <inheritdoc/>
    static public bool operator !=( SerialNumber first, SerialNumber second ) => !first.Equals( second );

}

public class InvalidSerialNumberException : Exception
{
    public InvalidSerialNumberException(long serialNumber)
        : base( $"Serial number {serialNumber} is not valid.")
    {
    }
}
