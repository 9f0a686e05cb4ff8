/*
 * Gives a view of the 20-byte request for command 8517. A 12-byte CynotoHeaderReqExtended comes
 * first, followed by eight single-byte fields. Every property indexes Underlying.Span at a fixed
 * offset from BytePtr, so reads and writes act on the shared buffer directly. PrettyPrint nests
 * the header and prints each byte on a padded line.
 */
using ELROLIA.Common.Util;
using System;
using System.Runtime.CompilerServices;
using System.Text;

#pragma warning disable 8019

namespace ELROLIA.Common.Dsg.Generated._main;

public partial class CynotoRequestSSP_TVectSetSRC_Data : StructWrapper
{
    public const int SizeBits  = 160;
    public const int SizeBytes = 20;
    protected override int SizeBytesLocal => SizeBytes;

    public CynotoHeaderReqExtended header { get; }
    /// <summary>
    /// The eight byte fields take offsets 12 to 19: 12 for the extended header plus 8 one-byte
    /// fields equals SizeBytes 20. A buffer shorter than BytePtr + 20 cannot hold every field.
    /// </summary>
    public byte flags { get => Underlying.Span[BytePtr + 12]; set => Underlying.Span[BytePtr + 12] = value; }
    public byte which_mux_to_sample { get => Underlying.Span[BytePtr + 13]; set => Underlying.Span[BytePtr + 13] = value; }
    /// <summary>
    /// These come in pairs per rate, 1, 2 and 16 kHz, with the _bit byte always one offset before
    /// its _byte partner.
    /// </summary>
    public byte num_1kHz_bit { get => Underlying.Span[BytePtr + 14]; set => Underlying.Span[BytePtr + 14] = value; }
    public byte num_1kHz_byte { get => Underlying.Span[BytePtr + 15]; set => Underlying.Span[BytePtr + 15] = value; }
    public byte num_2kHz_bit { get => Underlying.Span[BytePtr + 16]; set => Underlying.Span[BytePtr + 16] = value; }
    public byte num_2kHz_byte { get => Underlying.Span[BytePtr + 17]; set => Underlying.Span[BytePtr + 17] = value; }
    public byte num_16kHz_bit { get => Underlying.Span[BytePtr + 18]; set => Underlying.Span[BytePtr + 18] = value; }
    public byte num_16kHz_byte { get => Underlying.Span[BytePtr + 19]; set => Underlying.Span[BytePtr + 19] = value; }

    public CynotoRequestSSP_TVectSetSRC_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // The extended header overlays the same memory at bitIdx and covers the first 12 bytes.
        header = new CynotoHeaderReqExtended(underlying, bitIdx);
    }

    public CynotoRequestSSP_TVectSetSRC_Data(byte[] data) : this(new Memory<byte>(data), 0) { }
    /// <summary>
    /// Allocates exactly 20 zeroed bytes, so the header and all eight fields start at zero.
    /// </summary>
    public CynotoRequestSSP_TVectSetSRC_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var indentStr = new string(' ', indent);
        StringBuilder sb = new();
        
        sb.AppendLine($"{indentStr}header: # CynotoHeaderReqExtended");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        // Each byte prints as two hex digits in hex mode, so 10 becomes 0x0A. Otherwise it prints
        // in decimal.
        sb.AppendFormat($"{indentStr}flags:".PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{flags:X2}" : flags);
        sb.AppendFormat($"{indentStr}which_mux_to_sample:".PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{which_mux_to_sample:X2}" : which_mux_to_sample);
        sb.AppendFormat($"{indentStr}num_1kHz_bit:".PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{num_1kHz_bit:X2}" : num_1kHz_bit);
        sb.AppendFormat($"{indentStr}num_1kHz_byte:".PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{num_1kHz_byte:X2}" : num_1kHz_byte);
        sb.AppendFormat($"{indentStr}num_2kHz_bit:".PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{num_2kHz_bit:X2}" : num_2kHz_bit);
        sb.AppendFormat($"{indentStr}num_2kHz_byte:".PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{num_2kHz_byte:X2}" : num_2kHz_byte);
        sb.AppendFormat($"{indentStr}num_16kHz_bit:".PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{num_16kHz_bit:X2}" : num_16kHz_bit);
        sb.AppendFormat($"{indentStr}num_16kHz_byte:".PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{num_16kHz_byte:X2}" : num_16kHz_byte);

        // Strips the \n left after the last field line.
        var text = sb.ToString().Trim('\n');
        return text;
    }
}
