/*
 * Presents part of a byte buffer as a typed array of unmanaged values, which can have several
 * dimensions, and reads and writes each element directly in the buffer's memory. Element i starts
 * at byte BitIndex/8 + i * sizeof(T). The flat indexer checks bounds and copies bytes. The
 * multi-index indexer turns coordinates into a flat index in row-major order and then calls the
 * flat one. A byte array can also hold a zero-padded UTF-8 string.
 */
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Text;

namespace Util;

public class ArrayWrapper<T>(int bitIndex, Memory<byte> underlying, params int[] dimensions) : ArrayWrapperPreGeneric(underlying, bitIndex), IEnumerable<T>
	where T : unmanaged
{
	public int[] Dimensions { get; } = dimensions.ToArray();
	/// <summary>
	/// Multiplies all dimensions together, e.g. [3,4] gives 12; with no dimensions the seed 1 makes
	/// a one-element array.
	/// </summary>
	private readonly int _arrayLength = dimensions.Aggregate(1, (a, b) => a * b);
	private readonly int _sizeTBytes = Marshal.SizeOf<T>();

	public int BitIndex { get; } = bitIndex;
	/// <summary>
	/// Integer division drops any bit offset within a byte, so BitIndex 13 gives byte 1.
	/// </summary>
	public int BytePointer => BitIndex / 8;

	protected override int SizeBytesLocal => _arrayLength * _sizeTBytes;
	public override int ArrayLength => _arrayLength;


	public override void SetValue(object value, int index)
	{
		if (value is null)
		{
			throw new ArgumentNullException(nameof(value), "[NullGuard] value is null.");
		}
		// Convert.ChangeType turns a boxed value such as an int into T before it is stored.
		this[index] = (T)Convert.ChangeType(value, typeof(T));
	}

	public T this[int index]
	{
		get
		{
			if (index >= _arrayLength)
			{
				throw new ArgumentOutOfRangeException(nameof(index));
			}

			var ptr = ByteAddressOf(index);
			// Reads sizeof(T) bytes at the element's address and interprets them as T.
			return Underlying.Span.Slice(ptr, _sizeTBytes).Get<T>();
		}
		set
		{
			if (index >= _arrayLength)
			{
				throw new ArgumentOutOfRangeException(nameof(index));
			}

			var ptr = ByteAddressOf(index);
			StructLayoutHelper.GetBytes(value).CopyTo(Underlying.Span.Slice(ptr, _sizeTBytes));
		}
	}
	
	public T this[params int[] indexes]
	{
		get
		{
			if (indexes is null)
			{
				throw new ArgumentNullException(nameof(indexes), "[NullGuard] indexes is null.");
			}
			if (indexes.Length != 1 && indexes.Length != Dimensions.Length )
				throw new ArgumentException($"Dims [{string.Join(",", indexes)}] length not same as cache dims [{string.Join(",", Dimensions)}]");

			// Works from the last dimension backwards, so the last index varies fastest: dims
			// [3,4] with indexes [2,1] give 1 + 2*4 = 9.
			var multiplier = 1;
			var index = 0;
			for (int i = Dimensions.Length - 1; i >= 0; i--)
			{
				if (indexes[i] >= Dimensions[i])
				{
					throw new ArgumentException($"Index {indexes[i]} > {Dimensions[i]}");
				}

				index += indexes[i] * multiplier;
				multiplier *= Dimensions[i];
			}

			return this[index];
		}
	}
	/// <summary>
	/// Reinterprets the segment's bytes as T values and copies them into a new array.
	/// </summary>
	public T[] ToTypedArray() => MemoryMarshal.Cast<byte, T>(Segment.Span).ToArray() ?? throw new InvalidOperationException("[NullGuard] Return value of method 'T[] Util.ArrayWrapper`1::ToTypedArray()' is null.");

	/// <summary>
	/// With T = int and BitIndex 64, index 2 maps to 2*4 + 8 = 16.
	/// </summary>
	public int ByteAddressOf(int index) => index * _sizeTBytes + BytePointer;
	public int BitAddressOf(int index) => ByteAddressOf(index) * 8;

	#region IEnumerable<T> Impl
	IEnumerator<T> IEnumerable<T>.GetEnumerator() => Enumerate().GetEnumerator() ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.Collections.Generic.IEnumerator`1<T> Util.ArrayWrapper`1::System.Collections.Generic.IEnumerable<T>.GetEnumerator()' is null.");

	IEnumerator IEnumerable.GetEnumerator() => Enumerate().GetEnumerator() ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.Collections.IEnumerator Util.ArrayWrapper`1::System.Collections.IEnumerable.GetEnumerator()' is null.");

	private IEnumerable<T> Enumerate()
	{
		for (var i = 0; i < _arrayLength; i++)
		{
			yield return this[i];
		}
	}
	#endregion

	public void LoadStringAsUTF8(string str)
	{
		if (str is null)
		{
			throw new ArgumentNullException(nameof(str), "[NullGuard] str is null.");
		}
		if (this is not ArrayWrapper<byte>)
		{
			throw new InvalidOperationException("Can only load from string in a ArrayWrapper<byte>.");
		}
		// Each character needs at least one UTF-8 byte, so an over-long string fails here before
		// it is encoded; the check on the encoded bytes below catches multi-byte characters.
		if (str.Length > Segment.Length)
		{
			throw new ArgumentException("Too long string to fit in array.");
		}

		var strBytes = Encoding.UTF8.GetBytes(str);
		if (strBytes.Length > Segment.Length)
		{
			throw new ArgumentException("Too long string to fit in array.");
		}

		strBytes.CopyTo(Segment);
		// Zero-fills the rest so ReadStringAsUTF8, which stops at the first zero byte, returns
		// exactly this string; a string that fills the whole segment leaves no terminator.
		for(int i = strBytes.Length; i < Segment.Length; i++)
		{
			Segment.Span[i] = 0;
		}
	}

	public string ReadStringAsUTF8()
	{
		var strBytes = Segment.ToArray().TakeWhile(b => b != 0).ToArray();
		return Encoding.UTF8.GetString(strBytes) ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.String Util.ArrayWrapper`1::ReadStringAsUTF8()' is null.");
	}

	public override string PrettyPrint(int indent = 0, bool hex = false)
	{
		var indentString = new string(' ', indent);
		var builder = new StringBuilder();

		var i = 0;
		foreach (var entry in Enumerate())
		{
			// Writes each element on its own line, with the indent and dash padded to 40 columns.
			builder.AppendLine((indentString + "- ").PadRight(40) + $"{entry}");
			i++;
		}

		return builder.ToString().Trim('\n') ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.String Util.ArrayWrapper`1::PrettyPrint(System.Int32,System.Boolean)' is null.");
	}

}
