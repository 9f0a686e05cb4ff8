/*
 * Describes radio and inter-CPU packet layouts as typed views over a shared byte buffer. Each
 * class reads and writes its scalars in place at fixed byte offsets. Its constructor attaches
 * array and nested views at bit offsets into the same Memory<byte>, so a packet can be decoded
 * straight from received bytes or built up field by field. The two normal-packet classes share
 * their first 15 bytes and keep shash and a 3-byte crc at the tail, differing in payload size. The
 * last class overlays several alternative views on the same 32 bytes.
 */
namespace ELROLIA.Common.Dsg.Generated._main;

// Generated from radio.yaml. Do not modify directly.
using System;
using System.Linq;
using System.Text;
using ELROLIA.Common.Util;
using ByteArrayExtensions = global::Util.ByteArrayExtensions;

/// <summary>
/// Radio Miscellaneous Packet
/// </summary>
public class RadioMisc_Packet : StructWrapper
{
    /// <summary>
    /// The packet is 123 bytes: an 8-byte header view at bit 0, followed by the payload union view
    /// at bit 64.
    /// </summary>
    public const int SizeBits = 984;
    public const int SizeBytes = 123;
    protected override int SizeBytesLocal => SizeBytes;

    public RadioMisc_Header header { get; }
    /// <summary>
    /// This class reads no discriminator. It exposes the whole union view and leaves choosing a
    /// member to the caller.
    /// </summary>
    public RadioMisc_AllPayloadsUnion payload { get; }

    public RadioMisc_Packet(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // Chained sub-structs
        header = new RadioMisc_Header(underlying, bitIdx + 0);
        // Bit 64 is byte 8, directly after the header.
        payload = new RadioMisc_AllPayloadsUnion(underlying, bitIdx + 64);
    }
    public RadioMisc_Packet(byte[] data) : this(new Memory<byte>(data), 0) { }
    public RadioMisc_Packet() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

    /// <summary>
    /// Prints the header, then the payload, each nested two spaces deeper.
    /// </summary>
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var pad = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{pad}header: # RadioMisc_Header");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}payload: # RadioMisc_AllPayloadsUnion");
        sb.AppendLine($"{payload.PrettyPrint(indent + 2, hex)}");
        return sb.ToString().Trim('\n');
    }
}

/// <summary>
/// Normal Radio Packet (also used for MULTI main)
/// </summary>
public class RadioNormalPacketFull : StructWrapper
{
    /// <summary>
    /// Layout in bytes: 0-4 are single-byte fields, 5-12 are unsafe_mem (4 x u16), 13-14 are
    /// unsafe_del, 15-59 are pl, 60-63 are shash and 64-66 are crc. 64 + 3 = 67 = SizeBytes.
    /// </summary>
    public const int SizeBits = 536;
    public const int SizeBytes = 67;
    protected override int SizeBytesLocal => SizeBytes;

    public byte pkt_length
    {
        get => Underlying.Span[BytePtr + 0];
        set => Underlying.Span[BytePtr + 0] = value;
    }
    /// <summary>
    /// bit0: All ON,  bits1..5: relayStatus, bit6: 0 - then MULTI main/1: then RX packet
    /// </summary>
    public byte flags
    {
        // The property returns the whole byte, so callers must mask out the bit fields named in
        // the summary. For example, with flags = 0x43, bit0 is 1, relayStatus = (0x43 >> 1) & 0x1F
        // = 1, and bit6 is 1.
        get => Underlying.Span[BytePtr + 1];
        set => Underlying.Span[BytePtr + 1] = value;
    }
    public byte node_idx
    {
        get => Underlying.Span[BytePtr + 2];
        set => Underlying.Span[BytePtr + 2] = value;
    }
    public byte radio_frame
    {
        get => Underlying.Span[BytePtr + 3];
        set => Underlying.Span[BytePtr + 3] = value;
    }
    public byte radio_dbg
    {
        get => Underlying.Span[BytePtr + 4];
        set => Underlying.Span[BytePtr + 4] = value;
    }
    /// <summary>
    /// ArrayWrapper (uint16) - no separate structure; primitive element type
    /// </summary>
    public ArrayWrapper<ushort> unsafe_mem { get; }
    /// <summary>
    /// ArrayWrapper (uint8) - no separate structure; primitive element type
    /// </summary>
    public ArrayWrapper<byte> unsafe_del { get; }
    /// <summary>
    /// pl spans bit 120 to bit 480 (byte 15 to byte 60), which is 45 bytes, because shash follows
    /// at byte 60.
    /// </summary>
    public RadioNormalPacketFullPayload pl { get; }
    public uint shash
    {
        // shash is the 4 bytes just before crc, which starts at byte 64.
        get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 60);
        set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 60, value);
    }
    public ArrayWrapper<byte> crc { get; }

    /// <summary>
    /// unsafe_mem starts at byte 5, an odd offset, so its u16 elements are not 2-byte aligned
    /// within the packet.
    /// </summary>
    public RadioNormalPacketFull(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // Custom-type fields
        unsafe_mem = new ArrayWrapper<ushort>(bitIdx + 40, underlying, 4);
        // Custom-type fields
        unsafe_del = new ArrayWrapper<byte>(bitIdx + 104, underlying, 2);
        // Chained sub-structs
        pl = new RadioNormalPacketFullPayload(underlying, bitIdx + 120);
        // Custom-type fields
        crc = new ArrayWrapper<byte>(bitIdx + 512, underlying, 3);
    }
    /// <summary>
    /// Wraps data without copying, so the array is read and written in place.
    /// </summary>
    public RadioNormalPacketFull(byte[] data) : this(new Memory<byte>(data), 0) { }
    public RadioNormalPacketFull() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var pad = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendFormat((pad + "pkt_length:").PadRight(40) + "{0,-30} # {1}\n", hex ? $"0x{pkt_length:X2}" : pkt_length, "u8");
        sb.AppendFormat((pad + "flags:").PadRight(40) + "{0,-30} # {1}\n", hex ? $"0x{flags:X2}" : flags, "u8");
        sb.AppendFormat((pad + "node_idx:").PadRight(40) + "{0,-30} # {1}\n", hex ? $"0x{node_idx:X2}" : node_idx, "u8");
        sb.AppendFormat((pad + "radio_frame:").PadRight(40) + "{0,-30} # {1}\n", hex ? $"0x{radio_frame:X2}" : radio_frame, "u8");
        sb.AppendFormat((pad + "radio_dbg:").PadRight(40) + "{0,-30} # {1}\n", hex ? $"0x{radio_dbg:X2}" : radio_dbg, "u8");
        sb.AppendLine($"{pad}unsafe_mem: # ushort");
        sb.AppendLine($"{unsafe_mem.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}unsafe_del: # byte");
        sb.AppendLine($"{unsafe_del.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}pl: # RadioNormalPacketFullPayload");
        sb.AppendLine($"{pl.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((pad + "shash:").PadRight(40) + "{0,-30} # {1}\n", hex ? $"0x{shash:X8}" : shash, "u32");
        sb.AppendLine($"{pad}crc: # byte");
        sb.AppendLine($"{crc.PrettyPrint(indent + 2, hex)}");
        return sb.ToString().Trim('\n');
    }
}

/// <summary>
/// Packet stripped of reporting side of sync command data - used for transmitting before those values are available
/// </summary>
public class RadioNormalPacketLimited : StructWrapper
{
    /// <summary>
    /// Keeps the same first 15 bytes as the full packet, but its payload is 25 bytes (bits
    /// 120-319). shash therefore moves from byte 60 to byte 40 and crc from byte 64 to byte 44, and
    /// 44 + 3 = 47.
    /// </summary>
    public const int SizeBits = 376;
    public const int SizeBytes = 47;
    protected override int SizeBytesLocal => SizeBytes;

    public byte pkt_length
    {
        get => Underlying.Span[BytePtr + 0];
        set => Underlying.Span[BytePtr + 0] = value;
    }
    /// <summary>
    /// bit0: All ON,  bits1..5: relayStatus, bit6: 0 - then MULTI main/1: then RX packet
    /// </summary>
    public byte flags
    {
        get => Underlying.Span[BytePtr + 1];
        set => Underlying.Span[BytePtr + 1] = value;
    }
    public byte node_idx
    {
        get => Underlying.Span[BytePtr + 2];
        set => Underlying.Span[BytePtr + 2] = value;
    }
    public byte radio_frame
    {
        get => Underlying.Span[BytePtr + 3];
        set => Underlying.Span[BytePtr + 3] = value;
    }
    public byte radio_dbg
    {
        get => Underlying.Span[BytePtr + 4];
        set => Underlying.Span[BytePtr + 4] = value;
    }
    /// <summary>
    /// ArrayWrapper (uint16) - no separate structure; primitive element type
    /// </summary>
    public ArrayWrapper<ushort> unsafe_mem { get; }
    /// <summary>
    /// ArrayWrapper (uint8) - no separate structure; primitive element type
    /// </summary>
    public ArrayWrapper<byte> unsafe_del { get; }
    public RadioNormalPacketLimitedPayload pl { get; }
    public uint shash
    {
        // Offset 40 here versus 60 in RadioNormalPacketFull, so code reading shash or crc must use
        // the class that matches the packet actually in the buffer.
        get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 40);
        set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 40, value);
    }
    public ArrayWrapper<byte> crc { get; }

    /// <summary>
    /// Only the crc bit offset (352 = byte 44) differs from the full packet's constructor; pl
    /// starts at the same bit 120.
    /// </summary>
    public RadioNormalPacketLimited(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // Custom-type fields
        unsafe_mem = new ArrayWrapper<ushort>(bitIdx + 40, underlying, 4);
        // Custom-type fields
        unsafe_del = new ArrayWrapper<byte>(bitIdx + 104, underlying, 2);
        // Chained sub-structs
        pl = new RadioNormalPacketLimitedPayload(underlying, bitIdx + 120);
        // Custom-type fields
        crc = new ArrayWrapper<byte>(bitIdx + 352, underlying, 3);
    }
    public RadioNormalPacketLimited(byte[] data) : this(new Memory<byte>(data), 0) { }
    public RadioNormalPacketLimited() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var pad = new string(' ', indent);
        var sb = new StringBuilder();
        // The output has the same shape as the full packet's, so the two can be compared line by
        // line.
        sb.AppendFormat((pad + "pkt_length:").PadRight(40) + "{0,-30} # {1}\n", hex ? $"0x{pkt_length:X2}" : pkt_length, "u8");
        sb.AppendFormat((pad + "flags:").PadRight(40) + "{0,-30} # {1}\n", hex ? $"0x{flags:X2}" : flags, "u8");
        sb.AppendFormat((pad + "node_idx:").PadRight(40) + "{0,-30} # {1}\n", hex ? $"0x{node_idx:X2}" : node_idx, "u8");
        sb.AppendFormat((pad + "radio_frame:").PadRight(40) + "{0,-30} # {1}\n", hex ? $"0x{radio_frame:X2}" : radio_frame, "u8");
        sb.AppendFormat((pad + "radio_dbg:").PadRight(40) + "{0,-30} # {1}\n", hex ? $"0x{radio_dbg:X2}" : radio_dbg, "u8");
        sb.AppendLine($"{pad}unsafe_mem: # ushort");
        sb.AppendLine($"{unsafe_mem.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}unsafe_del: # byte");
        sb.AppendLine($"{unsafe_del.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}pl: # RadioNormalPacketLimitedPayload");
        sb.AppendLine($"{pl.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((pad + "shash:").PadRight(40) + "{0,-30} # {1}\n", hex ? $"0x{shash:X8}" : shash, "u32");
        sb.AppendLine($"{pad}crc: # byte");
        sb.AppendLine($"{crc.PrettyPrint(indent + 2, hex)}");
        return sb.ToString().Trim('\n');
    }
}

/// <summary>
/// Delay Packet
/// </summary>
public class SimpleCAN_DelayPacket : StructWrapper
{
    /// <summary>
    /// 16 bytes: the embedded SimpleCAN_Packet view at byte 0, then ftick_idx at byte 12 and
    /// rx_slot at byte 13. Bytes 14 and 15 have no accessor.
    /// </summary>
    public const int SizeBits = 128;
    public const int SizeBytes = 16;
    protected override int SizeBytesLocal => SizeBytes;

    /// <summary>
    /// We buffer if the packet doesn't match what we expect, for debug
    /// </summary>
    public SimpleCAN_Packet pkt { get; }
    public byte ftick_idx
    {
        get => Underlying.Span[BytePtr + 12];
        set => Underlying.Span[BytePtr + 12] = value;
    }
    public byte rx_slot
    {
        get => Underlying.Span[BytePtr + 13];
        set => Underlying.Span[BytePtr + 13] = value;
    }

    /// <summary>
    /// pkt shares this buffer from bit 0, so bytes placed at the start of the buffer are readable
    /// through pkt without another copy.
    /// </summary>
    public SimpleCAN_DelayPacket(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // Chained sub-structs
        pkt = new SimpleCAN_Packet(underlying, bitIdx + 0);
    }
    public SimpleCAN_DelayPacket(byte[] data) : this(new Memory<byte>(data), 0) { }
    public SimpleCAN_DelayPacket() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

    /// <summary>
    /// Prints pkt nested first, then the two trailing byte fields at this level.
    /// </summary>
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var pad = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{pad}pkt: # SimpleCAN_Packet");
        sb.AppendLine($"{pkt.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((pad + "ftick_idx:").PadRight(40) + "{0,-30} # {1}\n", hex ? $"0x{ftick_idx:X2}" : ftick_idx, "u8");
        sb.AppendFormat((pad + "rx_slot:").PadRight(40) + "{0,-30} # {1}\n", hex ? $"0x{rx_slot:X2}" : rx_slot, "u8");
        return sb.ToString().Trim('\n');
    }
}

/// <summary>
/// Non-CRC data: message common part (32 bytes total)
/// </summary>
public class C2C_CPU1NonCRCDataInEnd1 : StructWrapper
{
    /// <summary>
    /// 32 bytes with no fields at distinct offsets: every view below starts at bit 0.
    /// </summary>
    public const int SizeBits = 256;
    public const int SizeBytes = 32;
    protected override int SizeBytesLocal => SizeBytes;

    /// <summary>
    /// ArrayWrapper (uint8) - no separate structure; primitive element type
    /// </summary>
    public ArrayWrapper<byte> d { get; }
    /// <summary>
    /// header, small_pkt, nrml_pkt and timer_info all overlay the same bytes, like a C union, so
    /// writing through one changes what the others and d read back.
    /// </summary>
    public C2C_PktCommonInEnd header { get; }
    public C2C_SmallPktInTheEnd small_pkt { get; }
    public C2C_NrmlPktInTheEnd nrml_pkt { get; }
    public C2C_TimerInfo timer_info { get; }

    /// <summary>
    /// d spans all SizeBytes (32) bytes as raw u8 values, giving byte-level access to whatever the
    /// overlays describe.
    /// </summary>
    public C2C_CPU1NonCRCDataInEnd1(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // Custom-type fields
        d = new ArrayWrapper<byte>(bitIdx + 0, underlying, SizeBytes);
        // Chained sub-structs
        header = new C2C_PktCommonInEnd(underlying, bitIdx + 0);
        // Chained sub-structs
        small_pkt = new C2C_SmallPktInTheEnd(underlying, bitIdx + 0);
        // Chained sub-structs
        nrml_pkt = new C2C_NrmlPktInTheEnd(underlying, bitIdx + 0);
        // Chained sub-structs
        timer_info = new C2C_TimerInfo(underlying, bitIdx + 0);
    }
    public C2C_CPU1NonCRCDataInEnd1(byte[] data) : this(new Memory<byte>(data), 0) { }
    public C2C_CPU1NonCRCDataInEnd1() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

    /// <summary>
    /// Prints d and then every overlay, so the same 32 bytes appear several times under different
    /// interpretations, one after another.
    /// </summary>
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var pad = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{pad}d: # byte");
        sb.AppendLine($"{d.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}header: # C2C_PktCommonInEnd");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}small_pkt: # C2C_SmallPktInTheEnd");
        sb.AppendLine($"{small_pkt.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}nrml_pkt: # C2C_NrmlPktInTheEnd");
        sb.AppendLine($"{nrml_pkt.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}timer_info: # C2C_TimerInfo");
        sb.AppendLine($"{timer_info.PrettyPrint(indent + 2, hex)}");
        return sb.ToString().Trim('\n');
    }
}
