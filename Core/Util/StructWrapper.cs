using System;
using Google.Protobuf;

namespace Util;

/// <summary>
/// Wrapping class which encapsulates the binary structure of a C struct and gives access to the
/// underlying data in the struct.
/// </summary>
public abstract class StructWrapper
{
    /// <summary>
    /// Size of the underlying struct in bytes.
    /// </summary>
    protected abstract int SizeBytesLocal { get; }

    /// <summary>
    /// The actual memory backing this struct.
    /// </summary>
    public Memory<byte> Underlying { get; }

    /// <summary>
    /// Bit pointer to the start of the struct in <see cref="Underlying"/>.
    /// </summary>
    public int BitPtr { get; }

    /// <summary>
    /// Memory span representing the entire interval of memory owned by this struct.
    /// </summary>
    public Memory<byte> Segment           => Underlying.Slice(BytePtr, SizeBytesLocal);

    /// <summary>
    /// Bits below a whole byte are dropped: a BitPtr of 13 gives a BytePtr of 1.
    /// </summary>
    public int BytePtr => BitPtr / 8;

    public int Size => SizeBytesLocal;

    public bool IsByteAligned => (BitPtr % 8) == 0;

    /// <summary>
    /// SizeBytesLocal is read during this constructor, so derived overrides must not depend on
    /// state set in their own constructors.
    /// </summary>
    protected StructWrapper(Memory<byte> underlying, int bitIdx)
    {
        Underlying = underlying;
        BitPtr = bitIdx;

        // Only the byte range is checked. For example, a 16-byte struct at BitPtr 64 needs an
        // underlying length of at least 24.
        if (BytePtr + Size > underlying.Length)
            throw new ArgumentOutOfRangeException(nameof(bitIdx),
                                                  "BytePtr + SizeBytes > underlying.Length: underlying too small or wrong bitPtr.");
    }

    public byte[] ToArray() => Segment.ToArray()!;
    public ByteString ToByteString() => ByteString.CopyFrom(ToArray())!;

    /// <summary>
    /// Pack needs a target of at least Size bytes, and Unpack needs a source no longer than Size.
    /// </summary>
    public void Pack(Span<byte> span) => Segment.Span.CopyTo(span);
    public void Unpack(ReadOnlySpan<byte> span) => span.CopyTo(Segment.Span);

    public override string ToString() => PrettyPrint()!;
    public string PrettyPrintHex() => PrettyPrint(0, true)!;

    public virtual string? PrettyPrint(int indent = 0, bool hex = false)
        => $"# TODO: Implement pretty print for {GetType().Name}";
}
