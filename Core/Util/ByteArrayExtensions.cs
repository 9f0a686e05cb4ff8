using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Google.Protobuf;

namespace Util
{
    /// <summary>
    /// Extension helpers that read and write little-endian numbers and blittable structs in byte
    /// buffers and render bytes as hex; the array overloads throw on null, the span ones read from
    /// offset 0.
    /// </summary>
    public static class ByteArrayExtensions
    {
        /// <summary>
        /// Return the value read from bytes as an UInt16 starting at index index.
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        /// <remarks>We assume here, that native byte order is little endian...</remarks>
        public static UInt16 GetUInt16(this byte[] bytes, int index)
        {
            if (bytes == null) throw new ArgumentNullException(nameof(bytes));
            return BitConverter.ToUInt16(bytes, index);
        }

        /// <summary>
        /// Reads the first two bytes in native byte order; a span shorter than two bytes throws
        /// rather than returning a partial value.
        /// </summary>
        public static UInt16 GetUInt16(this Span<byte> span)
        {
            return MemoryMarshal.Read<UInt16>(span);
        }

        public static UInt16 GetUInt16(this ReadOnlySpan<byte> span)
        {
            return MemoryMarshal.Read<UInt16>(span);
        }

        /// <summary>
        /// Return the value read from bytes as an Int16 starting at index index.
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        /// <remarks>We assume here, that native byte order is little endian...</remarks>
        public static Int16 GetInt16(this byte[] bytes, int index)
        {
            if (bytes == null) throw new ArgumentNullException(nameof(bytes));
            return BitConverter.ToInt16(bytes, index);
        }

        public static Int16 GetInt16(this Span<byte> span)
        {
            return MemoryMarshal.Read<Int16>(span);
        }

        public static Int16 GetInt16(this ReadOnlySpan<byte> span)
        {
            return MemoryMarshal.Read<Int16>(span);
        }

        /// <summary>
        /// Retreive a UInt32 from bytes starting at index index
        /// ByteOrder is assumed to be Little-Endian.
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static UInt32 GetUInt32(this ByteString bytes, int index)
        {
            if (bytes == null) throw new ArgumentNullException(nameof(bytes));
            // Assembles the value little-endian whatever the platform byte order, e.g. bytes 01 02
            // 00 00 give 0x00000201 = 513; needs index + 3 to be inside the ByteString.
            return (UInt32)(bytes[index] | (bytes[index + 1] << 8) | (bytes[index + 2] << 16) | (bytes[index + 3] << 24));
        }

        /// <summary>
        /// Retreive a UInt32 from bytes starting at index index
        /// ByteOrder is assumed to be Little-Endian.
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        /// <remarks>We assume here, that native byte order is little endian...</remarks>
        public static UInt32 GetUInt32(this byte[] bytes, int index)
        {
            if (bytes == null) throw new ArgumentNullException(nameof(bytes));
            return BitConverter.ToUInt32(bytes, index);
        }

        /// <summary>
        /// Only the leading four bytes are read; any extra length in the span is ignored.
        /// </summary>
        public static UInt32 GetUInt32(this Span<byte> span)
        {
            return MemoryMarshal.Read<UInt32>(span);
        }

        public static UInt32 GetUInt32(this ReadOnlySpan<byte> span)
        {
            return MemoryMarshal.Read<UInt32>(span);
        }

        /// <summary>
        /// Retreive a Int32 from bytes starting at index index
        /// ByteOrder is assumed to be Little-Endian.
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        /// <remarks>We assume here, that native byte order is little endian...</remarks>
        public static Int32 GetInt32(this byte[] bytes, int index)
        {
            if (bytes == null) throw new ArgumentNullException(nameof(bytes));
            return BitConverter.ToInt32(bytes, index);
        }

        public static Int32 GetInt32(this ReadOnlySpan<byte> span)
        {
            return MemoryMarshal.Read<Int32>(span);
        }

        public static Int32 GetInt32(this Span<byte> span)
        {
            return MemoryMarshal.Read<Int32>(span);
        }

        /// <summary>
        /// Reads eight bytes in native byte order, unlike the ByteString overload, which fixes
        /// little-endian.
        /// </summary>
        public static UInt64 GetUInt64(this ReadOnlySpan<byte> span)
        {
            return MemoryMarshal.Read<UInt64>(span);
        }

        public static Int64 GetInt64(this ReadOnlySpan<byte> span)
        {
            return MemoryMarshal.Read<Int64>(span);
        }

        /// <summary>
        /// Deserialize the given item.
        /// </summary>
        /// <typeparam name="T">Type of pai item.</typeparam>
        /// <param name="span">The pai item memory.</param>
        /// <returns>Deserialized pai item.</returns>
        public static T Get<T>(this Span<byte> span) where T : unmanaged
        {
            // The whole span is copied to a new array before conversion, so the caller's buffer is
            // never aliased by the result.
            return Util.StructLayoutHelper.FromBytes<T>(span.ToArray());
        }

        /// <summary>
        /// Serialize the given item to a byte array.
        /// </summary>
        /// <typeparam name="T">Type of pai item.</typeparam>
        /// <param name="span">The destination span.</param>
        /// <param name="value">The pai item to serialize.</param>
        public static void Set<T>(this Span<byte> span, T value) where T : unmanaged
        {
            // Writes sizeof(T) bytes from the start of the span; a destination shorter than the
            // struct makes CopyTo throw, and bytes past the struct are left untouched.
            var src = StructLayoutHelper.GetBytes(value);
            src.CopyTo(span);
        }

        /// <summary>
        /// Deserialize the given item.
        /// </summary>
        /// <typeparam name="T">Type of pai item.</typeparam>
        /// <param name="memory">The pai item memory.</param>
        /// <returns>Deserialized pai item.</returns>
        public static T Get<T>(this Memory<byte> memory) where T : unmanaged
        {
            return Util.StructLayoutHelper.FromBytes<T>(memory.ToArray());
        }

        /// <summary>
        /// Serialize the given item to a byte array.
        /// </summary>
        /// <typeparam name="T">Type of item.</typeparam>
        /// <param name="memory">The destination memory.</param>
        /// <param name="value">The item to serialize.</param>
        public static void Set<T>(this Memory<byte> memory, T value) where T : unmanaged
        {
            var src = StructLayoutHelper.GetBytes(value);
            src.CopyTo(memory);
        }

        /// <summary>
        /// Deserialize the given item, starting at index.
        /// </summary>
        /// <typeparam name="T">Type of pai item.</typeparam>
        /// <param name="memory">The pai item memory.</param>
        /// <param name="index">Offset index into memory.</param>
        /// <returns>Deserialized pai item.</returns>
        public static T Get<T>(this Memory<byte> memory, int index) where T : unmanaged
        {
            // Slices exactly SizeOf<T>() bytes, so a buffer of 16 with a 4-byte T at index 14
            // throws instead of reading past the end.
            var sliced = memory.Slice(index, StructLayoutHelper.SizeOf<T>());
            return Util.StructLayoutHelper.FromBytes<T>(sliced.ToArray());
        }

        /// <summary>
        /// /// Serialize the given item to a byte array, index is automatically added to memory.Length
        /// </summary>
        /// <typeparam name="T">Type of item.</typeparam>
        /// <param name="memory">The destination memory.</param>
        /// <param name="index">Offset index into memory.</param>
        /// <param name="value">The item to serialize.</param>
        public static void Set<T>(this Memory<byte> memory, int index, T value) where T : unmanaged
        {
            var src = StructLayoutHelper.GetBytes(value);
            // The slice runs to the end of memory, so the copy only needs the struct to fit
            // between index and Length; index 10 in a 16-byte buffer leaves room for up to 6
            // bytes.
            var sliced = memory.Slice(index, memory.Length - index);
            src.CopyTo(sliced);
        }

        /// <summary>
        /// Creates a hexadecimal string representation of this sequence of bytes.
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns>Hexadecimal string representation of given sequence.</returns>
        public static string Hexlify(this IEnumerable<byte> bytes)
        {
            if (bytes == null) throw new ArgumentNullException(nameof(bytes));
            // A byte[] is passed through as is; any other sequence is first materialised into a
            // new array.
            return FastHexConversions.ToHexString(bytes is byte[] byteArray ? byteArray : bytes.ToArray())
                            ?? throw new InvalidOperationException();
        }

        public static string Hexlify(this ReadOnlySpan<byte> span)
        {
            return FastHexConversions.ToHexString(span) ?? throw new InvalidOperationException();
        }

        public static string Hexlify(this Span<byte> span)
        {
            return FastHexConversions.ToHexString(span) ?? throw new InvalidOperationException();
        }

        public static string Hexlify(this Memory<byte> memory)
        {
            return FastHexConversions.ToHexString(memory.Span) ?? throw new InvalidOperationException();
        }

        /// <summary>
        /// Returns a subarray of this array starting at index start and of length length.
        /// </summary>
        public static byte[] SubArray(this byte[] array, int start, int len)
        {
            if (array == null) throw new ArgumentNullException(nameof(array));
            // The range is start..start+len, so start 2 and len 3 copy bytes 2, 3 and 4 into a
            // fresh array; a range past the end throws.
            return RuntimeHelpers.GetSubArray<byte>(array, start..(start + len)) ?? throw new InvalidOperationException(); ;

        }
    }
}
