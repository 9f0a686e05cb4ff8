/*
 * Maps fixed-size binary records onto byte buffers. Each class derives from StructWrapper and
 * exposes named fields whose getters and setters read and write the wrapped Memory<byte> directly,
 * at fixed byte offsets from BytePtr, with no copy kept in the object. Array members are
 * ArrayWrapper views built in the constructor from a bit position (the local bit offset plus
 * bitIdx) over the same memory, so element writes and scalar writes land in one buffer. Each class
 * states its size as SizeBits and SizeBytes constants, and its parameterless constructor allocates
 * a zeroed array of SizeBytes and wraps it at bit 0. Passing an existing buffer and a bit index
 * instead lets a record sit inside a larger message.
 */
using System;

namespace Util.c3.EmulInterface {
/// <summary>
/// The layout spans 28 bytes: six 4-byte unsigned fields fill offsets 0 to 23, then four
/// single-byte fields fill 24 to 27. That gives 6*4 + 4 = 28, which matches SizeBytes, and 224
/// bits, which matches SizeBits.
/// </summary>
public class RadioMisc_Req_BBL_PrepareFlash: StructWrapper {
    /// <summary>
    /// Size of RadioMisc_Req_BBL_PrepareFlash in bits 
    /// </summary>
    public new const int SizeBits = 224;
    /// <summary>
    /// Size of RadioMisc_Req_BBL_PrepareFlash in bytes
    /// </summary>
    public new const int SizeBytes = 28;
    /// <summary>
    /// Returns the same 28 as SizeBytes. Keep SizeBits, SizeBytes and this value in step with the
    /// field offsets, because the parameterless constructor allocates exactly SizeBytes and a field
    /// past offset 27 would fall outside that array.
    /// </summary>
    protected override int SizeBytesLocal => SizeBytes;
    /// <summary>
    /// Starts at offset 0; each later 4-byte field steps by 4, so a field's offset is the sum of
    /// the widths before it.
    /// </summary>
    public uint reset_magic {
        get => Underlying.Get<uint>(BytePtr);
        set {
            Underlying.Set<uint>(BytePtr, value); } }
    public uint flash_dst_addr {
        get => Underlying.Get<uint>(BytePtr + 4);
        set {
            Underlying.Set<uint>(BytePtr + 4, value); } }
    public uint data_addr {
        get => Underlying.Get<uint>(BytePtr + 8);
        set {
            Underlying.Set<uint>(BytePtr + 8, value); } }
    public uint data_len {
        get => Underlying.Get<uint>(BytePtr + 12);
        set {
            Underlying.Set<uint>(BytePtr + 12, value); } }
    public uint pad_tot_len {
        get => Underlying.Get<uint>(BytePtr + 16);
        set {
            Underlying.Set<uint>(BytePtr + 16, value); } }
    public uint data_crc {
        get => Underlying.Get<uint>(BytePtr + 20);
        set {
            Underlying.Set<uint>(BytePtr + 20, value); } }
    public byte cpu {
        get => Underlying.Span[BytePtr + 24];
        set {
            Underlying.Span[BytePtr + 24] = value; } }
    public byte pad_val {
        get => Underlying.Span[BytePtr + 25];
        set {
            Underlying.Span[BytePtr + 25] = value; } }
    /// <summary>
    /// Stored as one byte at offset 26. The getter casts that byte to MISC_BBL_UF_FLAGS and the
    /// setter casts the enum back to byte, so the record holds only a single byte of flag value.
    /// </summary>
    public MISC_BBL_UF_FLAGS flags {
        get => (MISC_BBL_UF_FLAGS)Underlying.Get<byte>(BytePtr + 26);
        set {
            Underlying.Set<byte>(BytePtr + 26, (byte)value); } }
    public byte reply_for_ms {
        get => Underlying.Span[BytePtr + 27];
        set {
            Underlying.Span[BytePtr + 27] = value; } }
    /// <summary>
    /// Wraps the caller's memory without copying, since Memory&lt;byte&gt; refers to the same
    /// backing storage. Every setter therefore changes the caller's buffer, and bitIdx picks where
    /// in that buffer this record starts.
    /// </summary>
    public RadioMisc_Req_BBL_PrepareFlash(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx) {}
    /// <summary>
    /// Allocates a fresh zero-filled 28-byte array, so every field reads 0 until it is set.
    /// </summary>
    public RadioMisc_Req_BBL_PrepareFlash()
        : this(new byte[RadioMisc_Req_BBL_PrepareFlash.SizeBytes], 0) {}
}
}

namespace Util.c3.EmulInterface {
/// <summary>
/// 6 bytes: a 4-byte id at offset 0, then two single-byte fields at offsets 4 and 5.
/// </summary>
public class RadioMisc_Req_Enumerate: StructWrapper {
    /// <summary>
    /// Size of RadioMisc_Req_Enumerate in bits 
    /// </summary>
    public new const int SizeBits = 48;
    /// <summary>
    /// Size of RadioMisc_Req_Enumerate in bytes
    /// </summary>
    public new const int SizeBytes = 6;
    /// <summary>
    /// Uses the literal 6 rather than SizeBytes; the two must change together if the layout grows.
    /// </summary>
    protected override int SizeBytesLocal { get => 6; }
    public uint id {
        get => Underlying.Get<uint>(BytePtr);
        set {
            Underlying.Set<uint>(BytePtr, value); } }
    public byte new_session_id {
        get => Underlying.Span[BytePtr + 4];
        set {
            Underlying.Span[BytePtr + 4] = value; } }
    public byte new_channel {
        get => Underlying.Span[BytePtr + 5];
        set {
            Underlying.Span[BytePtr + 5] = value; } }
    public RadioMisc_Req_Enumerate(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx) {}
    /// <summary>
    /// Zeroed 6-byte buffer, so id, new_session_id and new_channel all start at 0.
    /// </summary>
    public RadioMisc_Req_Enumerate()
        : this(new byte[RadioMisc_Req_Enumerate.SizeBytes], 0) {}
}
}

namespace Util.c3.EmulInterface {
/// <summary>
/// 66 bytes: a 2-byte sector number at offset 0, followed by a 64-entry byte array from offset 2,
/// so 2 + 64 = 66.
/// </summary>
public class RadioMisc_Req_FillBuffer: StructWrapper {
    /// <summary>
    /// Size of RadioMisc_Req_FillBuffer in bits 
    /// </summary>
    public new const int SizeBits = 528;
    /// <summary>
    /// Size of RadioMisc_Req_FillBuffer in bytes
    /// </summary>
    public new const int SizeBytes = 66;
    protected override int SizeBytesLocal => SizeBytes;
    public ushort sector {
        get => Underlying.Get<ushort>(BytePtr);
        set {
            Underlying.Set<ushort>(BytePtr, value); } }
    /// <summary>
    /// The null-forgiving operator holds for every instance built through these constructors, since
    /// both paths assign _data.
    /// </summary>
    public ArrayWrapper<byte> data => _data!;
    private readonly ArrayWrapper<byte>? _data;
    public RadioMisc_Req_FillBuffer(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx) {
        // The array position is given in bits, not bytes. 16 bits skips the 2-byte sector field,
        // and adding bitIdx keeps the array aligned with the record when it sits inside a larger
        // buffer; for example, bitIdx 80 puts the array at bit 96, which is byte 12. With 64
        // one-byte entries the array ends at byte 66 of the record, exactly SizeBytes.
        _data = new ArrayWrapper<byte>(16 + bitIdx, underlying, 64); }
    public RadioMisc_Req_FillBuffer()
        : this(new byte[RadioMisc_Req_FillBuffer.SizeBytes], 0) {}
}
}

namespace Util.c3.EmulInterface {
/// <summary>
/// A single-byte record, so requested_bytes ranges from 0 to 255.
/// </summary>
public class RadioMisc_Req_CynotoIn: StructWrapper {
    /// <summary>
    /// Size of RadioMisc_Req_CynotoIn in bits 
    /// </summary>
    public new const int SizeBits = 8;
    /// <summary>
    /// Size of RadioMisc_Req_CynotoIn in bytes
    /// </summary>
    public new const int SizeBytes = 1;
    /// <summary>
    /// The literal 1 equals SizeBytes.
    /// </summary>
    protected override int SizeBytesLocal { get => 1; }
    public byte requested_bytes {
        get => Underlying.Span[BytePtr];
        set {
            Underlying.Span[BytePtr] = value; } }
    public RadioMisc_Req_CynotoIn(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx) {}
    public RadioMisc_Req_CynotoIn()
        : this(new byte[RadioMisc_Req_CynotoIn.SizeBytes], 0) {}
}
}

namespace Util.c3.EmulInterface {
/// <summary>
/// Four single-byte fields at offsets 0 to 3 make up the 4 bytes. Because pkt_length is a byte, the
/// stored length is capped at 255.
/// </summary>
public class RadioPacketBeginning: StructWrapper {
    /// <summary>
    /// Size of RadioPacketBeginning in bits 
    /// </summary>
    public new const int SizeBits = 32;
    /// <summary>
    /// Size of RadioPacketBeginning in bytes
    /// </summary>
    public new const int SizeBytes = 4;
    protected override int SizeBytesLocal { get => 4; }
    public byte pkt_length {
        get => Underlying.Span[BytePtr];
        set {
            Underlying.Span[BytePtr] = value; } }
    /// <summary>
    /// The type byte at offset 1 is reinterpreted as RADIO_PKT_MAIN_TYPE. A byte with no matching
    /// enum member still reads back as that numeric value, since C# enum casts do not validate.
    /// </summary>
    public RADIO_PKT_MAIN_TYPE pkt_type {
        get => (RADIO_PKT_MAIN_TYPE)Underlying.Get<byte>(BytePtr + 1);
        set {
            Underlying.Set<byte>(BytePtr + 1, (byte)value); } }
    public byte node_idx {
        get => Underlying.Span[BytePtr + 2];
        set {
            Underlying.Span[BytePtr + 2] = value; } }
    public byte radio_frame {
        get => Underlying.Span[BytePtr + 3];
        set {
            Underlying.Span[BytePtr + 3] = value; } }
    public RadioPacketBeginning(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx) {}
    public RadioPacketBeginning()
        : this(new byte[RadioPacketBeginning.SizeBytes], 0) {}
}
}

namespace Util.c3.EmulInterface {
/// <summary>
/// 5 bytes: an index byte at offset 0, then a 4-byte value at offsets 1 to 4, so the value does not
/// start on a 4-byte boundary.
/// </summary>
public class RadioSmallPacketPayload00: StructWrapper {
    /// <summary>
    /// Size of RadioSmallPacketPayload00 in bits 
    /// </summary>
    public new const int SizeBits = 40;
    /// <summary>
    /// Size of RadioSmallPacketPayload00 in bytes
    /// </summary>
    public new const int SizeBytes = 5;
    protected override int SizeBytesLocal { get => 5; }
    public byte dbgIndex {
        get => Underlying.Span[BytePtr];
        set {
            Underlying.Span[BytePtr] = value; } }
    /// <summary>
    /// Reads bytes 1 to 4 through Underlying.Get&lt;uint&gt;, so there is no gap between the index
    /// byte and the value.
    /// </summary>
    public uint dbgData {
        get => Underlying.Get<uint>(BytePtr + 1);
        set {
            Underlying.Set<uint>(BytePtr + 1, value); } }
    public RadioSmallPacketPayload00(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx) {}
    public RadioSmallPacketPayload00()
        : this(new byte[RadioSmallPacketPayload00.SizeBytes], 0) {}
}
}

namespace Util.c3.EmulInterface {
/// <summary>
/// The same 5-byte size as the other RadioSmallPacketPayload classes: a delay byte at offset 0 and
/// two 2-byte values at offsets 1 and 3. Because the sizes match, any of these classes can be laid
/// over the same bytes.
/// </summary>
public class RadioSmallPacketPayload01: StructWrapper {
    /// <summary>
    /// Size of RadioSmallPacketPayload01 in bits 
    /// </summary>
    public new const int SizeBits = 40;
    /// <summary>
    /// Size of RadioSmallPacketPayload01 in bytes
    /// </summary>
    public new const int SizeBytes = 5;
    protected override int SizeBytesLocal { get => 5; }
    public byte rptDelay {
        get => Underlying.Span[BytePtr];
        set {
            Underlying.Span[BytePtr] = value; } }
    /// <summary>
    /// A 2-byte field that starts at odd offset 1 and ends at 2; the next field begins at 3.
    /// </summary>
    public ushort nonsafeMemRpt_m1 {
        get => Underlying.Get<ushort>(BytePtr + 1);
        set {
            Underlying.Set<ushort>(BytePtr + 1, value); } }
    public ushort nonsafeMemRpt_m2 {
        get => Underlying.Get<ushort>(BytePtr + 3);
        set {
            Underlying.Set<ushort>(BytePtr + 3, value); } }
    public RadioSmallPacketPayload01(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx) {}
    public RadioSmallPacketPayload01()
        : this(new byte[RadioSmallPacketPayload01.SizeBytes], 0) {}
}
}

namespace Util.c3.EmulInterface {
/// <summary>
/// Same shape as RadioSmallPacketPayload01, with a delay byte at 0 and 2-byte fields at 1 and 3;
/// only the field names differ.
/// </summary>
public class RadioSmallPacketPayload10: StructWrapper {
    /// <summary>
    /// Size of RadioSmallPacketPayload10 in bits 
    /// </summary>
    public new const int SizeBits = 40;
    /// <summary>
    /// Size of RadioSmallPacketPayload10 in bytes
    /// </summary>
    public new const int SizeBytes = 5;
    protected override int SizeBytesLocal { get => 5; }
    public byte rptDelay {
        get => Underlying.Span[BytePtr];
        set {
            Underlying.Span[BytePtr] = value; } }
    public ushort safe_m2 {
        get => Underlying.Get<ushort>(BytePtr + 1);
        set {
            Underlying.Set<ushort>(BytePtr + 1, value); } }
    public ushort safe_m3 {
        get => Underlying.Get<ushort>(BytePtr + 3);
        set {
            Underlying.Set<ushort>(BytePtr + 3, value); } }
    public RadioSmallPacketPayload10(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx) {}
    public RadioSmallPacketPayload10()
        : this(new byte[RadioSmallPacketPayload10.SizeBytes], 0) {}
}
}

namespace Util.c3.EmulInterface {
/// <summary>
/// Again 5 bytes, with a delay byte and two 2-byte values. safe_m2 sits at offset 1 as in
/// RadioSmallPacketPayload10, and nonsafeMemRpt_m1 sits at offset 3, whereas
/// RadioSmallPacketPayload01 places nonsafeMemRpt_m1 at offset 1.
/// </summary>
public class RadioSmallPacketPayload11: StructWrapper {
    /// <summary>
    /// Size of RadioSmallPacketPayload11 in bits 
    /// </summary>
    public new const int SizeBits = 40;
    /// <summary>
    /// Size of RadioSmallPacketPayload11 in bytes
    /// </summary>
    public new const int SizeBytes = 5;
    protected override int SizeBytesLocal { get => 5; }
    public byte rptDelay {
        get => Underlying.Span[BytePtr];
        set {
            Underlying.Span[BytePtr] = value; } }
    public ushort safe_m2 {
        get => Underlying.Get<ushort>(BytePtr + 1);
        set {
            Underlying.Set<ushort>(BytePtr + 1, value); } }
    public ushort nonsafeMemRpt_m1 {
        get => Underlying.Get<ushort>(BytePtr + 3);
        set {
            Underlying.Set<ushort>(BytePtr + 3, value); } }
    public RadioSmallPacketPayload11(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx) {}
    public RadioSmallPacketPayload11()
        : this(new byte[RadioSmallPacketPayload11.SizeBytes], 0) {}
}
}

namespace Util.c3.EmulInterface {
/// <summary>
/// 204 bytes: scalars fill offsets 0 to 35, three 16-entry arrays fill 36 to 195, and small fields
/// fill 196 to 202. No property reads byte 203.
/// </summary>
public class RadioStatusCommon: StructWrapper {
    /// <summary>
    /// Size of RadioStatusCommon in bits 
    /// </summary>
    public new const int SizeBits = 1632;
    /// <summary>
    /// Size of RadioStatusCommon in bytes
    /// </summary>
    public new const int SizeBytes = 204;
    protected override int SizeBytesLocal => SizeBytes;
    public byte status {
        get => Underlying.Span[BytePtr];
        set {
            Underlying.Span[BytePtr] = value; } }
    public byte invalid_pktlen_value {
        get => Underlying.Span[BytePtr + 1];
        set {
            Underlying.Span[BytePtr + 1] = value; } }
    public ushort invalid_pktlen_accum {
        get => Underlying.Get<ushort>(BytePtr + 2);
        set {
            Underlying.Set<ushort>(BytePtr + 2, value); } }
    public ushort rx_exception_cnt {
        get => Underlying.Get<ushort>(BytePtr + 4);
        set {
            Underlying.Set<ushort>(BytePtr + 4, value); } }
    public ushort com_exception_cnt {
        get => Underlying.Get<ushort>(BytePtr + 6);
        set {
            Underlying.Set<ushort>(BytePtr + 6, value); } }
    /// <summary>
    /// Signed 4-byte fields start here, unlike the unsigned counters around them, so these values
    /// can be negative.
    /// </summary>
    public int interrupt_timing_total_adjusted_since_last {
        get => Underlying.Get<int>(BytePtr + 8);
        set {
            Underlying.Set<int>(BytePtr + 8, value); } }
    public int interrupt_timing_total_adjusted_since_last_accum {
        get => Underlying.Get<int>(BytePtr + 12);
        set {
            Underlying.Set<int>(BytePtr + 12, value); } }
    public int filtered_diff_per_ms {
        get => Underlying.Get<int>(BytePtr + 16);
        set {
            Underlying.Set<int>(BytePtr + 16, value); } }
    public int filtered_diff_per_ms_adj_accum {
        get => Underlying.Get<int>(BytePtr + 20);
        set {
            Underlying.Set<int>(BytePtr + 20, value); } }
    public int radio_tx_trig_time {
        get => Underlying.Get<int>(BytePtr + 24);
        set {
            Underlying.Set<int>(BytePtr + 24, value); } }
    public uint idle_ms {
        get => Underlying.Get<uint>(BytePtr + 28);
        set {
            Underlying.Set<uint>(BytePtr + 28, value); } }
    public uint tx_cnt {
        get => Underlying.Get<uint>(BytePtr + 32);
        set {
            Underlying.Set<uint>(BytePtr + 32, value); } }
    /// <summary>
    /// Backed by _rxCnt, which the constructor assigns; the array starts right after tx_cnt, which
    /// occupies offsets 32 to 35.
    /// </summary>
    public ArrayWrapper<uint> rx_cnt => _rxCnt!;
    private readonly ArrayWrapper<uint>? _rxCnt;
    public ArrayWrapper<uint> missed_pkts => _missedPkts!;
    private readonly ArrayWrapper<uint>? _missedPkts;
    public ArrayWrapper<ushort> time_slot => _timeSlot!;
    private readonly ArrayWrapper<ushort>? _timeSlot;
    public byte system_num_mems {
        get => Underlying.Span[BytePtr + 196];
        set {
            Underlying.Span[BytePtr + 196] = value; } }
    public byte radio_packet_size {
        get => Underlying.Span[BytePtr + 197];
        set {
            Underlying.Span[BytePtr + 197] = value; } }
    public byte my_num_mem_groups {
        get => Underlying.Span[BytePtr + 198];
        set {
            Underlying.Span[BytePtr + 198] = value; } }
    public byte my_first_mem_group {
        get => Underlying.Span[BytePtr + 199];
        set {
            Underlying.Span[BytePtr + 199] = value; } }
    /// <summary>
    /// A 2-byte value at offsets 200 to 201, between single-byte fields.
    /// </summary>
    public ushort my_mem_groups {
        get => Underlying.Get<ushort>(BytePtr + 200);
        set {
            Underlying.Set<ushort>(BytePtr + 200, value); } }
    public byte num_radio_nodes_max16 {
        get => Underlying.Span[BytePtr + 202];
        set {
            Underlying.Span[BytePtr + 202] = value; } }
    public RadioStatusCommon(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx) {
        // The bit offsets chain together. rx_cnt starts at bit 288 (byte 36) and holds 16
        // four-byte entries, 64 bytes, ending at byte 100, which is bit 800, where missed_pkts
        // starts. Its 64 bytes end at byte 164, which is bit 1312, where time_slot starts.
        // time_slot's 16 two-byte entries end at byte 196, where system_num_mems sits. Changing
        // any count shifts every later offset, both here and in the byte-offset properties.
        _rxCnt = new ArrayWrapper<uint>(288 + bitIdx, underlying, 16);
        _missedPkts = new ArrayWrapper<uint>(800 + bitIdx, underlying, 16);
        _timeSlot = new ArrayWrapper<ushort>(1312 + bitIdx, underlying, 16); }
    public RadioStatusCommon()
        : this(new byte[RadioStatusCommon.SizeBytes], 0) {}
}
}

namespace Util.c3.EmulInterface {
/// <summary>
/// Holds two byte arrays only: 32 per-node entries at bytes 0 to 31 and 4 per-channel entries at
/// bytes 32 to 35, 36 bytes in total.
/// </summary>
public class RxStatCalc: StructWrapper {
    /// <summary>
    /// Size of RxStatCalc in bits 
    /// </summary>
    public new const int SizeBits = 288;
    /// <summary>
    /// Size of RxStatCalc in bytes
    /// </summary>
    public new const int SizeBytes = 36;
    protected override int SizeBytesLocal => SizeBytes;
    public ArrayWrapper<byte> per_node => _perNode!;
    private readonly ArrayWrapper<byte>? _perNode;
    public ArrayWrapper<byte> per_channel => _perChannel!;
    private readonly ArrayWrapper<byte>? _perChannel;
    public RxStatCalc(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx) {
        // per_node starts at the record's own bit position with no local offset. per_channel
        // starts 256 bits (32 bytes) later, directly after per_node's 32 entries.
        _perNode = new ArrayWrapper<byte>(bitIdx, underlying, 32);
        _perChannel = new ArrayWrapper<byte>(256 + bitIdx, underlying, 4); }
    public RxStatCalc()
        : this(new byte[RxStatCalc.SizeBytes], 0) {}
}
}

namespace Util.c3.EmulInterface {
/// <summary>
/// One byte, exposed only as dummy.
/// </summary>
public class SafeRelayStatus: StructWrapper {
    /// <summary>
    /// Size of SafeRelayStatus in bits 
    /// </summary>
    public new const int SizeBits = 8;
    /// <summary>
    /// Size of SafeRelayStatus in bytes
    /// </summary>
    public new const int SizeBytes = 1;
    protected override int SizeBytesLocal { get => 1; }
    public byte dummy {
        get => Underlying.Span[BytePtr];
        set {
            Underlying.Span[BytePtr] = value; } }
    public SafeRelayStatus(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx) {}
    public SafeRelayStatus()
        : this(new byte[SafeRelayStatus.SizeBytes], 0) {}
}
}

namespace Util.c3.EmulInterface {
/// <summary>
/// 20 bytes: a 4-byte value at offset 0, two 2-byte values at 4 and 6, then three 4-byte values at
/// 8, 12 and 16.
/// </summary>
public class SafetyFake: StructWrapper {
    /// <summary>
    /// Size of SafetyFake in bits 
    /// </summary>
    public new const int SizeBits = 160;
    /// <summary>
    /// Size of SafetyFake in bytes
    /// </summary>
    public new const int SizeBytes = 20;
    protected override int SizeBytesLocal => SizeBytes;
    public uint testTmoMs {
        get => Underlying.Get<uint>(BytePtr);
        set {
            Underlying.Set<uint>(BytePtr, value); } }
    public ushort safetyFakeDelayEnable {
        get => Underlying.Get<ushort>(BytePtr + 4);
        set {
            Underlying.Set<ushort>(BytePtr + 4, value); } }
    public ushort test1 {
        get => Underlying.Get<ushort>(BytePtr + 6);
        set {
            Underlying.Set<ushort>(BytePtr + 6, value); } }
    public uint test2 {
        get => Underlying.Get<uint>(BytePtr + 8);
        set {
            Underlying.Set<uint>(BytePtr + 8, value); } }
    public uint delayAtFastIrq {
        get => Underlying.Get<uint>(BytePtr + 12);
        set {
            Underlying.Set<uint>(BytePtr + 12, value); } }
    public uint delayAt1Khz {
        get => Underlying.Get<uint>(BytePtr + 16);
        set {
            Underlying.Set<uint>(BytePtr + 16, value); } }
    public SafetyFake(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx) {}
    public SafetyFake()
        : this(new byte[SafetyFake.SizeBytes], 0) {}
}
}

namespace Util.c3.EmulInterface {
/// <summary>
/// 8 bytes: two 2-byte fields at offsets 0 and 2, one byte at 4, and a 3-byte array at 5 to 7.
/// </summary>
public class SimpleCANPacket: StructWrapper {
    /// <summary>
    /// Size of SimpleCANPacket in bits 
    /// </summary>
    public new const int SizeBits = 64;
    /// <summary>
    /// Size of SimpleCANPacket in bytes
    /// </summary>
    public new const int SizeBytes = 8;
    protected override int SizeBytesLocal { get => 8; }
    public ushort memory3 {
        get => Underlying.Get<ushort>(BytePtr);
        set {
            Underlying.Set<ushort>(BytePtr, value); } }
    public ushort info1 {
        get => Underlying.Get<ushort>(BytePtr + 2);
        set {
            Underlying.Set<ushort>(BytePtr + 2, value); } }
    public byte info2 {
        get => Underlying.Span[BytePtr + 4];
        set {
            Underlying.Span[BytePtr + 4] = value; } }
    public ArrayWrapper<byte> crc => _crc!;
    private readonly ArrayWrapper<byte>? _crc;
    public SimpleCANPacket(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx) {
        // Bit 40 is byte 5, just past info2. Three one-byte entries reach byte 8, the end of the
        // record.
        _crc = new ArrayWrapper<byte>(40 + bitIdx, underlying, 3); }
    public SimpleCANPacket()
        : this(new byte[SimpleCANPacket.SizeBytes], 0) {}
}
}

namespace Util.c3.EmulInterface {
/// <summary>
/// 12 bytes: single bytes at offsets 0 and 1, a 2-byte value at 2, then 4-byte values at 4 and 8.
/// The counter is stored in two parts, counter_upper8 at offset 1 and counter_lower32 at offsets 4
/// to 7, and this class exposes them separately without joining them.
/// </summary>
public class SimpleCAN_CRCData: StructWrapper {
    /// <summary>
    /// Size of SimpleCAN_CRCData in bits 
    /// </summary>
    public new const int SizeBits = 96;
    /// <summary>
    /// Size of SimpleCAN_CRCData in bytes
    /// </summary>
    public new const int SizeBytes = 12;
    protected override int SizeBytesLocal => SizeBytes;
    public byte sc_id {
        get => Underlying.Span[BytePtr];
        set {
            Underlying.Span[BytePtr] = value; } }
    public byte counter_upper8 {
        get => Underlying.Span[BytePtr + 1];
        set {
            Underlying.Span[BytePtr + 1] = value; } }
    public ushort safe_mems {
        get => Underlying.Get<ushort>(BytePtr + 2);
        set {
            Underlying.Set<ushort>(BytePtr + 2, value); } }
    public uint counter_lower32 {
        get => Underlying.Get<uint>(BytePtr + 4);
        set {
            Underlying.Set<uint>(BytePtr + 4, value); } }
    public uint cpu2_seed {
        get => Underlying.Get<uint>(BytePtr + 8);
        set {
            Underlying.Set<uint>(BytePtr + 8, value); } }
    public SimpleCAN_CRCData(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx) {}
    public SimpleCAN_CRCData()
        : this(new byte[SimpleCAN_CRCData.SizeBytes], 0) {}
}
}

namespace Util.c3.EmulInterface {
/// <summary>
/// 8 bytes whose four fields have the same offsets and widths as the first four fields of
/// SimpleCAN_CRCData. It has nothing at offset 8, where SimpleCAN_CRCData keeps cpu2_seed.
/// </summary>
public class SimpleCAN_CRCData_CPU2: StructWrapper {
    /// <summary>
    /// Size of SimpleCAN_CRCData_CPU2 in bits 
    /// </summary>
    public new const int SizeBits = 64;
    /// <summary>
    /// Size of SimpleCAN_CRCData_CPU2 in bytes
    /// </summary>
    public new const int SizeBytes = 8;
    protected override int SizeBytesLocal { get => 8; }
    public byte sc_id_inv {
        get => Underlying.Span[BytePtr];
        set {
            Underlying.Span[BytePtr] = value; } }
    public byte counter_upper8_inv {
        get => Underlying.Span[BytePtr + 1];
        set {
            Underlying.Span[BytePtr + 1] = value; } }
    public ushort safe_mems_inv {
        get => Underlying.Get<ushort>(BytePtr + 2);
        set {
            Underlying.Set<ushort>(BytePtr + 2, value); } }
    public uint counter_lower32_inv {
        get => Underlying.Get<uint>(BytePtr + 4);
        set {
            Underlying.Set<uint>(BytePtr + 4, value); } }
    public SimpleCAN_CRCData_CPU2(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx) {}
    public SimpleCAN_CRCData_CPU2()
        : this(new byte[SimpleCAN_CRCData_CPU2.SizeBytes], 0) {}
}
}

namespace Util.c3.EmulInterface {
/// <summary>
/// 60 bytes: three 4-byte values at offsets 0 to 11, six single bytes at 12 to 17, two 16-entry
/// byte arrays at 18 to 49, two single bytes at 50 and 51, then 4-byte counters at 52 and 56.
/// </summary>
public class SimpleCAN_Debug: StructWrapper {
    /// <summary>
    /// Size of SimpleCAN_Debug in bits 
    /// </summary>
    public new const int SizeBits = 480;
    /// <summary>
    /// Size of SimpleCAN_Debug in bytes
    /// </summary>
    public new const int SizeBytes = 60;
    protected override int SizeBytesLocal => SizeBytes;
    /// <summary>
    /// The flags occupy all 4 bytes at offset 0. The getter casts the uint straight to
    /// SIMPLECAN_ERROR_FLAGS, so any bit pattern reads back unchanged, because the cast does not
    /// validate.
    /// </summary>
    public SIMPLECAN_ERROR_FLAGS error_flags {
        get => (SIMPLECAN_ERROR_FLAGS)Underlying.Get<uint>(BytePtr);
        set {
            Underlying.Set<uint>(BytePtr, (uint)value); } }
    public uint tx_packets_total {
        get => Underlying.Get<uint>(BytePtr + 4);
        set {
            Underlying.Set<uint>(BytePtr + 4, value); } }
    public uint rx_packets_total {
        get => Underlying.Get<uint>(BytePtr + 8);
        set {
            Underlying.Set<uint>(BytePtr + 8, value); } }
    /// <summary>
    /// Single-byte counters begin here; as bytes they hold only 0 to 255.
    /// </summary>
    public byte tx_packets_failed {
        get => Underlying.Span[BytePtr + 12];
        set {
            Underlying.Span[BytePtr + 12] = value; } }
    public byte pkts_since_last_sync {
        get => Underlying.Span[BytePtr + 13];
        set {
            Underlying.Span[BytePtr + 13] = value; } }
    public byte pkts_since_last_sync_copy {
        get => Underlying.Span[BytePtr + 14];
        set {
            Underlying.Span[BytePtr + 14] = value; } }
    public byte sync_rx_count {
        get => Underlying.Span[BytePtr + 15];
        set {
            Underlying.Span[BytePtr + 15] = value; } }
    public byte sync_tx_count {
        get => Underlying.Span[BytePtr + 16];
        set {
            Underlying.Span[BytePtr + 16] = value; } }
    public byte sync_rx_id {
        get => Underlying.Span[BytePtr + 17];
        set {
            Underlying.Span[BytePtr + 17] = value; } }
    public ArrayWrapper<byte> rx_valid_cnt => _rxValidCnt!;
    private readonly ArrayWrapper<byte>? _rxValidCnt;
    public ArrayWrapper<byte> rx_invalid_cnt => _rxInvalidCnt!;
    private readonly ArrayWrapper<byte>? _rxInvalidCnt;
    public byte bad_sync_pkts {
        get => Underlying.Span[BytePtr + 50];
        set {
            Underlying.Span[BytePtr + 50] = value; } }
    public byte good_sync_pkts {
        get => Underlying.Span[BytePtr + 51];
        set {
            Underlying.Span[BytePtr + 51] = value; } }
    public uint rx_dropped_count {
        get => Underlying.Get<uint>(BytePtr + 52);
        set {
            Underlying.Set<uint>(BytePtr + 52, value); } }
    public uint bad_seed_count {
        get => Underlying.Get<uint>(BytePtr + 56);
        set {
            Underlying.Set<uint>(BytePtr + 56, value); } }
    public SimpleCAN_Debug(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx) {
        // rx_valid_cnt starts at bit 144 (byte 18), just after sync_rx_id at offset 17. Its 16
        // entries end at byte 34, which is bit 272, where rx_invalid_cnt begins. That array's 16
        // entries end at byte 50, where bad_sync_pkts sits.
        _rxValidCnt = new ArrayWrapper<byte>(144 + bitIdx, underlying, 16);
        _rxInvalidCnt = new ArrayWrapper<byte>(272 + bitIdx, underlying, 16); }
    public SimpleCAN_Debug()
        : this(new byte[SimpleCAN_Debug.SizeBytes], 0) {}
}
}

namespace Util.c3.EmulInterface {
/// <summary>
/// 8 bytes: two 2-byte values at offsets 0 and 2, and one 4-byte value at offset 4.
/// </summary>
public class SimpleCAN_Memory: StructWrapper {
    /// <summary>
    /// Size of SimpleCAN_Memory in bits 
    /// </summary>
    public new const int SizeBits = 64;
    /// <summary>
    /// Size of SimpleCAN_Memory in bytes
    /// </summary>
    public new const int SizeBytes = 8;
    protected override int SizeBytesLocal { get => 8; }
    public ushort safe_memories {
        get => Underlying.Get<ushort>(BytePtr);
        set {
            Underlying.Set<ushort>(BytePtr, value); } }
    public ushort unsafe_memories {
        get => Underlying.Get<ushort>(BytePtr + 2);
        set {
            Underlying.Set<ushort>(BytePtr + 2, value); } }
    /// <summary>
    /// The whole 4-byte word at offset 4 is exposed as a single uint; this class offers no
    /// accessors for parts of it.
    /// </summary>
    public uint flags_timestamp_crc24 {
        get => Underlying.Get<uint>(BytePtr + 4);
        set {
            Underlying.Set<uint>(BytePtr + 4, value); } }
    public SimpleCAN_Memory(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx) {}
    public SimpleCAN_Memory()
        : this(new byte[SimpleCAN_Memory.SizeBytes], 0) {}
}
}
