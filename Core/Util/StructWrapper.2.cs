/*
 * Base for views over part of a shared byte buffer, located by a bit offset and sized by each
 * subclass. Segment is the byte slice starting at that offset rounded down to a byte, and ToArray,
 * Pack and Unpack copy out of it or into it. The constructor rejects a view that would run past
 * the end of the buffer.
 */
#nullable enable

namespace Util;

public abstract class StructWrapper
{
    public Memory<byte> Underlying { get; }
    
    public int BitPtr { get; }
    
    public Memory<byte> Segment => Underlying.Slice(BytePtr, SizeBytesLocal);
    
    /// <summary>
    /// BitPtr 13 gives byte 1, and IsByteAligned is false.
    /// </summary>
    public int BytePtr => BitPtr / 8;
    
    public int Size => SizeBytesLocal;
    
    public bool IsByteAligned => BitPtr % 8 == 0;
    
    protected abstract int SizeBytesLocal { get; }

    protected StructWrapper(Memory<byte> underlying, int bitIdx)
    {
        Underlying = underlying;
        BitPtr = bitIdx;
        if (BytePtr + Size > underlying.Length) throw new ArgumentOutOfRangeException(nameof(bitIdx), $"BytePtr + SizeBytes > underlying.Length: underlying too small or wrong bitPtr.");
    }

    public byte[] ToArray() => Segment.ToArray();
    /// <summary>
    /// The destination must hold at least Size bytes, while Unpack's source may be at most Size
    /// bytes.
    /// </summary>
    public void Pack(Span<byte> span) => Segment.Span.CopyTo(span);
    public void Unpack(ReadOnlySpan<byte> span) => span.CopyTo(Segment.Span);
}
