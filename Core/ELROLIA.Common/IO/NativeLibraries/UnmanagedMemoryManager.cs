using System;
using System.Buffers;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ELROLIA.Common.IO.NativeLibraries;

///<summary>
/// Memory manager for an unmanaged pointer.
///</summary>
/// <param name="pointer">Pointer to the buffer.</param>
/// <param name="length">Length of the buffer.</param>
public sealed unsafe class UnmanagedMemoryManager<T>(T* pointer, int length) : MemoryManager<T>
    where T : unmanaged
{
    private readonly T* _pointer = pointer;
    /// <summary>
    /// A negative length throws here, during construction, so GetSpan never builds a span with a
    /// negative length.
    /// </summary>
    private readonly int _length = length >= 0
        ? length
        : throw new ArgumentOutOfRangeException(nameof(length));

    /// <summary>
    /// Only valid for a span over memory that cannot move, such as native or stack memory; a span
    /// over a managed array is not pinned by this.
    /// </summary>
    public UnmanagedMemoryManager(Span<T> span) : this(
        (T*)Unsafe.AsPointer(ref MemoryMarshal.GetReference(span)), span.Length)
    {
    }

    public UnmanagedMemoryManager(nint pointer, int length) : this((T*)pointer, length)
    {
    }

    public override Span<T> GetSpan() => new(_pointer, _length);

    public override MemoryHandle Pin(int elementIndex = 0)
    {
        ArgumentOutOfRangeException.ThrowIfNegative(elementIndex);
        // Index must be in [0, length); with a length of 0 every index throws.
        ArgumentOutOfRangeException.ThrowIfGreaterThanOrEqual(elementIndex, _length);

        // The memory's already pinned, so we can safely return it.
        return new MemoryHandle(_pointer + elementIndex);
    }

    public override void Unpin()
    {
        // The memory's already pinned, so we can safely ignore this.
    }

    /// <summary>
    /// Disposing never frees the pointer; the memory belongs to whoever supplied it.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // The memory is unmanaged, so we can safely ignore this.
        // (thus, we should never allocate unmanaged memory here 
        // and expect it to be deleted when this object is disposed.)
    }
}
