/*
 * Gives a view of a 7-byte answer. It begins with a 4-byte CynotoHeader, followed by a TV_SCALE
 * byte and two single-byte per-CPU values. All properties read and write the underlying memory in
 * place at offsets from BytePtr, so the object holds no copy of the values. PrettyPrint prints the
 * header nested and then one padded line for each field.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System;
using System.Runtime.CompilerServices;
using System.Text;

#pragma warning disable 8019

namespace ELROLIA.Common.Dsg.Generated._main;

public partial class CynotoAnswerSSP_TVectSetSRC_Data : StructWrapper
{
    public const int SizeBits  = 56;
    public const int SizeBytes = 7;
    protected override int SizeBytesLocal => SizeBytes;

    public CynotoHeader header { get; }
    /// <summary>
    /// Stored as one raw byte at offset 4. Any byte casts to TV_SCALE, including values that match
    /// no named member. The setter casts to byte, so only the low 8 bits of the value are stored.
    /// </summary>
    public TV_SCALE scale_factors { get => (TV_SCALE)Underlying.Get<byte>(BytePtr + 4); set => Underlying.Set<byte>(BytePtr + 4, (byte)value); }
    /// <summary>
    /// The two per-CPU bytes sit at offsets 5 and 6 and end exactly at SizeBytes 7. They are
    /// indexed straight through Underlying.Span because one byte needs no conversion.
    /// </summary>
    public byte bytes_per_kHz_cpu1 { get => Underlying.Span[BytePtr + 5]; set => Underlying.Span[BytePtr + 5] = value; }
    public byte bytes_per_kHz_cpu2 { get => Underlying.Span[BytePtr + 6]; set => Underlying.Span[BytePtr + 6] = value; }

    public CynotoAnswerSSP_TVectSetSRC_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        header = new CynotoHeader(underlying, bitIdx);
    }

    public CynotoAnswerSSP_TVectSetSRC_Data(byte[] data) : this(new Memory<byte>(data), 0) { }
    /// <summary>
    /// Allocates exactly 7 zeroed bytes, so scale_factors starts as the TV_SCALE value 0 and both
    /// per-CPU bytes start at 0.
    /// </summary>
    public CynotoAnswerSSP_TVectSetSRC_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var indentStr = new string(' ', indent);
        StringBuilder sb = new();
        
        sb.AppendLine($"{indentStr}header: # CynotoHeader");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        // In hex mode the enum is cast back to byte to print two digits. Otherwise the enum's own
        // ToString text is printed.
        sb.AppendFormat($"{indentStr}scale_factors:".PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)scale_factors:X2}" : scale_factors);
        sb.AppendFormat($"{indentStr}bytes_per_kHz_cpu1:".PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{bytes_per_kHz_cpu1:X2}" : bytes_per_kHz_cpu1);
        // Every line ends with an explicit \n, and the final Trim strips the last one.
        sb.AppendFormat($"{indentStr}bytes_per_kHz_cpu2:".PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{bytes_per_kHz_cpu2:X2}" : bytes_per_kHz_cpu2);

        var text = sb.ToString().Trim('\n');
        return text;
    }
}
