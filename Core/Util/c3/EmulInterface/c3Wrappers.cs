/*
 * Typed views over fixed binary records for radio and CAN debug counters, CPU readings, LED and UI
 * state, black-channel nodes and logic configuration. Each class extends StructWrapper.
 * Single-byte fields are read straight from Underlying.Span at BytePtr plus a byte offset, and
 * wider integers go through BitConverter in host byte order. Nested records and arrays are built
 * in each constructor at the parent's bit index plus a bit offset, all over the same Memory<byte>,
 * so a write through one view shows in every other view of that buffer. The parameterless
 * constructors allocate a zeroed buffer of SizeBytes and view it from bit 0.
 */
using Util;

namespace Util.c3.EmulInterface;

/// <summary>
/// Holds two status bytes and two padding bytes, then four nodes of 416 bits (52 bytes) each, so
/// the size is 4 + 4 × 52 = 212 bytes, matching SizeBytes.
/// </summary>
public class GeneralBlackChannel : StructWrapper
{
	/// <summary>
	/// SizeBits is always SizeBytes times 8, and `new` hides the base constants. Both must be
	/// changed together with the field offsets if the layout grows.
	/// </summary>
	public new const int SizeBits = 1696;
	public new const int SizeBytes = 212;
	/// <summary>
	/// Constants are static and cannot be overridden, so this override is how StructWrapper learns
	/// this record's byte size through a base reference.
	/// </summary>
	protected override int SizeBytesLocal => SizeBytes;
	public byte jalmevo_status
	{
		get => Underlying.Span[BytePtr];
		set => Underlying.Span[BytePtr] = value;
	}
	public byte jalmevo_status_poll_counter
	{
		get => Underlying.Span[BytePtr + 1];
		set => Underlying.Span[BytePtr + 1] = value;
	}
	public ArrayWrapper<byte /*2*/> padding { get; }
	public CompoundArrayWrapper<GeneralBlackChannelNode> nodes { get; }
	public GeneralBlackChannel(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
	{
		// ArrayWrapper takes the bit index before the buffer, which is the reverse of the nested
		// record constructors. Bit 16 is byte 2, right after the two status bytes.
		padding = new(bitIdx + 16, underlying, [2]);
		// CompoundArrayWrapper also takes each element's width in bits. Four 416-bit nodes from
		// bit 32 end at 32 + 1664 = 1696, exactly SizeBits.
		nodes = new(bitIdx + 32, 416, underlying, [4]);
	}
	/// <summary>
	/// Each instance made this way owns a private zeroed 212-byte buffer and shares it with no
	/// other view.
	/// </summary>
	public GeneralBlackChannel():this(new byte[SizeBytes], 0) {}
}

/// <summary>
/// Has five header bytes, then 22 LED indications of 8 bits each from bit 40 to bit 216, then 8 raw
/// row bytes ending at bit 280.
/// </summary>
public class LedAndUINormalOP : StructWrapper
{
	public new const int SizeBits = 280;
	public new const int SizeBytes = 35;
	protected override int SizeBytesLocal => SizeBytes;
	public UI_MAIN_STATE mainMode
	{
		// The enum is stored as a single byte and cast back with no range check, so a byte with no
		// named member still reads back as an enum value.
		get => (UI_MAIN_STATE)Underlying.Span[BytePtr];
		set => Underlying.Span[BytePtr] = (byte)value;
	}
	public byte subMode
	{
		get => Underlying.Span[BytePtr + 1];
		set => Underlying.Span[BytePtr + 1] = value;
	}
	public byte numMainMode
	{
		get => Underlying.Span[BytePtr + 2];
		set => Underlying.Span[BytePtr + 2] = value;
	}
	public byte numSubMode
	{
		get => Underlying.Span[BytePtr + 3];
		set => Underlying.Span[BytePtr + 3] = value;
	}
	public byte activeNode
	{
		get => Underlying.Span[BytePtr + 4];
		set => Underlying.Span[BytePtr + 4] = value;
	}
	public CompoundArrayWrapper<LedIndication> ledStates { get; }
	public ArrayWrapper<byte /*8*/> ledRowRawData { get; }
	public LedAndUINormalOP(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
	{
		// Here 22 × 8 = 176 bits from bit 40 end at bit 216, which is where ledRowRawData begins.
		ledStates = new(bitIdx + 40, 8, underlying, [22]);
		ledRowRawData = new(bitIdx + 216, underlying, [8]);
	}
	public LedAndUINormalOP():this(new byte[SizeBytes], 0) {}
}

/// <summary>
/// Packs configuration into 484 bytes. Bytes 0–9 hold byte and enum fields, 10–19 hold ushorts, and
/// then come two timeout blocks, repeat settings, CAN configs, memory-usage blocks, a 20-byte hash
/// and a trailing mask block.
/// </summary>
public class LogicConfigParameters : StructWrapper
{
	public new const int SizeBits = 3872;
	public new const int SizeBytes = 484;
	protected override int SizeBytesLocal => SizeBytes;
	public byte num_normal_nodes
	{
		get => Underlying.Span[BytePtr];
		set => Underlying.Span[BytePtr] = value;
	}
	public byte num_repeater_nodes
	{
		get => Underlying.Span[BytePtr + 1];
		set => Underlying.Span[BytePtr + 1] = value;
	}
	public byte num_listener_cfgs
	{
		get => Underlying.Span[BytePtr + 2];
		set => Underlying.Span[BytePtr + 2] = value;
	}
	public byte num_radio_nodes
	{
		get => Underlying.Span[BytePtr + 3];
		set => Underlying.Span[BytePtr + 3] = value;
	}
	public byte my_node_gui_nr
	{
		get => Underlying.Span[BytePtr + 4];
		set => Underlying.Span[BytePtr + 4] = value;
	}
	public byte my_node_idx
	{
		get => Underlying.Span[BytePtr + 5];
		set => Underlying.Span[BytePtr + 5] = value;
	}
	public byte slottime_ms
	{
		get => Underlying.Span[BytePtr + 6];
		set => Underlying.Span[BytePtr + 6] = value;
	}
	public byte silent_slot_ms
	{
		get => Underlying.Span[BytePtr + 7];
		set => Underlying.Span[BytePtr + 7] = value;
	}
	public byte radio_packet_len
	{
		get => Underlying.Span[BytePtr + 8];
		set => Underlying.Span[BytePtr + 8] = value;
	}
	public RADIO_PKT_MAIN_TYPE radio_type
	{
		get => (RADIO_PKT_MAIN_TYPE)Underlying.Span[BytePtr + 9];
		set => Underlying.Span[BytePtr + 9] = (byte)value;
	}
	public ushort frame_ms
	{
		// The two bytes are decoded in host byte order, so the buffer must use the byte order of
		// the machine running this code.
		get => BitConverter.ToUInt16(Underlying.Span.Slice(BytePtr + 10, 2));
		set => BitConverter.TryWriteBytes(Underlying.Span.Slice(BytePtr + 10, 2), value);
	}
	public ushort radio_tx_time_ms
	{
		get => BitConverter.ToUInt16(Underlying.Span.Slice(BytePtr + 12, 2));
		set => BitConverter.TryWriteBytes(Underlying.Span.Slice(BytePtr + 12, 2), value);
	}
	public ushort master_distance_max_value
	{
		get => BitConverter.ToUInt16(Underlying.Span.Slice(BytePtr + 14, 2));
		set => BitConverter.TryWriteBytes(Underlying.Span.Slice(BytePtr + 14, 2), value);
	}
	public ushort master_distance_stop_tx
	{
		get => BitConverter.ToUInt16(Underlying.Span.Slice(BytePtr + 16, 2));
		set => BitConverter.TryWriteBytes(Underlying.Span.Slice(BytePtr + 16, 2), value);
	}
	public ushort pad1
	{
		get => BitConverter.ToUInt16(Underlying.Span.Slice(BytePtr + 18, 2));
		set => BitConverter.TryWriteBytes(Underlying.Span.Slice(BytePtr + 18, 2), value);
	}
	/// <summary>
	/// The two MemTMOs blocks start at bytes 20 and 32, 12 bytes apart, which is why the next
	/// scalar sits at byte 44.
	/// </summary>
	public MemTMOs ms_tmo_safe { get; }
	public MemTMOs ms_tmo_unsafe { get; }
	public ushort allow_direct_repeat
	{
		get => BitConverter.ToUInt16(Underlying.Span.Slice(BytePtr + 44, 2));
		set => BitConverter.TryWriteBytes(Underlying.Span.Slice(BytePtr + 44, 2), value);
	}
	public ushort allow_all_repeat
	{
		get => BitConverter.ToUInt16(Underlying.Span.Slice(BytePtr + 46, 2));
		set => BitConverter.TryWriteBytes(Underlying.Span.Slice(BytePtr + 46, 2), value);
	}
	public ushort rpt_dly_break_point
	{
		get => BitConverter.ToUInt16(Underlying.Span.Slice(BytePtr + 48, 2));
		set => BitConverter.TryWriteBytes(Underlying.Span.Slice(BytePtr + 48, 2), value);
	}
	public ushort rpt_dly_hi_offset_rx
	{
		get => BitConverter.ToUInt16(Underlying.Span.Slice(BytePtr + 50, 2));
		set => BitConverter.TryWriteBytes(Underlying.Span.Slice(BytePtr + 50, 2), value);
	}
	public ushort rpt_dly_hi_offset_tx
	{
		get => BitConverter.ToUInt16(Underlying.Span.Slice(BytePtr + 52, 2));
		set => BitConverter.TryWriteBytes(Underlying.Span.Slice(BytePtr + 52, 2), value);
	}
	/// <summary>
	/// The single-byte repeat-delay fields, pad2 and beam_period_mask fill bytes 54–59, directly
	/// before the hash array at byte 60.
	/// </summary>
	public byte rpt_dly_hi_shift
	{
		get => Underlying.Span[BytePtr + 54];
		set => Underlying.Span[BytePtr + 54] = value;
	}
	public byte rpt_dly_low_offset_rx
	{
		get => Underlying.Span[BytePtr + 55];
		set => Underlying.Span[BytePtr + 55] = value;
	}
	public byte rpt_dly_low_offset_tx
	{
		get => Underlying.Span[BytePtr + 56];
		set => Underlying.Span[BytePtr + 56] = value;
	}
	public byte rpt_dly_low_shift
	{
		get => Underlying.Span[BytePtr + 57];
		set => Underlying.Span[BytePtr + 57] = value;
	}
	public byte pad2
	{
		get => Underlying.Span[BytePtr + 58];
		set => Underlying.Span[BytePtr + 58] = value;
	}
	public byte beam_period_mask
	{
		get => Underlying.Span[BytePtr + 59];
		set => Underlying.Span[BytePtr + 59] = value;
	}
	/// <summary>
	/// Holds 16 uints from byte 60, taking 64 bytes and ending at bit 992, where simplecan starts.
	/// </summary>
	public ArrayWrapper<uint /*16*/> simplecan_memgroup_hashes { get; }
	public CanConfig simplecan { get; }
	public CanConfig radiocan { get; }
	public ArrayWrapper<byte /*16*/> num_mem_groups { get; }
	public ArrayWrapper<ushort /*16*/> all_used_IOs { get; }
	public UsedMemories used_mems_safe_area { get; }
	public UsedMemories used_mems_nonsafe_area { get; }
	public ArrayWrapper<byte /*20*/> hash_from_project { get; }
	/// <summary>
	/// Sits at byte 400, directly after hash_from_project, which starts at bit 3040 (byte 380) and
	/// runs for 20 bytes.
	/// </summary>
	public DISPLAY_CONNECTOR_MODE display_connector_mode
	{
		get => (DISPLAY_CONNECTOR_MODE)Underlying.Span[BytePtr + 400];
		set => Underlying.Span[BytePtr + 400] = (byte)value;
	}
	public byte num_black_channels { get => Underlying.Span[BytePtr + 401]; set => Underlying.Span[BytePtr + 401] = value; }
	public ArrayWrapper<byte /*2*/> pad3 { get; }
	public MemoryNonsafe mem_non_safe_masks { get; }
	public LogicConfigParameters(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
	{
		// The offsets are in bits: 160 is byte 20 and 256 is byte 32.
		ms_tmo_safe = new(underlying, bitIdx + 160);
		ms_tmo_unsafe = new(underlying, bitIdx + 256);
		simplecan_memgroup_hashes = new(bitIdx + 480, underlying, [16]);
		// The two CanConfig blocks are 192 bits (24 bytes) apart, at bytes 124 and 148.
		// num_mem_groups follows at bit 1376 (byte 172).
		simplecan = new(underlying, bitIdx + 992);
		radiocan = new(underlying, bitIdx + 1184);
		num_mem_groups = new(bitIdx + 1376, underlying, [16]);
		all_used_IOs = new(bitIdx + 1504, underlying, [16]);
		// The two UsedMemories blocks start at bits 1760 and 2400, 640 bits (80 bytes) apart. This
		// follows 16 ushorts of all_used_IOs from byte 188 to byte 220.
		used_mems_safe_area = new(underlying, bitIdx + 1760);
		used_mems_nonsafe_area = new(underlying, bitIdx + 2400);
		hash_from_project = new(bitIdx + 3040, underlying, [20]);
		pad3 = new(bitIdx + 3216, underlying, [2]);
		// The mask block starts at byte 404, after pad3 at bytes 402–403, which leaves 484 − 404 =
		// 80 bytes of the record.
		mem_non_safe_masks = new(underlying, bitIdx + 3232);
	}
	public LogicConfigParameters():this(new byte[SizeBytes], 0) {}
}

/// <summary>
/// Holds a 64-bit signed counter at byte 0, two ushorts at bytes 8 and 10, and a signed short at
/// byte 12. Bytes 14–15 of the 16-byte record have no accessor.
/// </summary>
public class MemMapCPUCommon3 : StructWrapper
{
	public new const int SizeBits = 128;
	public new const int SizeBytes = 16;
	protected override int SizeBytesLocal => SizeBytes;
	public long counters
	{
		get => BitConverter.ToInt64(Underlying.Span.Slice(BytePtr, 8));
		set => BitConverter.TryWriteBytes(Underlying.Span.Slice(BytePtr, 8), value);
	}
	public ushort input_v_filtered_mv
	{
		get => BitConverter.ToUInt16(Underlying.Span.Slice(BytePtr + 8, 2));
		set => BitConverter.TryWriteBytes(Underlying.Span.Slice(BytePtr + 8, 2), value);
	}
	public ushort dummy
	{
		get => BitConverter.ToUInt16(Underlying.Span.Slice(BytePtr + 10, 2));
		set => BitConverter.TryWriteBytes(Underlying.Span.Slice(BytePtr + 10, 2), value);
	}
	/// <summary>
	/// The value is read as signed, so a stored 0xFF9C reads as −100 rather than 65436.
	/// </summary>
	public short filtered_temperature_tenth_degC
	{
		get => BitConverter.ToInt16(Underlying.Span.Slice(BytePtr + 12, 2));
		set => BitConverter.TryWriteBytes(Underlying.Span.Slice(BytePtr + 12, 2), value);
	}
	/// <summary>
	/// There are no nested members to build; every field is an offset from BytePtr.
	/// </summary>
	public MemMapCPUCommon3(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {}
	public MemMapCPUCommon3():this(new byte[SizeBytes], 0) {}
}

/// <summary>
/// rs starts at the record's own bit index. rd starts at bit 1632 (byte 204), which leaves 16 bytes
/// before SizeBytes 220.
/// </summary>
public class RadioDataCPU2 : StructWrapper
{
	public new const int SizeBits = 1760;
	public new const int SizeBytes = 220;
	protected override int SizeBytesLocal => SizeBytes;
	public RadioStatusCommon rs { get; }
	public RadioDbgCPU2 rd { get; }
	public RadioDataCPU2(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
	{
		rs = new(underlying, bitIdx);
		rd = new(underlying, bitIdx + 1632);
	}
	public RadioDataCPU2():this(new byte[SizeBytes], 0) {}
}

/// <summary>
/// A 200-byte block of counters, test arrays, register-named words and two CAN debug records,
/// packed back to back with explicit padding.
/// </summary>
public class RadioDbg : StructWrapper
{
	public new const int SizeBits = 1600;
	public new const int SizeBytes = 200;
	protected override int SizeBytesLocal => SizeBytes;
	public ushort rx_packets
	{
		get => BitConverter.ToUInt16(Underlying.Span.Slice(BytePtr, 2));
		set => BitConverter.TryWriteBytes(Underlying.Span.Slice(BytePtr, 2), value);
	}
	public ushort rx_SFDs
	{
		get => BitConverter.ToUInt16(Underlying.Span.Slice(BytePtr + 2, 2));
		set => BitConverter.TryWriteBytes(Underlying.Span.Slice(BytePtr + 2, 2), value);
	}
	public ushort tx_packets
	{
		get => BitConverter.ToUInt16(Underlying.Span.Slice(BytePtr + 4, 2));
		set => BitConverter.TryWriteBytes(Underlying.Span.Slice(BytePtr + 4, 2), value);
	}
	public ushort _old_num_rx_good_timings
	{
		get => BitConverter.ToUInt16(Underlying.Span.Slice(BytePtr + 6, 2));
		set => BitConverter.TryWriteBytes(Underlying.Span.Slice(BytePtr + 6, 2), value);
	}
	/// <summary>
	/// The arrays run back to back: test32 in bytes 8–39, test16 in 40–55, test8 in 56–71, then
	/// index in 72–75, test32_i in 76–107, test16_i in 108–123 and test8_i in 124–131.
	/// </summary>
	public ArrayWrapper<uint /*8*/> test32 { get; }
	public ArrayWrapper<ushort /*8*/> test16 { get; }
	public ArrayWrapper<byte /*16*/> test8 { get; }
	public uint index
	{
		get => BitConverter.ToUInt32(Underlying.Span.Slice(BytePtr + 72, 4));
		set => BitConverter.TryWriteBytes(Underlying.Span.Slice(BytePtr + 72, 4), value);
	}
	public ArrayWrapper<int /*8*/> test32_i { get; }
	public ArrayWrapper<short /*8*/> test16_i { get; }
	public ArrayWrapper<sbyte /*8*/> test8_i { get; }
	public sbyte last_packet_rssi
	{
		// The byte is reinterpreted as signed, so a stored 0xC4 reads as −60. The setter writes
		// −60 back as 196.
		get => (sbyte)Underlying.Span[BytePtr + 132];
		set => Underlying.Span[BytePtr + 132] = (byte)value;
	}
	public byte last_packet_crc_info
	{
		get => Underlying.Span[BytePtr + 133];
		set => Underlying.Span[BytePtr + 133] = value;
	}
	public ArrayWrapper<byte /*2*/> pad1 { get; }
	public uint rx_bad_pkt_len1_counter
	{
		get => BitConverter.ToUInt32(Underlying.Span.Slice(BytePtr + 136, 4));
		set => BitConverter.TryWriteBytes(Underlying.Span.Slice(BytePtr + 136, 4), value);
	}
	public uint rx_bad_pkt_len2_counter
	{
		get => BitConverter.ToUInt32(Underlying.Span.Slice(BytePtr + 140, 4));
		set => BitConverter.TryWriteBytes(Underlying.Span.Slice(BytePtr + 140, 4), value);
	}
	public uint rx_bad_hw_crc_counter
	{
		get => BitConverter.ToUInt32(Underlying.Span.Slice(BytePtr + 144, 4));
		set => BitConverter.TryWriteBytes(Underlying.Span.Slice(BytePtr + 144, 4), value);
	}
	/// <summary>
	/// The register-named fields fill bytes 148–183 at 4 bytes each. The three SPI ushorts and pad2
	/// fill bytes 184–191.
	/// </summary>
	public uint DMA1_IFR
	{
		get => BitConverter.ToUInt32(Underlying.Span.Slice(BytePtr + 148, 4));
		set => BitConverter.TryWriteBytes(Underlying.Span.Slice(BytePtr + 148, 4), value);
	}
	public uint RX_CTLR
	{
		get => BitConverter.ToUInt32(Underlying.Span.Slice(BytePtr + 152, 4));
		set => BitConverter.TryWriteBytes(Underlying.Span.Slice(BytePtr + 152, 4), value);
	}
	public uint RX_RCNT
	{
		get => BitConverter.ToUInt32(Underlying.Span.Slice(BytePtr + 156, 4));
		set => BitConverter.TryWriteBytes(Underlying.Span.Slice(BytePtr + 156, 4), value);
	}
	public uint RX_PBAR
	{
		get => BitConverter.ToUInt32(Underlying.Span.Slice(BytePtr + 160, 4));
		set => BitConverter.TryWriteBytes(Underlying.Span.Slice(BytePtr + 160, 4), value);
	}
	public uint RX_MBAR
	{
		get => BitConverter.ToUInt32(Underlying.Span.Slice(BytePtr + 164, 4));
		set => BitConverter.TryWriteBytes(Underlying.Span.Slice(BytePtr + 164, 4), value);
	}
	public uint TX_CTLR
	{
		get => BitConverter.ToUInt32(Underlying.Span.Slice(BytePtr + 168, 4));
		set => BitConverter.TryWriteBytes(Underlying.Span.Slice(BytePtr + 168, 4), value);
	}
	public uint TX_RCNT
	{
		get => BitConverter.ToUInt32(Underlying.Span.Slice(BytePtr + 172, 4));
		set => BitConverter.TryWriteBytes(Underlying.Span.Slice(BytePtr + 172, 4), value);
	}
	public uint TX_PBAR
	{
		get => BitConverter.ToUInt32(Underlying.Span.Slice(BytePtr + 176, 4));
		set => BitConverter.TryWriteBytes(Underlying.Span.Slice(BytePtr + 176, 4), value);
	}
	public uint TX_MBAR
	{
		get => BitConverter.ToUInt32(Underlying.Span.Slice(BytePtr + 180, 4));
		set => BitConverter.TryWriteBytes(Underlying.Span.Slice(BytePtr + 180, 4), value);
	}
	public ushort SPI_CTLR1
	{
		get => BitConverter.ToUInt16(Underlying.Span.Slice(BytePtr + 184, 2));
		set => BitConverter.TryWriteBytes(Underlying.Span.Slice(BytePtr + 184, 2), value);
	}
	public ushort SPI_CTLR2
	{
		get => BitConverter.ToUInt16(Underlying.Span.Slice(BytePtr + 186, 2));
		set => BitConverter.TryWriteBytes(Underlying.Span.Slice(BytePtr + 186, 2), value);
	}
	public ushort SPI_STR
	{
		get => BitConverter.ToUInt16(Underlying.Span.Slice(BytePtr + 188, 2));
		set => BitConverter.TryWriteBytes(Underlying.Span.Slice(BytePtr + 188, 2), value);
	}
	public ushort pad2
	{
		get => BitConverter.ToUInt16(Underlying.Span.Slice(BytePtr + 190, 2));
		set => BitConverter.TryWriteBytes(Underlying.Span.Slice(BytePtr + 190, 2), value);
	}
	public CANDbg can1 { get; }
	public CANDbg can2 { get; }
	public RadioDbg(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
	{
		test32 = new(bitIdx + 64, underlying, [8]);
		test16 = new(bitIdx + 320, underlying, [8]);
		test8 = new(bitIdx + 448, underlying, [16]);
		test32_i = new(bitIdx + 608, underlying, [8]);
		test16_i = new(bitIdx + 864, underlying, [8]);
		test8_i = new(bitIdx + 992, underlying, [8]);
		pad1 = new(bitIdx + 1072, underlying, [2]);
		// The two CANDbg records are 24 bits (3 bytes) apart, at bytes 192 and 195. can2 ends at
		// byte 198, leaving 2 bytes before SizeBytes 200.
		can1 = new(underlying, bitIdx + 1536);
		can2 = new(underlying, bitIdx + 1560);
	}
	public RadioDbg():this(new byte[SizeBytes], 0) {}
}
