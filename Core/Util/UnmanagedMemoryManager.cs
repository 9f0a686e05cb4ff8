using System.Buffers;
using System.Runtime.InteropServices;

namespace Util;

///
/// A MemoryManager<T> over native memory, unmanaged by .NET GC
/// So user must manually call <code>Dispose();</code> after use
/// 
public sealed class UnmanagedMemoryManager<T> : MemoryManager<T>
    where T : unmanaged
{
    /// <summary>
    /// Raw address with no ownership; the memory's lifetime belongs to the caller.
    /// </summary>
    private readonly unsafe T* _pointer;
    private readonly int _length;

    /// コンストラクタ
    public unsafe UnmanagedMemoryManager(Span<T> span)
    {
        // The pointer outlives the fixed block, so the span must refer to memory that never moves
        // for as long as this manager is used.
        fixed (T* ptr = &MemoryMarshal.GetReference(span))
        {
            _pointer = ptr;
            _length = span.Length;
        }
    }

    /// コンストラクタ
    /// <param name="pointer">native memory に確保した T 型変数のポインタ															</param>
    /// <param name="length">	λポインタの型のサイズ。典型的には固定長配列を確保した際のサイズ		</param>
    public unsafe UnmanagedMemoryManager(T* pointer, int length)
    {
        // length counts elements of T, not bytes.
        if (length < 0) throw new ArgumentOutOfRangeException(nameof(length));
        _pointer = pointer;
        _length = length;
    }
    /// コンストラクタ
    /// <param name="pointer">native memory に確保した T 型変数のポインタ															</param>
    /// <param name="length">	λポインタの型のサイズ。典型的には固定長配列を確保した際のサイズ		</param>
    public unsafe UnmanagedMemoryManager(IntPtr pointer, int length)
    {
        if (length < 0) throw new ArgumentOutOfRangeException(nameof(length));
        _pointer = (T*)pointer;
        _length = length;
    }

    /// 確保したポインタをSpanに変換する
    public override unsafe Span<T> GetSpan() => new Span<T>(_pointer, _length);

    /// <summary>
    /// The memory never moves, so pinning only returns the address; with length 0 every index
    /// throws.
    /// </summary>
    public override unsafe MemoryHandle Pin(int elementIndex = 0)
    {
        if (elementIndex < 0 || elementIndex >= _length)
            throw new ArgumentOutOfRangeException(nameof(elementIndex));
        return new MemoryHandle(_pointer + elementIndex);
    }

    public override void Unpin() { }
    /// <summary>
    /// Nothing is released here; the caller frees the native memory.
    /// </summary>
    protected override void Dispose(bool disposing) { /* Allocatorは T を保持しているだけ */ }
}
