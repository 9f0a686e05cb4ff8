/*
 * Gives typed access to an unmanaged value held in a byte buffer. The generic class reads and
 * writes T through Segment. The non-generic base lets callers treat a value of any width as a long
 * without knowing T.
 */
using System.Runtime.InteropServices;
using NullGuard;

namespace Util;

/// <inheritdoc />
[NullGuard(ValidationFlags.Arguments | ValidationFlags.NonPublic | ValidationFlags.PublicProperties)]
public abstract class BasicWrapper(Memory<byte> underlying, int bitIdx) : StructWrapper(underlying, bitIdx)
{
    public abstract long GetLong();
    public abstract void SetLong(long value);

    public long ValueLong
    {
        get => GetLong();
        set => SetLong(value);
    }
}

/// <summary>
/// Wraps a basic .NET native type, providing methods for pulling and pushing the value.
/// </summary>
/// <typeparam name="T">The underlying type to wrap</typeparam>
[NullGuard(ValidationFlags.Arguments | ValidationFlags.NonPublic | ValidationFlags.PublicProperties)]
public class BasicWrapper<T>(Memory<byte> underlying, int bitIdx) : BasicWrapper(underlying, bitIdx)
    where T : unmanaged
{
    public T Value
    {
        get => Segment.Get<T>();
        set => Segment.Set(value);
    }
    /// <summary>
    /// Marshal.SizeOf gives the marshalled size of T, not the managed size.
    /// </summary>
    protected override int SizeBytesLocal => Marshal.SizeOf<T>();

    public override string PrettyPrint(int indent = 0, bool hex=false)
    {
        // Hex output goes through ValueLong, so a negative value prints all 16 digits, e.g. -1 as
        // FFFFFFFFFFFFFFFF.
        return new string(' ', indent) + (hex ?  $"{ValueLong:X}" :  Value.ToString() ) ;
    }

    public override long GetLong() => Convert.ToInt64(Segment.Get<T>());

    /// <summary>
    /// Convert.ChangeType is checked: a long outside T's range throws OverflowException instead of
    /// being truncated.
    /// </summary>
    public override void SetLong(long value) =>
        Util.ByteArrayExtensions.Set(Underlying, BytePtr, (T) Convert.ChangeType(value, typeof(T)));
}
