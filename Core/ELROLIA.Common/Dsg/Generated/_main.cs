/*
 * Provides fixed-size binary records as views over a shared Memory<byte> buffer, so fields are
 * read and written in place. Each class takes the buffer and a starting bit index. Scalar fields
 * read or write at fixed byte offsets from that start. Nested records and arrays are built once in
 * the constructor at the parent's bit index plus the field's bit offset, so every child views the
 * same bytes as its parent. Union classes give all members the same start, making them alternative
 * readings of one region, and PrettyPrint walks fields in layout order, recursing into children
 * with two more spaces of indent.
 */
#nullable enable

using System;

using ELROLIA.Common.Dsg;
using ELROLIA.Common.Dsg.Generated;
using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated {
/// <summary>
/// union CAN_Cfg_CmdsUnion
/// </summary>
public class CAN_Cfg_CmdsUnion : StructWrapper
{
    /// <summary>
    /// Eight bytes is exactly the span of raw (two 32-bit words), so raw exposes the whole union
    /// undecoded.
    /// </summary>
    public const int SizeBits = 64;
    public const int SizeBytes = 8;
    protected override int SizeBytesLocal => 8;
    public ArrayWrapper<uint> raw { get; }
    public CAN_Cfg_EnterCfgModeReq enter_cfg_mode_req { get; }
    public CAN_Cfg_AssignAddressReq assign_address_req { get; }
    public CAN_Cfg_Header header { get; }
    public CAN_Cfg_OutXferReq out_xfer_req { get; }
    public CAN_Cfg_OutXferAns out_xfer_ans { get; }
    public CAN_Cfg_PollInXferReq poll_in_req { get; }
    public CAN_Cfg_PollInXferAns poll_in_ans { get; }
    public CAN_Cfg_PingReq ping_req { get; }
    /// <summary>
    /// Every member is built on the same buffer and the same bitIdx with no offset, so all nine
    /// views overlay the same eight bytes; a write through ping_req changes what header, raw and
    /// the rest read back, and nothing in this class chooses which view is meaningful.
    /// </summary>
    public CAN_Cfg_CmdsUnion(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // ArrayWrapper takes the bit index first and the buffer second, the reverse of the struct
        // constructors; 2 is the element count, giving 2 × 4 = 8 bytes.
        raw = new ArrayWrapper<uint>(bitIdx, underlying, 2);
        enter_cfg_mode_req = new CAN_Cfg_EnterCfgModeReq(underlying, bitIdx);
        assign_address_req = new CAN_Cfg_AssignAddressReq(underlying, bitIdx);
        header = new CAN_Cfg_Header(underlying, bitIdx);
        out_xfer_req = new CAN_Cfg_OutXferReq(underlying, bitIdx);
        out_xfer_ans = new CAN_Cfg_OutXferAns(underlying, bitIdx);
        poll_in_req = new CAN_Cfg_PollInXferReq(underlying, bitIdx);
        poll_in_ans = new CAN_Cfg_PollInXferAns(underlying, bitIdx);
        ping_req = new CAN_Cfg_PingReq(underlying, bitIdx);
        
    }
    /// <summary>
    /// Views the caller's array from bit 0; a Memory over an array does not copy it, so every
    /// setter writes straight into that array.
    /// </summary>
    public CAN_Cfg_CmdsUnion(byte[] data) : this(new Memory<byte>(data), 0) {}
    /// <summary>
    /// Allocates a zero-filled buffer of exactly SizeBytes, so every field of a fresh instance
    /// reads as zero.
    /// </summary>
    public CAN_Cfg_CmdsUnion() : this(new Memory<byte>(new byte[8]), 0) {}

    /// <summary>
    /// Because the members share storage, the same eight bytes are printed once per view, each
    /// under its own label line with the nested block indented two more spaces.
    /// </summary>
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string pad = new string(' ', indent);
        var sb  = new System.Text.StringBuilder();

        sb.AppendLine($"{pad}raw: # uint");
        sb.AppendLine($"{raw.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}enter_cfg_mode_req: # CAN_Cfg_EnterCfgModeReq");
        sb.AppendLine($"{enter_cfg_mode_req.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}assign_address_req: # CAN_Cfg_AssignAddressReq");
        sb.AppendLine($"{assign_address_req.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}header: # CAN_Cfg_Header");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}out_xfer_req: # CAN_Cfg_OutXferReq");
        sb.AppendLine($"{out_xfer_req.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}out_xfer_ans: # CAN_Cfg_OutXferAns");
        sb.AppendLine($"{out_xfer_ans.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}poll_in_req: # CAN_Cfg_PollInXferReq");
        sb.AppendLine($"{poll_in_req.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}poll_in_ans: # CAN_Cfg_PollInXferAns");
        sb.AppendLine($"{poll_in_ans.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}ping_req: # CAN_Cfg_PingReq");
        sb.AppendLine($"{ping_req.PrettyPrint(indent + 2, hex)}");

        // Strips '\n' characters from both ends so a parent that embeds this text with AppendLine
        // gets no empty line after the block.
        return sb.ToString().Trim('\n');
    }
}
}

namespace ELROLIA.Common.Dsg.Generated {
/// <summary>
/// union GBC_ChannelStatVars_CPU1 // 32 bits
/// </summary>
public class GBC_ChannelStatVars_CPU1 : StructWrapper
{
    public const int SizeBits = 32;
    public const int SizeBytes = 4;
    protected override int SizeBytesLocal => 4;
    /// <summary>
    /// Point-to-point stat.
    /// </summary>
    public P2PStatVars_CPU1 p2p { get; }
    /// <summary>
    /// B-cast stat.
    /// </summary>
    public BCastStatVars_CPU1 bcast { get; }
    /// <summary>
    /// Both statistics views start at bitIdx and cover the same 4 bytes; nothing here selects
    /// between p2p and bcast.
    /// </summary>
    public GBC_ChannelStatVars_CPU1(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        p2p = new P2PStatVars_CPU1(underlying, bitIdx);
        bcast = new BCastStatVars_CPU1(underlying, bitIdx);
        
    }
    /// <summary>
    /// Wraps the caller's array without copying, starting at bit 0.
    /// </summary>
    public GBC_ChannelStatVars_CPU1(byte[] data) : this(new Memory<byte>(data), 0) {}
    public GBC_ChannelStatVars_CPU1() : this(new Memory<byte>(new byte[4]), 0) {}

    /// <summary>
    /// Each member prints its own reading of the shared 4 bytes, p2p first, then bcast.
    /// </summary>
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string pad = new string(' ', indent);
        var sb  = new System.Text.StringBuilder();

        sb.AppendLine($"{pad}p2p: # P2PStatVars_CPU1");
        sb.AppendLine($"{p2p.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}bcast: # BCastStatVars_CPU1");
        sb.AppendLine($"{bcast.PrettyPrint(indent + 2, hex)}");

        return sb.ToString().Trim('\n');
    }
}
}

namespace ELROLIA.Common.Dsg.Generated {
/// <summary>
/// union GBC_ChannelVarsU_CPU2 // 64 bits
/// </summary>
public class GBC_ChannelVarsU_CPU2 : StructWrapper
{
    public const int SizeBits = 64;
    public const int SizeBytes = 8;
    protected override int SizeBytesLocal => 8;
    /// <summary>
    /// Point-to-point channel variables.
    /// </summary>
    public P2PVars_CPU2 p2p { get; }
    /// <summary>
    /// B-cast channel variables.
    /// </summary>
    public BCastVars_CPU2 bcast { get; }
    /// <summary>
    /// p2p and bcast overlay the same 8 bytes from bitIdx, so writing one view alters what the
    /// other reads.
    /// </summary>
    public GBC_ChannelVarsU_CPU2(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        p2p = new P2PVars_CPU2(underlying, bitIdx);
        bcast = new BCastVars_CPU2(underlying, bitIdx);
        
    }
    /// <summary>
    /// Wraps the caller's array without copying, starting at bit 0.
    /// </summary>
    public GBC_ChannelVarsU_CPU2(byte[] data) : this(new Memory<byte>(data), 0) {}
    public GBC_ChannelVarsU_CPU2() : this(new Memory<byte>(new byte[8]), 0) {}

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string pad = new string(' ', indent);
        var sb  = new System.Text.StringBuilder();

        sb.AppendLine($"{pad}p2p: # P2PVars_CPU2");
        sb.AppendLine($"{p2p.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}bcast: # BCastVars_CPU2");
        sb.AppendLine($"{bcast.PrettyPrint(indent + 2, hex)}");

        return sb.ToString().Trim('\n');
    }
}
}

namespace ELROLIA.Common.Dsg.Generated {
/// <summary>
/// union RadioSmallPacketPayload {
/// </summary>
public class RadioSmallPacketPayload : StructWrapper
{
    /// <summary>
    /// 40 bits is five bytes, not a multiple of a 32-bit word, so the default constructor allocates
    /// exactly 5 bytes.
    /// </summary>
    public const int SizeBits = 40;
    public const int SizeBytes = 5;
    protected override int SizeBytesLocal => 5;
    public RadioSmallPacketPayload00 t00 { get; }
    public RadioSmallPacketPayload01 t01 { get; }
    public RadioSmallPacketPayload10 t10 { get; }
    public RadioSmallPacketPayload11 t11 { get; }
    /// <summary>
    /// The four variants all start at bitIdx and overlay the same 5 bytes; this class does not
    /// decide which one applies.
    /// </summary>
    public RadioSmallPacketPayload(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        t00 = new RadioSmallPacketPayload00(underlying, bitIdx);
        t01 = new RadioSmallPacketPayload01(underlying, bitIdx);
        t10 = new RadioSmallPacketPayload10(underlying, bitIdx);
        t11 = new RadioSmallPacketPayload11(underlying, bitIdx);
        
    }
    public RadioSmallPacketPayload(byte[] data) : this(new Memory<byte>(data), 0) {}
    public RadioSmallPacketPayload() : this(new Memory<byte>(new byte[5]), 0) {}

    /// <summary>
    /// Prints all four readings of the same 5 bytes in order t00, t01, t10, t11.
    /// </summary>
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string pad = new string(' ', indent);
        var sb  = new System.Text.StringBuilder();

        sb.AppendLine($"{pad}t00: # RadioSmallPacketPayload00");
        sb.AppendLine($"{t00.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}t01: # RadioSmallPacketPayload01");
        sb.AppendLine($"{t01.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}t10: # RadioSmallPacketPayload10");
        sb.AppendLine($"{t10.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}t11: # RadioSmallPacketPayload11");
        sb.AppendLine($"{t11.PrettyPrint(indent + 2, hex)}");

        return sb.ToString().Trim('\n');
    }
}
}

namespace ELROLIA.Common.Dsg.Generated {
/// <summary>
/// union SimpleCAN_PayloadUnion // 64 bits
/// </summary>
public class SimpleCAN_PayloadUnion : StructWrapper
{
    public const int SizeBits = 64;
    public const int SizeBytes = 8;
    protected override int SizeBytesLocal => 8;
    public SimpleCAN_Memory memory_pkt { get; }
    public SimpleCAN_TimeSync sync_pkt { get; }
    public ArrayWrapper<uint> raw { get; }
    /// <summary>
    /// memory_pkt, sync_pkt and raw share the start bit; raw (two 32-bit words) covers all 8 bytes,
    /// which gives an undecoded view of whatever the typed members hold.
    /// </summary>
    public SimpleCAN_PayloadUnion(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        memory_pkt = new SimpleCAN_Memory(underlying, bitIdx);
        sync_pkt = new SimpleCAN_TimeSync(underlying, bitIdx);
        // Unlike CAN_Cfg_CmdsUnion, raw is built last here, and it is printed last as well;
        // construction order does not matter because no view copies data.
        raw = new ArrayWrapper<uint>(bitIdx, underlying, 2);
        
    }
    public SimpleCAN_PayloadUnion(byte[] data) : this(new Memory<byte>(data), 0) {}
    public SimpleCAN_PayloadUnion() : this(new Memory<byte>(new byte[8]), 0) {}

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string pad = new string(' ', indent);
        var sb  = new System.Text.StringBuilder();

        sb.AppendLine($"{pad}memory_pkt: # SimpleCAN_Memory");
        sb.AppendLine($"{memory_pkt.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}sync_pkt: # SimpleCAN_TimeSync");
        sb.AppendLine($"{sync_pkt.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}raw: # uint");
        sb.AppendLine($"{raw.PrettyPrint(indent + 2, hex)}");

        return sb.ToString().Trim('\n');
    }
}
}

namespace ELROLIA.Common.Dsg.Generated {
/// <summary>
/// 144-byte settings record: address at byte 0, baud-rate code at byte 1, two pad bytes at 2–3, the
/// blacks block from byte 4, and crc32 in the final bytes 140–143.
/// </summary>
public class Setting_DisplayConnector : StructWrapper
{
    public const int SizeBits = 1152;
    public const int SizeBytes = 144;
    protected override int SizeBytesLocal => SizeBytes;
    public byte modbus_address
    {
        // One byte needs no Get<T> helper, so the span is indexed directly at offset 0.
        get => Underlying.Span[BytePtr];
        set => Underlying.Span[BytePtr] = value;
    }
    public DISPLAY_UART_BAUDRATE baudrate
    {
        // Stored as one byte at offset 1; a byte value that matches no DISPLAY_UART_BAUDRATE
        // member still casts, giving an unnamed enum value that prints as its number.
        get => (DISPLAY_UART_BAUDRATE)Underlying.Get<byte>(BytePtr + 1);
        // Only the enum's numeric value is written, narrowed to a single byte.
        set => Underlying.Set<byte>(BytePtr + 1, (byte) value);
    }
    public ArrayWrapper<byte> pad { get; }
    public BlackChannels blacks { get; }
    public uint crc32
    {
        // Offset 140 plus 4 bytes ends exactly at SizeBytes 144, so crc32 is the last field;
        // nothing here computes or checks it, and the setter stores whatever is given.
        get => Underlying.Get<uint>(BytePtr + 140);
        set => Underlying.Set<uint>(BytePtr + 140, value);
    }
    
    
    public Setting_DisplayConnector(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // Bit 16 is byte 2; two pad bytes fill 2–3, so blacks begins at byte 4.
        pad = new ArrayWrapper<byte>(16 + bitIdx, underlying, 2);
        // Bit 32 is byte 4; with crc32 at byte 140, blacks occupies the 136 bytes in between.
        blacks = new BlackChannels(underlying, 32 + bitIdx);
        
    }
    public Setting_DisplayConnector(byte[] data) : this(new Memory<byte>(data), 0) {}
    public Setting_DisplayConnector() : this(new Memory<byte>(new byte[144]), 0) {}

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        // This local pad string hides the pad field inside the method, which is why the array is
        // reached as this.pad below.
        string pad = new string(' ', indent);
        var sb  = new System.Text.StringBuilder();

        // The label is padded to 40 columns and the value is left-aligned in 30, followed by the
        // wire type; hex uses X2 for one byte, so address 17 prints 0x11.
        sb.AppendFormat((pad + "modbus_address:").PadRight(40) + "{0,-30} # u8\n" , hex ? $"0x{modbus_address:X2}" : modbus_address );
        // Without hex, AppendFormat prints the enum by name; with hex, it is cast back to byte
        // first so X2 applies.
        sb.AppendFormat((pad + "baudrate:").PadRight(40) + "{0,-30} # u8\n" , hex ? $"0x{(byte)baudrate:X2}" : baudrate );
        sb.AppendLine($"{pad}pad: # byte");
        sb.AppendLine($"{this.pad.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}blacks: # BlackChannels");
        sb.AppendLine($"{blacks.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((pad + "crc32:").PadRight(40) + "{0,-30} # u32\n" , hex ? $"0x{crc32:X8}" : crc32 );

        return sb.ToString().Trim('\n');
    }
}
}

namespace ELROLIA.Common.Dsg.Generated {
/// <summary>
/// 20-byte packet: channel index at byte 0, type code at byte 1, a 16-bit spare at bytes 2–3, and
/// the payload block from byte 4 to the end.
/// </summary>
public class C2C_CPU1GeneralBlackChannelPkt : StructWrapper
{
    public const int SizeBits = 160;
    public const int SizeBytes = 20;
    protected override int SizeBytesLocal => SizeBytes;
    /// <summary>
    /// black channel index - replacement for CAN ID
    /// </summary>
    public byte bl_ch_idx
    {
        get => Underlying.Span[BytePtr];
        set => Underlying.Span[BytePtr] = value;
    }
    /// <summary>
    /// The type code is one byte; an undefined code reads back as an unnamed enum value rather than
    /// failing.
    /// </summary>
    public GBC_PKT_TYPE valid_typ
    {
        get => (GBC_PKT_TYPE)Underlying.Get<byte>(BytePtr + 1);
        set => Underlying.Set<byte>(BytePtr + 1, (byte) value);
    }
    /// <summary>
    /// free spacee - may be repurposed (probably as vector index)
    /// </summary>
    public ushort _pad
    {
        get => Underlying.Get<ushort>(BytePtr + 2);
        set => Underlying.Set<ushort>(BytePtr + 2, value);
    }
    /// <summary>
    /// Named 'payload' because this covers all kinds of two 8-byte payloads here
    /// 
    /// WARNING: every time new packet is added, the packet formation order, i.e.
    /// 'switch' part in #Consume_C2C_Data_On_Neighbor MUST BE CHECKED TO MATCH
    /// order of these packets!!!
    /// </summary>
    public C2C_GBC_Packets payload { get; }
    public C2C_CPU1GeneralBlackChannelPkt(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // Bit 32 is byte 4, after the four header bytes, leaving 20 − 4 = 16 bytes for payload.
        payload = new C2C_GBC_Packets(underlying, 32 + bitIdx);
        
    }
    public C2C_CPU1GeneralBlackChannelPkt(byte[] data) : this(new Memory<byte>(data), 0) {}
    public C2C_CPU1GeneralBlackChannelPkt() : this(new Memory<byte>(new byte[20]), 0) {}

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string pad = new string(' ', indent);
        var sb  = new System.Text.StringBuilder();

        sb.AppendFormat((pad + "bl_ch_idx:").PadRight(40) + "{0,-30} # u8\n" , hex ? $"0x{bl_ch_idx:X2}" : bl_ch_idx );
        sb.AppendFormat((pad + "valid_typ:").PadRight(40) + "{0,-30} # u8\n" , hex ? $"0x{(byte)valid_typ:X2}" : valid_typ );
        // X4 matches the two bytes of _pad, so a value of 258 prints as 0x0102.
        sb.AppendFormat((pad + "_pad:").PadRight(40) + "{0,-30} # u16\n" , hex ? $"0x{_pad:X4}" : _pad );
        sb.AppendLine($"{pad}payload: # C2C_GBC_Packets");
        sb.AppendLine($"{payload.PrettyPrint(indent + 2, hex)}");

        return sb.ToString().Trim('\n');
    }
}
}

namespace ELROLIA.Common.Dsg.Generated {
/// <summary>
/// 148-byte record whose field offsets follow from the bit positions in the constructor, with
/// scalar fields at bytes 12 and 15 filling the gaps between blocks.
/// </summary>
public class C2C_CPU2To1Data : StructWrapper
{
    public const int SizeBits = 1184;
    public const int SizeBytes = 148;
    protected override int SizeBytesLocal => SizeBytes;
    public C2CHeader header { get; }
    public C2C_CPU2EarlyNonCRCData nocrc_data_start { get; }
    public byte pktCounter
    {
        // Byte 12 follows nocrc_data_start, which begins at byte 8 (bit 64), so that block spans
        // bytes 8–11 after the 8-byte header.
        get => Underlying.Span[BytePtr + 12];
        set => Underlying.Span[BytePtr + 12] = value;
    }
    public ArrayWrapper<byte> pad { get; }
    public byte dbg_index
    {
        // Byte 15 sits between the pad bytes at 13–14 and dbg_data at byte 16.
        get => Underlying.Span[BytePtr + 15];
        set => Underlying.Span[BytePtr + 15] = value;
    }
    public ArrayWrapper<uint> dbg_data { get; }
    public C2C_SignalsFromCPU2 signals_from_cpu2 { get; }
    public C2C_CPU2DirectPayload payload { get; }
    public ArrayWrapper<byte> test_vectors { get; }
    public ArrayWrapper<uint> fill_up { get; }
    public C2C_CPU2NonCRCDataInEnd1 nocrc_data_end1 { get; }
    public C2C_CPU2NonCRCDataInEnd2 nocrc_data_end2 { get; }
    /// <summary>
    /// Dividing each bit offset by 8 gives the byte layout: signals at 32, payload at 56,
    /// test_vectors at 100, fill_up at 116, and the two trailing blocks at 132 and 142; each
    /// block's size is the gap to the next, e.g. payload spans 100 − 56 = 44 bytes.
    /// </summary>
    public C2C_CPU2To1Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        header = new C2CHeader(underlying, bitIdx);
        nocrc_data_start = new C2C_CPU2EarlyNonCRCData(underlying, 64 + bitIdx);
        // Bit 104 is byte 13, directly after pktCounter; two bytes fill 13–14.
        pad = new ArrayWrapper<byte>(104 + bitIdx, underlying, 2);
        // Four 32-bit words from byte 16 cover bytes 16–31 and end where signals_from_cpu2 begins
        // at bit 256.
        dbg_data = new ArrayWrapper<uint>(128 + bitIdx, underlying, 4);
        signals_from_cpu2 = new C2C_SignalsFromCPU2(underlying, 256 + bitIdx);
        payload = new C2C_CPU2DirectPayload(underlying, 448 + bitIdx);
        // Sixteen single bytes from byte 100 cover bytes 100–115, ending at fill_up's start, bit
        // 928.
        test_vectors = new ArrayWrapper<byte>(800 + bitIdx, underlying, 16);
        fill_up = new ArrayWrapper<uint>(928 + bitIdx, underlying, 4);
        // Bit 1056 is byte 132, right after fill_up's four words at 116–131; this block runs 10
        // bytes to byte 142.
        nocrc_data_end1 = new C2C_CPU2NonCRCDataInEnd1(underlying, 1056 + bitIdx);
        // Starting at byte 142, this block takes the remaining 148 − 142 = 6 bytes.
        nocrc_data_end2 = new C2C_CPU2NonCRCDataInEnd2(underlying, 1136 + bitIdx);
        
    }
    public C2C_CPU2To1Data(byte[] data) : this(new Memory<byte>(data), 0) {}
    public C2C_CPU2To1Data() : this(new Memory<byte>(new byte[148]), 0) {}

    /// <summary>
    /// Prints fields in offset order, so the listing reads top to bottom as the bytes lie in
    /// memory.
    /// </summary>
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string pad = new string(' ', indent);
        var sb  = new System.Text.StringBuilder();

        sb.AppendLine($"{pad}header: # C2CHeader");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}nocrc_data_start: # C2C_CPU2EarlyNonCRCData");
        sb.AppendLine($"{nocrc_data_start.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((pad + "pktCounter:").PadRight(40) + "{0,-30} # u8\n" , hex ? $"0x{pktCounter:X2}" : pktCounter );
        sb.AppendLine($"{pad}pad: # byte");
        sb.AppendLine($"{this.pad.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((pad + "dbg_index:").PadRight(40) + "{0,-30} # u8\n" , hex ? $"0x{dbg_index:X2}" : dbg_index );
        sb.AppendLine($"{pad}dbg_data: # uint");
        sb.AppendLine($"{dbg_data.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}signals_from_cpu2: # C2C_SignalsFromCPU2");
        sb.AppendLine($"{signals_from_cpu2.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}payload: # C2C_CPU2DirectPayload");
        sb.AppendLine($"{payload.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}test_vectors: # byte");
        sb.AppendLine($"{test_vectors.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}fill_up: # uint");
        sb.AppendLine($"{fill_up.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}nocrc_data_end1: # C2C_CPU2NonCRCDataInEnd1");
        sb.AppendLine($"{nocrc_data_end1.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}nocrc_data_end2: # C2C_CPU2NonCRCDataInEnd2");
        sb.AppendLine($"{nocrc_data_end2.PrettyPrint(indent + 2, hex)}");

        return sb.ToString().Trim('\n');
    }
}
}

namespace ELROLIA.Common.Dsg.Generated {
/// <summary>
/// 32-byte record: a common header in bytes 0–1, then the variant block from bit 16 (byte 2), which
/// fills the remaining 30 bytes.
/// </summary>
public class C2C_NrmlPktInTheEnd : StructWrapper
{
    public const int SizeBits = 256;
    public const int SizeBytes = 32;
    protected override int SizeBytesLocal => SizeBytes;
    public C2C_PktCommonInEnd header { get; }
    public C2C_NrmlPktVariant nrml_pkt_variant { get; }
    public C2C_NrmlPktInTheEnd(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        header = new C2C_PktCommonInEnd(underlying, bitIdx);
        // The variant's start is offset by 16 bits, unlike the union classes whose members all
        // share bitIdx.
        nrml_pkt_variant = new C2C_NrmlPktVariant(underlying, 16 + bitIdx);
        
    }
    public C2C_NrmlPktInTheEnd(byte[] data) : this(new Memory<byte>(data), 0) {}
    public C2C_NrmlPktInTheEnd() : this(new Memory<byte>(new byte[32]), 0) {}

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string pad = new string(' ', indent);
        var sb  = new System.Text.StringBuilder();

        sb.AppendLine($"{pad}header: # C2C_PktCommonInEnd");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}nrml_pkt_variant: # C2C_NrmlPktVariant");
        sb.AppendLine($"{nrml_pkt_variant.PrettyPrint(indent + 2, hex)}");

        return sb.ToString().Trim('\n');
    }
}
}

namespace ELROLIA.Common.Dsg.Generated {
/// <summary>
/// Total size = 2 + 2 + 4 + 4 + 4 + ... = 84 bytes
/// </summary>
public class CAN_CfgTunnelState : StructWrapper
{
    /// <summary>
    /// 84 bytes: bytes 6–7 have no accessor, so tmo_current sits at offset 8 after baud_kbits at
    /// 4–5.
    /// </summary>
    public const int SizeBits = 672;
    public const int SizeBytes = 84;
    protected override int SizeBytesLocal => SizeBytes;
    /// <summary>
    /// Kept as a raw byte with no enum type, so PrettyPrint shows only its number.
    /// </summary>
    public byte state
    {
        get => Underlying.Span[BytePtr];
        set => Underlying.Span[BytePtr] = value;
    }
    /// <summary>
    /// Current config tunnel session. Will be incremented on new session start. Master must check this
    /// when issuing requests, on any response session ID missmatch, Master must terminate mode and re-enter.
    /// </summary>
    public byte session_id
    {
        get => Underlying.Span[BytePtr + 1];
        set => Underlying.Span[BytePtr + 1] = value;
    }
    public ushort timeout_reset_ms
    {
        // Two-byte values go through Get<ushort>/Set<ushort> at offset 2; the byte order is
        // whatever those helpers use.
        get => Underlying.Get<ushort>(BytePtr + 2);
        set => Underlying.Set<ushort>(BytePtr + 2, value);
    }
    /// <summary>
    /// Applied during requested mode enter.
    /// </summary>
    public ushort baud_kbits
    {
        get => Underlying.Get<ushort>(BytePtr + 4);
        set => Underlying.Set<ushort>(BytePtr + 4, value);
    }
    public uint tmo_current
    {
        get => Underlying.Get<uint>(BytePtr + 8);
        set => Underlying.Set<uint>(BytePtr + 8, value);
    }
    public CAN_Message rx_message { get; }
    public CAN_Message tx_message { get; }
    public uint rx_messages_total
    {
        // Offset 44 follows tx_message, which starts at byte 28 (bit 224) and spans 16 bytes, the
        // same size as rx_message at bytes 12–27.
        get => Underlying.Get<uint>(BytePtr + 44);
        set => Underlying.Set<uint>(BytePtr + 44, value);
    }
    public uint tx_messages_total
    {
        get => Underlying.Get<uint>(BytePtr + 48);
        set => Underlying.Set<uint>(BytePtr + 48, value);
    }
    public CAN_Cfg_XferState xfer_state { get; }
    public CAN_CfgTunnelState(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // Bit 96 is byte 12, directly after tmo_current's bytes 8–11.
        rx_message = new CAN_Message(underlying, 96 + bitIdx);
        tx_message = new CAN_Message(underlying, 224 + bitIdx);
        // Bit 416 is byte 52, after the two 32-bit totals at 44 and 48; xfer_state fills bytes
        // 52–83 up to SizeBytes.
        xfer_state = new CAN_Cfg_XferState(underlying, 416 + bitIdx);
        
    }
    public CAN_CfgTunnelState(byte[] data) : this(new Memory<byte>(data), 0) {}
    public CAN_CfgTunnelState() : this(new Memory<byte>(new byte[84]), 0) {}

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string pad = new string(' ', indent);
        var sb  = new System.Text.StringBuilder();

        sb.AppendFormat((pad + "state:").PadRight(40) + "{0,-30} # u8\n" , hex ? $"0x{state:X2}" : state );
        sb.AppendFormat((pad + "session_id:").PadRight(40) + "{0,-30} # u8\n" , hex ? $"0x{session_id:X2}" : session_id );
        sb.AppendFormat((pad + "timeout_reset_ms:").PadRight(40) + "{0,-30} # u16\n" , hex ? $"0x{timeout_reset_ms:X4}" : timeout_reset_ms );
        sb.AppendFormat((pad + "baud_kbits:").PadRight(40) + "{0,-30} # u16\n" , hex ? $"0x{baud_kbits:X4}" : baud_kbits );
        // X8 pads the 32-bit value to eight hex digits, so 1000 prints as 0x000003E8.
        sb.AppendFormat((pad + "tmo_current:").PadRight(40) + "{0,-30} # u32\n" , hex ? $"0x{tmo_current:X8}" : tmo_current );
        sb.AppendLine($"{pad}rx_message: # CAN_Message");
        sb.AppendLine($"{rx_message.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}tx_message: # CAN_Message");
        sb.AppendLine($"{tx_message.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((pad + "rx_messages_total:").PadRight(40) + "{0,-30} # u32\n" , hex ? $"0x{rx_messages_total:X8}" : rx_messages_total );
        sb.AppendFormat((pad + "tx_messages_total:").PadRight(40) + "{0,-30} # u32\n" , hex ? $"0x{tx_messages_total:X8}" : tx_messages_total );
        sb.AppendLine($"{pad}xfer_state: # CAN_Cfg_XferState");
        sb.AppendLine($"{xfer_state.PrettyPrint(indent + 2, hex)}");

        return sb.ToString().Trim('\n');
    }
}
}

namespace ELROLIA.Common.Dsg.Generated {
/// <summary>
/// 68 bytes: mcuTrace in bytes 0–63, a one-byte tick difference at byte 64, and three pad bytes at
/// 65–67 that bring the total to 68.
/// </summary>
public class CPU1DebugInfo : StructWrapper
{
    public const int SizeBits = 544;
    public const int SizeBytes = 68;
    protected override int SizeBytesLocal => SizeBytes;
    /// <summary>
    /// Last ten ticks traces containt timing of individual CPU1 cycles
    /// with marks.
    /// </summary>
    public McuTrace mcuTrace { get; }
    public byte ftick_cpu1and2_diff
    {
        get => Underlying.Span[BytePtr + 64];
        set => Underlying.Span[BytePtr + 64] = value;
    }
    public ArrayWrapper<byte> pad { get; }
    public CPU1DebugInfo(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        mcuTrace = new McuTrace(underlying, bitIdx);
        // Bit 520 is byte 65, right after ftick_cpu1and2_diff; three bytes end exactly at 68.
        pad = new ArrayWrapper<byte>(520 + bitIdx, underlying, 3);
        
    }
    public CPU1DebugInfo(byte[] data) : this(new Memory<byte>(data), 0) {}
    public CPU1DebugInfo() : this(new Memory<byte>(new byte[68]), 0) {}

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string pad = new string(' ', indent);
        var sb  = new System.Text.StringBuilder();

        sb.AppendLine($"{pad}mcuTrace: # McuTrace");
        sb.AppendLine($"{mcuTrace.PrettyPrint(indent + 2, hex)}");
        // As with the other locals named pad, the string here is the indent, not the pad array
        // printed next.
        sb.AppendFormat((pad + "ftick_cpu1and2_diff:").PadRight(40) + "{0,-30} # u8\n" , hex ? $"0x{ftick_cpu1and2_diff:X2}" : ftick_cpu1and2_diff );
        sb.AppendLine($"{pad}pad: # byte");
        sb.AppendLine($"{this.pad.PrettyPrint(indent + 2, hex)}");

        return sb.ToString().Trim('\n');
    }
}
}

namespace ELROLIA.Common.Dsg.Generated {
/// <summary>
/// DEBUG_CAN_RADIO_INSTANCE_DATA_SIZE = 1228 = 76.75 * 16
/// </summary>
public class CanRadioDbgDataEmbInstance0 : StructWrapper
{
    /// <summary>
    /// 9824 bits is 1228 bytes, the size the default constructor allocates.
    /// </summary>
    public const int SizeBits = 9824;
    public const int SizeBytes = 1228;
    protected override int SizeBytesLocal => SizeBytes;
    public CanRadioNoneRepeatedBank0 not_repeated { get; }
    public CompoundArrayWrapper<CanRadioRepeatedDebugData> repeated { get; }
    public CompoundArrayWrapper<CanRadioPrimaryDebugData> primary_data_from_other_nodes { get; }
    /// <summary>
    /// Index that has been embedded into debug data at runtime by this node. This
    /// index is used to track cross-node issues.
    /// </summary>
    public byte dbg_index
    {
        // Bytes 1225–1227 after this index have no accessor but still count in SizeBytes.
        get => Underlying.Span[BytePtr + 1224];
        set => Underlying.Span[BytePtr + 1224] = value;
    }
    /// <summary>
    /// not_repeated starts at bit 0 and ends before the first array at bit 1600 (byte 200); the
    /// compound arrays take start bit, 256, buffer and a count of 16.
    /// </summary>
    public CanRadioDbgDataEmbInstance0(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        not_repeated = new CanRadioNoneRepeatedBank0(underlying, bitIdx);
        // 16 × 256 bits = 4096 bits = 5696 − 1600, so this array ends exactly where the next one
        // begins.
        repeated = new CompoundArrayWrapper<CanRadioRepeatedDebugData>(1600 + bitIdx, 256, underlying, 16);
        // Starting at bit 5696, another 4096 bits end at bit 9792, which is byte 1224, where
        // dbg_index is read.
        primary_data_from_other_nodes = new CompoundArrayWrapper<CanRadioPrimaryDebugData>(5696 + bitIdx, 256, underlying, 16);
        
    }
    public CanRadioDbgDataEmbInstance0(byte[] data) : this(new Memory<byte>(data), 0) {}
    public CanRadioDbgDataEmbInstance0() : this(new Memory<byte>(new byte[1228]), 0) {}

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string pad = new string(' ', indent);
        var sb  = new System.Text.StringBuilder();

        sb.AppendLine($"{pad}not_repeated: # CanRadioNoneRepeatedBank0");
        sb.AppendLine($"{not_repeated.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}repeated: # CanRadioRepeatedDebugData");
        sb.AppendLine($"{repeated.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{pad}primary_data_from_other_nodes: # CanRadioPrimaryDebugData");
        sb.AppendLine($"{primary_data_from_other_nodes.PrettyPrint(indent + 2, hex)}");
        // dbg_index is printed last, after both arrays, matching its place near the end of the
        // record.
        sb.AppendFormat((pad + "dbg_index:").PadRight(40) + "{0,-30} # u8\n" , hex ? $"0x{dbg_index:X2}" : dbg_index );

        return sb.ToString().Trim('\n');
    }
}
}
