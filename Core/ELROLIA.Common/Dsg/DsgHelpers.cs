/*
 * Maps DSG data types to CLR types and byte sizes, and converts single values between raw byte
 * spans and boxed objects. GetUnderlyingBasicType resolves a bitdef or enum leaf to the basic type
 * it is stored as. GetSizeOfType gives the span length that Read and Write require, and both check
 * the span against it before converting. Write also goes through DsgTypeToClrType, so Bool and
 * NoType are rejected by every lookup here.
 */
using System.Runtime.InteropServices;
using static ELROLIA.Common.Framework.Guard;
using ELROLIA.Common.IO.Online;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using BitConverter = System.BitConverter;
using DataType = ELROLIA.Common.Protos.PgDsg.DataType;

namespace ELROLIA.Common.Dsg;

public static class DsgHelpers
{
    public static DataType GetUnderlyingBasicType(DsgMemoryMap memoryMap)
    {
        // A compound map has children and no single storage type, so it is refused rather than
        // given a partial answer.
        if (memoryMap.Children.Any())
            throw new InvalidOperationException("Cannot get underlying basic type for compound.");

        DataType basicTyp = memoryMap.DsgDataType;


        // Bitdef and enum entries carry their storage type in their own definitions. Every other
        // type is already basic and is returned unchanged.
        switch (basicTyp)
        {
            case DataType.Bitdef:
                basicTyp = memoryMap.BitDef.DataTyp;
                break;
            case DataType.Enum:
                basicTyp = memoryMap.EnumDef.DataTyp;
                break;
        }

        return basicTyp;
    }

    /// <summary>
    /// Both fixed-point formats map to float here, but Read returns them as a raw uint and Write
    /// scales them itself.
    /// </summary>
    public static Type DsgTypeToClrType(DataType typ)
    {
        switch (typ)
        {
            case DataType.U8:
                return typeof(byte);
            case DataType.I8:
                return typeof(sbyte);
            case DataType.U16:
                return typeof(ushort);
            case DataType.I16:
                return typeof(short);
            case DataType.U32:
                return typeof(uint);
            case DataType.I32:
                return typeof(int);
            case DataType.Ptr32:
                return typeof(uint);
            case DataType.Fptr32:
                return typeof(uint);
            case DataType.Fp0824:
                return typeof(float);
            case DataType.Fp1616:
                return typeof(float);
            case DataType.Bool:
            case DataType.NoType:
                throw new ArgumentException($"{typ} has no corresponding CLR type.");
            case DataType.U64:
                return typeof(ulong);
            case DataType.I64:
                return typeof(long);
            default:
                throw new ArgumentException($"Dsg data type not supported: {typ}", nameof(typ));
        }
    }

    /// <summary>
    /// These sizes must agree with the CLR types above, because Read and Write use them to check
    /// span lengths. For example, an Fp1616 value needs exactly a 4-byte span.
    /// </summary>
    public static int GetSizeOfType(DataType typ)
    {
        switch (typ)
        {
            case DataType.U8:
                return 1;
            case DataType.I8:
                return 1;
            case DataType.U16:
                return 2;
            case DataType.I16:
                return 2;
            case DataType.U32:
                return 4;
            case DataType.I32:
                return 4;
            case DataType.Ptr32:
                return 4;
            case DataType.Fptr32:
                return 4;
            case DataType.Fp0824:
                return 4;
            case DataType.Fp1616:
                return 4;
            case DataType.Bool:
            case DataType.NoType:
                throw new ArgumentException($"{typ} has no corresponding CLR type.");
            case DataType.U64:
                return 8;
            case DataType.I64:
                return 8;
            default:
                throw new ArgumentException($"Dsg data type not supported: {typ}", nameof(typ));
        }
    }

    public static object Read(ReadOnlySpan<byte> dst, DataType rawDataType)
    {
        int sizeT = GetSizeOfType(rawDataType);
        // Requiring an exact length stops a too-short span from being read as a smaller value. For
        // example, reading U32 from 2 bytes throws here.
        if (sizeT != dst.Length)
        {
            throw new InvalidOperationException(
                $"Size of {rawDataType} ({sizeT}) did not match dst span length {dst.Length}"
            );
        }

        // The BitConverter calls below read in the machine's byte order.
        switch (rawDataType)
        {
            case DataType.NoType:
                throw new ArgumentException("NO TYPE??");
            case DataType.Bool:
                throw new ArgumentException("BOOL??");
            case DataType.U8:
                return dst[0];
            case DataType.I8:
                return (sbyte)dst[0];
            case DataType.U16:
                return BitConverter.ToUInt16(dst);
            case DataType.I16:
                return BitConverter.ToInt16(dst);
            case DataType.U32:
                return BitConverter.ToUInt32(dst);
            case DataType.I32:
                return BitConverter.ToInt32(dst);
            // Pointer and fixed-point values come back as their raw 32-bit pattern and are not
            // rescaled here.
            case DataType.Ptr32:
            case DataType.Fptr32:
            case DataType.Fp0824:
            case DataType.Fp1616:
                return BitConverter.ToUInt32(dst);
            case DataType.U64:
                return dst.GetUInt64();
            case DataType.I64:
                return dst.GetInt64();
            default:
                throw new ArgumentException($"Dsg data type not supported: {rawDataType}", nameof(rawDataType));
        }
    }


    public static void Write(Span<byte> dst, object value, DataType type)
    {
        Assert.AreEqual(dst.Length, GetSizeOfType(type));

        // This lookup runs before any conversion, so Bool or NoType throws before the value is
        // touched.
        Type clrType = DsgTypeToClrType(type);

        bool isFixed = type is DataType.Fp0824 or DataType.Fp1616;

        // A fixed-point value is stored as the number multiplied by 2 to the power of its fraction
        // bits. For example, 1.5 as Fp1616 is 1.5 × 65536 = 98304, and as Fp0824 it is 1.5 ×
        // 16777216 = 25165824.
        if (isFixed)
        {
            // Treat float as scaled integer value
            double asDouble = (double)Convert.ChangeType(
                value,
                typeof(double),
                System.Globalization.CultureInfo.InvariantCulture
            );

            uint fp0824Value = (uint)(asDouble * (1 << 24));
            uint fp1616Value = (uint)(asDouble * (1 << 16));

            MemoryMarshal.Write(dst, type == DataType.Fp0824 ? fp0824Value : fp1616Value);
            return;
        }


        // The value is converted to the exact CLR type because unboxing casts need a matching
        // boxed type. For example, a boxed int 5 written as U8 becomes a boxed byte, so the (byte)
        // cast below succeeds instead of throwing InvalidCastException.
        value = Convert.ChangeType(value, clrType);

        switch (type)
        {
            case DataType.U8:
                dst[0] = (byte)value;
                return;
            case DataType.I8:
                // The value is unboxed as sbyte and then reinterpreted as a byte, so -1 is stored
                // as 0xFF.
                dst[0] = (byte)(sbyte)value;
                return;
            case DataType.U16:
                MemoryMarshal.Write(dst, (ushort)value);
                return;
            case DataType.I16:
                MemoryMarshal.Write(dst, (short)value);
                return;
            case DataType.U32:
            case DataType.Ptr32:
            case DataType.Fptr32:
                MemoryMarshal.Write(dst, (uint)value);
                return;
            case DataType.I32:
                MemoryMarshal.Write(dst, (int)value);
                return;
            case DataType.U64:
                MemoryMarshal.Write(dst, (ulong)value);
                return;
            case DataType.I64:
                MemoryMarshal.Write(dst, (long)value);
                return;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }
}
