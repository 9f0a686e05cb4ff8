using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Google.Protobuf;
using ELROLIA.Common.Framework;
using static ELROLIA.Common.Framework.Guard;
using ELROLIA.Common.Protos;
using ELROLIA.Common.Util;
using Util.Exceptions;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg;

/// <summary>
///     A struct wrapper wraps a block of memory with a specific densely packed data layout. for reading and writing
///     values to the underlying memory block. Works well with MemoryMappedFiles and injecting structs into Ethernet
///     packets etc.
///     <br />
///     Basically the same as using fixed byte arrays in structs, but without needing to use unsafe mode very often, and
///     with added benefits from the memory abstraction.
/// </summary>
public abstract class StructWrapper
{
    public Memory<byte> Underlying { get; }
    public int BitPtr { get; }

    /// <summary>
    ///     What is the underlying memory block associated with this structure.
    /// </summary>
    /// <returns></returns>
    public Memory<byte> Segment => Underlying.Slice(BytePtr, SizeBytesLocal);

    /// <summary>
    ///     The byte index, i.e. BitPtr / 8. Not valid for non-byte-aligned structures.
    /// </summary>
    public int BytePtr => BitPtr / 8;

    /// <summary>
    ///     The size of the underlying memory block, rounded up to nearest byte if less then a byte.
    /// </summary>
    public int Size => SizeBytesLocal;

    /// <summary>
    ///     Get the size in bytes of the underlying memory block.
    /// </summary>
    protected abstract int SizeBytesLocal { get; }

    /// <summary>
    ///     True if the structure is perfectly bit aligned at the base memory address, i.e. no trailing bit.
    /// </summary>
    public bool IsByteAligned => BitPtr % 8 == 0;

    /// <summary>
    /// Only the byte part of bitIdx is checked against the buffer; with bitIdx 20 and Size 4 the
    /// check is 2 + 4 &lt;= underlying.Length, so any leftover bits are ignored.
    /// </summary>
    protected StructWrapper(Memory<byte> underlying, int bitIdx)
    {
        Underlying = underlying;
        BitPtr = bitIdx;

        // Size reads the abstract SizeBytesLocal while the base constructor is still running, so
        // derived classes must compute it from state that is already set at this point, or from
        // the type alone.
        if (BytePtr + Size > underlying.Length)
        {
            throw new ArgumentOutOfRangeException(
                nameof(bitIdx),
                "BytePtr + SizeBytes > underlying.Length: underlying too small or wrong bitPtr."
            );
        }
    }

    /// <summary>
    ///     Returns a copy of the underlying struct as usual .NET byte array.
    /// </summary>
    /// <returns></returns>
    public byte[] ToArray()
    {
        // Makes a new array each call, so later writes to the struct do not show up in the result.
        return Segment.ToArray();
    }

    public ByteString ToByteString()
    {
        return ByteString.CopyFrom(ToArray());
    }

    /// <summary>
    ///     Write the whole struct into given span.
    /// </summary>
    /// <param name="span"></param>
    /// <exception cref="ArgumentException"></exception>
    public void Pack(Span<byte> span)
    {
        // Copies exactly Size bytes; the target span must be at least that long or CopyTo throws.
        Segment.Span.CopyTo(span);
    }

    /// <summary>
    ///     Copy data from the span object into the underlying memory object context.
    /// </summary>
    /// <param name="span"></param>
    public void Unpack(ReadOnlySpan<byte> span)
    {
        // The source must not be longer than Size; a shorter span fills only the leading bytes and
        // leaves the rest as they were.
        span.CopyTo(Segment.Span);
    }

    public override string ToString()
    {
        return PrettyPrint();
    }

    public string PrettyPrintHex()
    {
        return PrettyPrint(0, true);
    }

    public virtual string PrettyPrint(int indent = 0, bool hex = false)
    {
        return $"# PrettyPrint for {GetType().Name} not implemented.";
    }
}

/// <summary>
///     An array wrapper of any type T. Uses a data type context from the .Common project to determine its size.
///     Supports indexing block with single linear index.
/// </summary>
/// <typeparam name="T">Any valid C basic struct type.</typeparam>
public class ArrayWrapper<T> : ArrayWrapperPreGeneric, IEnumerable<T>
    where T : unmanaged
{
    private readonly int _arrayLength;
    private readonly int _sizeTBytes;

    public int BitIndex { get; }
    public int BytePointer => BitIndex / 8;

    /// <summary>
    /// Size in bytes is the element count times the element size, for example dimensions [5, 8] of
    /// uint gives 40 * 4 = 160 bytes.
    /// </summary>
    protected override int SizeBytesLocal => _arrayLength * _sizeTBytes;

    public override int ArrayLength => _arrayLength;

    public override void SetValue(object value, int index)
    {
        // Convert.ChangeType lets callers pass any convertible boxed value, such as a long for a
        // byte array; a value out of range for T throws OverflowException.
        T tvalue = (T)Convert.ChangeType(value, typeof(T));
        this[index] = tvalue;
    }

    public int[] Dimensions { get; }

    /// <summary>
    ///     Index the array directly using the underlying memory block, which the indexed values in the array overlay.
    /// </summary>
    /// <param name="index"></param>
    /// <exception cref="ArgumentOutOfRangeException"></exception>
    public T this[int index]
    {
        get
        {
            // Only the upper bound is checked here; a negative index is left to the slice below to
            // reject.
            if (index >= _arrayLength)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }

            // Element addresses are computed from the byte pointer, so a bit offset that is not a
            // multiple of 8 is rounded down.
            int rangeInner = ByteAddressOf(index);
            return Underlying.Span.Slice(rangeInner, _sizeTBytes).Get<T>();
        }
        set
        {
            if (index >= _arrayLength)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }

            int rangeInner = ByteAddressOf(index);
            global::Util.StructLayoutHelper.GetBytes(value).CopyTo(Underlying.Span.Slice(rangeInner, _sizeTBytes));
        }
    }

    /// <summary>
    ///     Index the array through multiple dimensions. Length of <see cref="indexes" /> must match <see cref="Dimensions" />
    /// </summary>
    /// <param name="indexes"></param>
    /// <exception cref="ArgumentException"></exception>
    /// <exception cref="Exception"></exception>
    public T this[params int[] indexes]
    {
        get
        {
            if (indexes.Length != 1 && indexes.Length != Dimensions.Length)
            {
                throw new ArgumentException(
                    $"Dims [{string.Join(",", indexes)}] length not same as cache dims [{string.Join(",", Dimensions)}]"
                );
            }

            // The loop builds a row-major index from the last dimension towards the first,
            // including dimension 0; a single index is
            // also accepted by the length check above.
            int multi = 1;
            int finalIndex = 0;

            // Walk from the innermost dimension out to the first.
            for (int i = Dimensions.Length - 1; i >= 0; i--)
            {
                if (indexes[i] >= Dimensions[i])
                {
                    throw new ArgumentException($"Index {indexes[i]} > {Dimensions[i]}");
                }

                finalIndex += indexes[i] * multi;
                multi *= Dimensions[i];
            }

            return this[finalIndex];
        }
        set
        {
            if (indexes.Length != 1 && indexes.Length != Dimensions.Length)
            {
                throw new ArgumentException(
                    $"Dims [{string.Join(",", indexes)}] length not same as cache dims [{string.Join(",", Dimensions)}]"
                );
            }

            int multi = 1;
            int finalIndex = 0;

            // Walk from the innermost dimension out to the first.
            for (int i = Dimensions.Length - 1; i >= 0; i--)
            {
                if (indexes[i] >= Dimensions[i])
                {
                    throw new ArgumentException($"Index {indexes[i]} > {Dimensions[i]}");
                }

                finalIndex += indexes[i] * multi;
                multi *= Dimensions[i];
            }

            this[finalIndex] = value;
        }
    }

    public ArrayWrapper(int bitIndex, Memory<byte> underlying, params int[] dimensions)
        : base(underlying, bitIndex)
    {
        BitIndex = bitIndex;
        Dimensions = dimensions.ToArray();
        // An empty dimensions list gives a length of 1, because the aggregate starts from 1.
        _arrayLength = Dimensions.Aggregate(1, (a, b) => a * b);
        // Marshal.SizeOf does not accept an enum type, so the size is taken from its underlying
        // integer type instead.
        _sizeTBytes = typeof(T).IsEnum
            ? Marshal.SizeOf(Enum.GetUnderlyingType(typeof(T)))
            : Marshal.SizeOf<T>();
    }

    public T[] ToTypedArray()
    {
        // Reinterprets the bytes as T using the platform byte order, in the same way as the
        // indexer.
        return MemoryMarshal.Cast<byte, T>(Segment.Span).ToArray();
    }

    public int ByteAddressOf(int index)
    {
        return index * _sizeTBytes + BytePointer;
    }

    public int BitAddressOf(int index)
    {
        return ByteAddressOf(index) * 8;
    }

    /// <summary>
    ///     Enumerates through all the items in the array. Do not modify, use inefficient.
    /// </summary>
    /// <returns></returns>
    IEnumerator<T> IEnumerable<T>.GetEnumerator()
    {
        return Enumerate().GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return Enumerate().GetEnumerator();
    }

    private IEnumerable<T> Enumerate()
    {
        for (int i = 0; i < _arrayLength; i++)
        {
            yield return this[i];
        }
    }

    public void LoadStringAsUTF8(string str)
    {
        if (this is not ArrayWrapper<byte>)
        {
            throw new InvalidOperationException("Can only load from string in a ArrayWrapper<byte>.");
        }

        // Checking the character count first rejects an oversized string early; the UTF-8 byte
        // count is checked again below because multibyte characters can need more bytes than
        // characters.
        if (str.Length > Segment.Length)
        {
            throw new ArgumentException("Too long string to fit in array.");
        }

        byte[] asUtf8 = Encoding.UTF8.GetBytes(str);

        if (asUtf8.Length > Segment.Length)
        {
            throw new ArgumentException("Too long string to fit in array.");
        }

        asUtf8.CopyTo(Segment);

        // Fills the rest with zeros so that ReadStringAsUtf8 stops at the end of the new text
        // rather than reading leftover bytes.
        for (int i = asUtf8.Length; i < Segment.Length; i++)
        {
            Segment.Span[i] = 0;
        }
    }

    public string ReadStringAsUtf8()
    {
        // Reads up to the first zero byte; if the array holds no zero, the whole array is decoded.
        byte[] bytes = Segment.ToArray().TakeWhile(b => b != 0).ToArray();
        return Encoding.UTF8.GetString(bytes);
    }


    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string indentStr = new(' ', indent);
        StringBuilder str = new();
        int i = 0;
        foreach (T item in Enumerate())
        {
            str.AppendLine($"{indentStr}- ".PadRight(40) + $"{item}");
            i++;
        }

        return str.ToString().Trim('\n');
    }
}

/// <summary>
///     Used to store the dimension of a heterogenous array of objects that have a <see cref="StructWrapper" />-derived class
///     as their base class. This class is then inherited into a <see cref="CompoundArrayWrapper{TStructWrapper}" />.
/// </summary>
public abstract class ArrayWrapperPreGeneric : StructWrapper
{
    public abstract int ArrayLength { get; }

    public abstract void SetValue(object value, int index);

    protected ArrayWrapperPreGeneric(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx) { }
}

/// <summary>
///     Used to index an array of structs of any StructWrapper IStructWrapper type T. Construct such objects lazily upon
///     index.
/// </summary>
/// <typeparam name="T">Any valid IStructWrapper type.</typeparam>
public class CompoundArrayWrapper<T> : StructWrapper, IEnumerable<T>
    where T : StructWrapper
{
    private readonly int _arraySize;
    /// <summary>
    /// One cached wrapper per element, so repeated indexing returns the same instance.
    /// </summary>
    private readonly T[] _cache;
    private readonly int _sizeTBits;

    public int[] Dimensions { get; }
    public int Length => Dimensions.Aggregate(1, (i, i1) => i * i1);
    /// <summary>
    /// The element size is divided by 8 with integer division, so an element that is not a whole
    /// number of bytes loses its remainder from the total size.
    /// </summary>
    protected override int SizeBytesLocal => _sizeTBits / 8 * _arraySize;

    public int SizeBytes => SizeBytesLocal;

    /// <summary>
    ///     Construct and return an indexed item. This constructs the object lazily if was not yet constructed, otherwise it
    ///     returns the cached one.
    ///     The object may later be cached in the array so care must be taken when modifying cached instances.
    /// </summary>
    /// <param name="index"></param>
    /// <exception cref="ArgumentOutOfRangeException"></exception>
    /// <exception cref="UnexpectedNullException"></exception>
    public T this[int index]
    {
        get
        {
            ArgumentOutOfRangeException.ThrowIfGreaterThanOrEqual(index, _arraySize);

            if (_cache[index] is not null)
            {
                return _cache[index];
            }

            // Construct
            if (
                Activator.CreateInstance(typeof(T), Underlying, index * _sizeTBits + BitPtr)
                is not T t
            )
            {
                throw new UnexpectedNullException();
            }

            return _cache[index] = t;
        }
    }


    /// <summary>
    ///     Index the array through multiple dimensions. Length of <see cref="indexes" /> must match <see cref="Dimensions" />
    /// </summary>
    /// <param name="indexes"></param>
    /// <exception cref="ArgumentException"></exception>
    /// <exception cref="Exception"></exception>
    public T this[params int[] indexes]
    {
        get
        {
            if (indexes.Length != 1 && indexes.Length != Dimensions.Length)
            {
                throw new ArgumentException(
                    $"Dims [{string.Join(",", indexes)}] length not same as cache dims [{string.Join(",", Dimensions)}]"
                );
            }

            int multi = 1;
            int finalIndex = 0;

            // Walk from the innermost dimension out to the first.
            for (int i = Dimensions.Length - 1; i >= 0; i--)
            {
                if (indexes[i] >= Dimensions[i])
                {
                    throw new ArgumentException($"Index {indexes[i]} > {Dimensions[i]}");
                }

                finalIndex += indexes[i] * multi;
                multi *= Dimensions[i];
            }

            return this[finalIndex];
        }
    }

    /// <summary>
    ///     Construct an array of struct objects of IStructWrapper type with a specific length. The objects are constructed
    ///     lazily upon array index or <see cref="InitAll" />.
    /// </summary>
    /// <param name="bitIdx">The bit accurate address of the first structure. Indexing this array will create structs which packed right up to each other in memory.</param>
    /// <param name="sizeTBits">The size in bits of T.</param>
    /// <param name="underlying">The underlying memory context to base the struct array on.</param>
    /// <param name="dimensions">An array of dimensions. e.g. an int[5][8] would be: new ArrayWrapper(... [., 5, 8])</param>
    public CompoundArrayWrapper(int bitIdx, int sizeTBits, Memory<byte> underlying, params int[] dimensions)
        : base(underlying, bitIdx)
    {
        Dimensions = dimensions.ToArray();
        _arraySize = Dimensions.Aggregate(1, (a, b) => a * b);
        _sizeTBits = sizeTBits;
        _cache = new T[_arraySize];
        // Every element is built as soon as the array is created, so the constructor fails right
        // away if T cannot be created at any offset.
        InitAll();
    }

    public void InitAll()
    {
        for (int i = 0; i < _arraySize; i++)
        {
            _ = this[i];
        }
    }

    public int BitAddressOf(int index)
    {
        return index * _sizeTBits + BitPtr;
    }

    private IEnumerable<T> Enumerate()
    {
        for (int i = 0; i < _arraySize; i++)
        {
            yield return this[i];
        }
    }

    IEnumerator<T> IEnumerable<T>.GetEnumerator()
    {
        return Enumerate().GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return Enumerate().GetEnumerator();
    }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string indentStr = new(' ', indent);
        StringBuilder str = new();
        str.AppendLine();
        foreach (T item in Enumerate())
        {
            str.AppendLine(
                $"{indentStr}- ".PadRight(40) + (hex ? $"{item:X}" : $"{item}")
            );
        }

        return str.ToString();
    }
}

/// <summary>
///     A <see cref="StructWrapper" /> that wraps a basic type (any value that can be unwrapped into a basic type that can
///     be <see cref="BitConverter" />ed)
/// </summary>
public abstract class BasicWrapper : StructWrapper
{
    public long ValueLong
    {
        // The value goes through Convert.ToInt64, so a ulong above long.MaxValue throws instead of
        // wrapping.
        get => GetLong();
        set => SetLong(value);
    }

    /// <summary>
    ///     Unwraps the value into a <see cref="long" />. Used for fast arithmetic handling of all values, so e.g. DateTime and
    ///     Decimal can be incorrectly unwrapped into a long.
    /// </summary>
    /// <returns></returns>
    public abstract long GetLong();

    /// <summary>
    ///     Loads and interprets the value from a <see cref="long" />.
    /// </summary>
    /// <param name="value"></param>
    public abstract void SetLong(long value);

    protected BasicWrapper(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx) { }
}

/// <summary>
///     A <see cref="BasicWrapper" /> containing logic for any unmanaged type T.
/// </summary>
/// <typeparam name="T">The unmanaged type.</typeparam>
public class BasicWrapper<T> : BasicWrapper
    where T : unmanaged
{
    public T Value
    {
        get => Segment.Get<T>();
        set => Segment.Set<T>(value);
    }

    public BasicWrapper(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx) { }

    protected override int SizeBytesLocal => Marshal.SizeOf<T>();

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        return new string(' ', indent) + (hex ? $"{ValueLong:X}" : $"{Value}");
    }

    public override long GetLong()
    {
        return Convert.ToInt64(Segment.Get<T>());
    }

    public override void SetLong(long value)
    {
        // Convert.ChangeType checks the range, so setting a value that does not fit in T throws
        // OverflowException.
        Underlying.Set(BytePtr, (T)Convert.ChangeType(value, typeof(T)));
    }
}
