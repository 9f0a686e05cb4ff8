/*
 * Views a region of a byte buffer as a flat or multi-dimensional array of unmanaged values,
 * reading and writing elements directly in that buffer. Each element's position is the starting
 * bit index rounded down to a byte, plus the element index times the marshaled element size. The
 * multi-index indexer flattens its indexes row-major and delegates to the single-index indexer,
 * which enumeration also uses for each element in flat order.
 */
using System.Collections;
using System.Runtime.InteropServices;
using Util;

#nullable enable

namespace Util;

public class ArrayWrapper<T> : StructWrapper, IEnumerable<T> where T : unmanaged
{
    public int[] Dimensions { get; }

    private readonly int _arrayLength;
    /// <summary>
    /// Marshal.SizeOf of T, used as the byte stride between elements.
    /// </summary>
    private readonly int _sizeTBytes;

    protected override int SizeBytesLocal => _arrayLength * _sizeTBytes;

    public int BitIndex { get; }

    public int BytePointer => BitIndex / 8;

    public T this[int index]
    {
        get
        {
            if (index >= _arrayLength) throw new ArgumentOutOfRangeException(nameof(index));
            var relativeAddress = ByteAddressOf(index);
            return Underlying.Span.Slice(relativeAddress, _sizeTBytes).Get<T>();
        }
        set
        {
            if (index >= _arrayLength) throw new ArgumentOutOfRangeException(nameof(index));
            var relativeAddress = ByteAddressOf(index);
            var typeBytes = StructLayoutHelper.GetBytes(value);
            typeBytes.CopyTo(Underlying.Span.Slice(relativeAddress, _sizeTBytes));
        }
    }

    public T this[params int[] indexes]
    {
        get
        {
            if (indexes.Length != 1 && indexes.Length != Dimensions.Length)
                throw new ArgumentException($"Dims [{String.Join(",", indexes)}] length not same as cache dims [{String.Join(",", Dimensions)}]");

            var base_offset_bytes = 1;

            var idx_flat_address = 0;

            // Walks the dimensions from last to first, so the last index varies fastest;
            // base_offset_bytes counts elements, not bytes. For dimensions [2,3] and indexes
            // [1,2]: 2*1 = 2, then 1*3 = 3, giving flat index 5.
            for (var from_right_i = Dimensions.Length - 1; from_right_i >= 0; from_right_i--)
            {
                if (indexes[from_right_i] >= Dimensions[from_right_i])
                    throw new ArgumentException($"Index {indexes[from_right_i]} > {Dimensions[from_right_i]}");
                idx_flat_address += indexes[from_right_i] * base_offset_bytes;
                base_offset_bytes *= Dimensions[from_right_i];
            }

            return this[idx_flat_address];
        }
    }

    public ArrayWrapper(int bitIndex, Memory<byte> underlying, params int[] dimensions) : base(underlying, bitIndex)
    {
        BitIndex = bitIndex;
        Dimensions = dimensions.ToArray();
        // Total element count is the product of the dimensions; with no dimensions it is 1.
        _arrayLength = Dimensions.Aggregate(1, (a, b) => a * b);
        _sizeTBytes = Marshal.SizeOf<T>();
    }

    public T[] ToTypedArray() => MemoryMarshal.Cast<byte, T>(Segment.Span).ToArray();

    /// <summary>
    /// Any bits of BitIndex below a whole byte are dropped. With BitIndex 20 and a 4-byte T, index
    /// 3 lands at 12 + 2 = 14.
    /// </summary>
    public int ByteAddressOf(int index) => (index * _sizeTBytes) + BytePointer;
    public int BitAddressOf(int index) => ByteAddressOf(index) * 8;

    IEnumerator<T> IEnumerable<T>.GetEnumerator() => Enumerate().GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => Enumerate().GetEnumerator();

    IEnumerable<T> Enumerate()
    {
        for (var i = 0; i < _arrayLength; i++)
        {
            yield return this[i]!;
        }
    }
}
