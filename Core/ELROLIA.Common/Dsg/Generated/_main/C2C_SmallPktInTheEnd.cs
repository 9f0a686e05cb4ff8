/*
 * Maps a packed 32-byte packet image: a two-byte header record, filler, a run of single-byte and
 * 16-bit fields, a five-byte payload, then calced_shash and calced_crc followed by shash and crc.
 * Single bytes are read through the span, wider values through ByteArrayExtensions, and arrays
 * through wrappers built once in the constructor, all at fixed offsets from the start. No field is
 * aligned, so the 16-bit values sit at odd bytes 11, 13 and 27. PrettyPrint lists every member in
 * layout order.
 */
namespace ELROLIA.Common.Dsg.Generated._main;

using System;
using System.Text;
using ELROLIA.Common.Util;
using ByteArrayExtensions = global::Util.ByteArrayExtensions;

public class C2C_SmallPktInTheEnd : StructWrapper
{
    public const int SizeBits = 256;
    public const int SizeBytes = 32;
    protected override int SizeBytesLocal => SizeBytes;
    public C2C_PktCommonInEnd header { get; }
    public ArrayWrapper<byte> pad { get; }
    public byte status1
    {
        get { return Underlying.Span[BytePtr + 6]; }
        set { Underlying.Span[BytePtr + 6] = value; }
    }
    public byte pkt_length
    {
        get { return Underlying.Span[BytePtr + 7]; }
        set { Underlying.Span[BytePtr + 7] = value; }
    }
    public byte flags
    {
        get { return Underlying.Span[BytePtr + 8]; }
        set { Underlying.Span[BytePtr + 8] = value; }
    }
    public byte node_idx_rpt_info
    {
        get { return Underlying.Span[BytePtr + 9]; }
        set { Underlying.Span[BytePtr + 9] = value; }
    }
    public byte radio_frame
    {
        get { return Underlying.Span[BytePtr + 10]; }
        set { Underlying.Span[BytePtr + 10] = value; }
    }
    /// <summary>
    /// Spans bytes 11 and 12, straddling an odd boundary; nothing pads it to an even offset.
    /// </summary>
    public ushort memories
    {
        get { return ByteArrayExtensions.Get<ushort>(Underlying, 11 + BytePtr); }
        set { ByteArrayExtensions.Set(Underlying, 11 + BytePtr, value); }
    }
    /// <summary>
    /// Two bytes, 13 and 14, right after memories.
    /// </summary>
    public ushort unsafe_or_rpt_data
    {
        get { return ByteArrayExtensions.Get<ushort>(Underlying, 13 + BytePtr); }
        set { ByteArrayExtensions.Set(Underlying, 13 + BytePtr, value); }
    }
    /// <summary>
    /// Five bytes at 15 to 19, between unsafe_or_rpt_data and calced_shash.
    /// </summary>
    public ArrayWrapper<byte> RadioSmallPacketPayload { get; }
    public ushort calced_shash
    {
        get { return ByteArrayExtensions.Get<ushort>(Underlying, 20 + BytePtr); }
        set { ByteArrayExtensions.Set(Underlying, 20 + BytePtr, value); }
    }
    /// <summary>
    /// Three bytes, 22 to 24, directly before pad2 at 25.
    /// </summary>
    public ArrayWrapper<byte> calced_crc { get; }
    public byte pad2
    {
        get { return Underlying.Span[BytePtr + 25]; }
        set { Underlying.Span[BytePtr + 25] = value; }
    }
    public byte status2
    {
        get { return Underlying.Span[BytePtr + 26]; }
        set { Underlying.Span[BytePtr + 26] = value; }
    }
    /// <summary>
    /// Bytes 27 and 28; crc follows at 29.
    /// </summary>
    public ushort shash
    {
        get { return ByteArrayExtensions.Get<ushort>(Underlying, 27 + BytePtr); }
        set { ByteArrayExtensions.Set(Underlying, 27 + BytePtr, value); }
    }
    /// <summary>
    /// Three bytes, 29 to 31, ending exactly at SizeBytes.
    /// </summary>
    public ArrayWrapper<byte> crc { get; }
    public C2C_SmallPktInTheEnd(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        // The header shares bytes 0 and 1 with this struct; pad begins at byte 2, so the header
        // has only those two bytes to itself.
        header = new C2C_PktCommonInEnd(underlying, bitIdx);
        // Bit 16 is byte 2; four bytes cover 2 to 5, leaving status1 at byte 6.
        pad = new ArrayWrapper<byte>(16 + bitIdx, underlying, 4);
        // These bit offsets are byte offsets times eight: 120 is byte 15, 176 is byte 22, 232 is
        // byte 29.
        RadioSmallPacketPayload = new ArrayWrapper<byte>(120 + bitIdx, underlying, 5);
        calced_crc = new ArrayWrapper<byte>(176 + bitIdx, underlying, 3);
        crc = new ArrayWrapper<byte>(232 + bitIdx, underlying, 3);
    }
    /// <summary>
    /// Shares the caller's array, so setters write into it directly.
    /// </summary>
    public C2C_SmallPktInTheEnd(byte[] data)
        : this(new Memory<byte>(data), 0)
    {
    }
    /// <summary>
    /// Uses its own zeroed 32-byte buffer.
    /// </summary>
    public C2C_SmallPktInTheEnd()
        : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
    }
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var indentStr = new string(' ', indent);
        var sb = new StringBuilder();
        // The header prints as a nested block, then the fields follow in byte order, with the
        // three byte arrays each under their own heading.
        sb.AppendLine($"{indentStr}header: # C2C_PktCommonInEnd");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentStr}pad: # byte");
        sb.AppendLine($"{pad.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((indentStr + "status1:").PadRight(40) + "{0,-30} # u8\n",
            hex ? $"0x{status1:X2}" : status1);
        sb.AppendFormat((indentStr + "pkt_length:").PadRight(40) + "{0,-30} # u8\n",
            hex ? $"0x{pkt_length:X2}" : pkt_length);
        sb.AppendFormat((indentStr + "flags:").PadRight(40) + "{0,-30} # u8\n",
            hex ? $"0x{flags:X2}" : flags);
        sb.AppendFormat((indentStr + "node_idx_rpt_info:").PadRight(40) + "{0,-30} # u8\n",
            hex ? $"0x{node_idx_rpt_info:X2}" : node_idx_rpt_info);
        sb.AppendFormat((indentStr + "radio_frame:").PadRight(40) + "{0,-30} # u8\n",
            hex ? $"0x{radio_frame:X2}" : radio_frame);
        sb.AppendFormat((indentStr + "memories:").PadRight(40) + "{0,-30} # u16\n",
            hex ? $"0x{memories:X4}" : memories);
        sb.AppendFormat((indentStr + "unsafe_or_rpt_data:").PadRight(40) + "{0,-30} # u16\n",
            hex ? $"0x{unsafe_or_rpt_data:X4}" : unsafe_or_rpt_data);
        sb.AppendLine($"{indentStr}RadioSmallPacketPayload: # byte");
        sb.AppendLine($"{RadioSmallPacketPayload.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((indentStr + "calced_shash:").PadRight(40) + "{0,-30} # u16\n",
            hex ? $"0x{calced_shash:X4}" : calced_shash);
        sb.AppendLine($"{indentStr}calced_crc: # byte");
        sb.AppendLine($"{calced_crc.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((indentStr + "pad2:").PadRight(40) + "{0,-30} # u8\n",
            hex ? $"0x{pad2:X2}" : pad2);
        sb.AppendFormat((indentStr + "status2:").PadRight(40) + "{0,-30} # u8\n",
            hex ? $"0x{status2:X2}" : status2);
        sb.AppendFormat((indentStr + "shash:").PadRight(40) + "{0,-30} # u16\n",
            hex ? $"0x{shash:X4}" : shash);
        sb.AppendLine($"{indentStr}crc: # byte");
        sb.AppendLine($"{crc.PrettyPrint(indent + 2, hex)}");
        // Trim trailing newline
        return sb.ToString().Trim('\n');
    }
}
