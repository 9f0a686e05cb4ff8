using System.Collections;
using System.Text;
using Util.Exceptions;

namespace Util;

/// <summary>
/// An indexable collection of <see cref="StructWrapper"/>-derived objects.  Provides an [indexer] 
/// syntax similar to arrays.
/// </summary>
/// <typeparam name="T"><see cref="StructWrapper"/>-derived element being wrapped</typeparam>
public class CompoundArrayWrapper<T> : StructWrapper, IEnumerable<T> where T : StructWrapper
{
    /// <summary>
    /// Flat element count, the product of all dimensions; empty dimensions give 1, any zero
    /// dimension gives 0.
    /// </summary>
    private readonly int _arraySize;
    /// <summary>
    /// Stride in bits; element i starts at bit i * _sizeTBits + BitPtr.
    /// </summary>
    private readonly int _sizeTBits;
    private readonly int[] _dimensions;

    /// <summary>
    /// Gets the size of each dimension of the collection.
    /// </summary>
    public int[] Dimensions => _dimensions ?? throw new InvalidOperationException();

    /// <summary>
    /// Returns the size of this object in bytes
    /// </summary>
    protected override int SizeBytesLocal => (_sizeTBits * _arraySize + 7) / 8;

    /// <summary>
    /// Pre-instantiated elements
    /// </summary>
    private readonly T[] _cache;

    /// <summary>
    /// Returns the size of this object in bytes
    /// </summary>
    public int SizeBytes => SizeBytesLocal;

    /// <summary>
    /// Returns the <see cref="StructWrapper"/>-derived object that is contained in this
    /// container.
    /// </summary>
    /// <param name="index">The index of the object to return</param>
    /// <returns></returns>
    /// <exception cref="ArgumentOutOfRangeException"></exception>
    public T this[int index] =>
        index >= _arraySize ? throw new ArgumentOutOfRangeException(nameof(index)) : _cache[index] ??=
            Activator.CreateInstance(typeof(T),
                Underlying,
                index * _sizeTBits + BitPtr) is not T result
                ? throw new UnexpectedNullException()
                : result;

    /// <summary>
    /// Returns the <see cref="StructWrapper"/>-derived object that is contained in this collection.
    /// </summary>
    /// <param name="indexes"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentNullException"></exception>
    /// <exception cref="ArgumentException"></exception>
    // ReSharper disable once MemberCanBePrivate.Global
    public T this[params int[] indexes]
    {
        get
        {
            if (indexes is null)
                throw new ArgumentNullException(nameof(indexes));
            if (indexes.Length != 1 && indexes.Length != Dimensions.Length)
                throw new ArgumentException(
                    $"Dims [{string.Join(",", indexes)}] length not same as cache dims [{string.Join(",", Dimensions)}]");

            var cumulative = 1;
            var calculated = 0;
            // Row-major: the last index varies fastest. Dims [2,3] and indexes [1,2] give 2*1 +
            // 1*3 = 5.
            for (var i = Dimensions.Length - 1; i >= 0; i--)
            {
                if (indexes[i] >= Dimensions[i])
                    throw new ArgumentException($"Index {indexes[i]} > {Dimensions[i]}");

                calculated += indexes[i] * cumulative;
                cumulative *= Dimensions[i];
            }

            // The flat index goes through the single-index indexer, which returns the cached
            // instance.
            return this[calculated];
        }
    }

    /// <summary>
    /// bitIdx is the bit address of element 0 in underlying. T needs a public constructor taking
    /// (Memory&lt;byte&gt;, int), or Activator throws MissingMethodException.
    /// </summary>
    public CompoundArrayWrapper(int bitIdx, int sizeTBits, Memory<byte> underlying, params int[] dimensions) : base(underlying, bitIdx)
    {
        if (dimensions is null)
            throw new ArgumentNullException(nameof(dimensions));

        // Copied so later changes to the caller's array do not alter the layout.
        _dimensions = dimensions.ToArray();

        //
        // Calculate how *many* so we can create the correct size of cache.
        //
        _arraySize = Dimensions.Aggregate(1, (a, b) => a * b);

        // _sizeTBits and _cache must be set before InitAll, because the indexer reads both.
        _sizeTBits = sizeTBits;

        _cache = new T[_arraySize];

        // Every element is created up front, so each index always yields the same instance.
        InitAll();
    }

    public void InitAll()
    {
        for (var i = 0; i < _arraySize; i++)
        {
            //
            // The side effect of this is to load it into the cache.
            //
            _ = this[i];
        }
    }
    
    /// <summary>
    /// Same formula the indexer uses to place element index.
    /// </summary>
    public int BitAddressOf(int index)
    {
        return index * _sizeTBits + BitPtr;
    }
    /// <summary>
    /// Yields elements in flat row-major order.
    /// </summary>
    private IEnumerable<T> Enumerate()
    {
        for (var i = 0; i < _arraySize; i++)
            yield return this[i];
    }

    IEnumerator<T> IEnumerable<T>.GetEnumerator()
    {
        return Enumerate().GetEnumerator() 
               ?? throw new InvalidOperationException("Unexpected null result");
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return Enumerate().GetEnumerator() 
               ?? throw new InvalidOperationException("Unexpected null result");
    }


    /// <summary>
    /// Starts with a blank line so the list sits below its label; each prefix is padded to 40
    /// characters. If T is not IFormattable, the X format is ignored and ToString() is used.
    /// </summary>
    public override string PrettyPrint(int indent = 0, bool hex=false)
    {
        var spc = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine();
        var count = 0;
        foreach (var element in Enumerate())
        {
            sb.AppendLine((spc + "- ").PadRight(40) + (hex ? $"{element:X}" : $"{element}"));
            count++;
        }

        return sb.ToString() ?? throw new InvalidOperationException("Unexpected null result");
    }
}
