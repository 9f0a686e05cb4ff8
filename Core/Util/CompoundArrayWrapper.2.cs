/*
 * Presents a run of equally sized child wrappers, packed back to back at bit granularity inside
 * one shared buffer, as a flat or multi-dimensional array. Each element is built by reflection
 * from the shared memory and its own bit offset, stored in a per-index cache, and returned as the
 * same instance on later reads. The constructor fills that cache for every element up front. The
 * multi-index indexer flattens row-major and delegates to the single-index one.
 */
using System.Collections;
using Util.Exceptions;

#nullable enable

namespace Util;

/// <summary>
/// A wrapper that wraps an array of wrappers.
/// </summary>
/// <typeparam name="T">The StructWrapper type of the elements.</typeparam>
public class CompoundArrayWrapper<T> : StructWrapper, IEnumerable<T> where T : StructWrapper
{
    public int[] Dimensions { get; }
    private readonly int _arraySize;
    private readonly int _sizeTBits;
    /// <summary>
    /// One slot per element, filled on first access; later reads return the cached wrapper.
    /// </summary>
    private readonly T[] _cache;

    /// <summary>
    /// All elements' bits together, rounded up to whole bytes.
    /// </summary>
    protected override int SizeBytesLocal => (_sizeTBits * _arraySize + 7) / 8;

    /// <summary>
    /// For five 12-bit elements, 60 bits round up to (60 + 7) / 8 = 8 bytes.
    /// </summary>
    public int SizeBytes => SizeBytesLocal;

    public T this[int index]
    {
        get
        {
            if (index >= _arraySize) throw new ArgumentOutOfRangeException(nameof(index));
            if (_cache[index] is not null) return _cache[index];
            // T must have a public constructor taking the shared Memory<byte> and an int bit
            // offset; element i starts at i * _sizeTBits + BitPtr.
            if (Activator.CreateInstance(typeof(T), new object[] { Underlying, index * _sizeTBits + BitPtr }) is not T newInst)
            {
                throw new UnexpectedNullException();
            }

            return _cache[index] = newInst;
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


    public CompoundArrayWrapper(int bitIdx, int sizeTBits, Memory<byte> underlying, params int[] dimensions) : base(underlying, bitIdx)
    {
        Dimensions = dimensions.ToArray();
        _arraySize = Dimensions.Aggregate(1, (a, b) => a * b);
        _sizeTBits = sizeTBits;
        _cache = new T[_arraySize];
        // Builds every element now, so a T whose constructor rejects its offset fails here rather
        // than on first read.
        InitAll();
    }

    public void InitAll()
    {
        for (var i = 0; i < _arraySize; i++)
        {
            _ = this[i];
        }
    }

    /// <summary>
    /// For 12-bit elements with BitPtr 4, index 2 starts at bit 28, which is byte 3 and not
    /// byte-aligned.
    /// </summary>
    public int BitAddressOf(int index) => index * _sizeTBits + BitPtr;

    IEnumerator<T> IEnumerable<T>.GetEnumerator() => Enumerate().GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => Enumerate().GetEnumerator();

    IEnumerable<T> Enumerate()
    {
        for (var i = 0; i < _arraySize; i++) yield return this[i];
    }
}
