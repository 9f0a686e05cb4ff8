/*
 * Fixed-layout views over raw byte buffers: each class maps named fields onto byte offsets of a
 * Memory<byte>, so reading or setting a property reads or writes that buffer directly rather than
 * a copy held by the object. An instance is built on a buffer plus a starting bit index. Scalar
 * properties add a fixed byte offset to BytePtr, while array fields are ArrayWrapper objects
 * created once in the constructor at a bit offset over the same memory. The byte[] constructors
 * wrap the caller's array without copying, so writes show up in that array, and the parameterless
 * constructors allocate a zeroed buffer of exactly SizeBytes. PrettyPrint renders every field in
 * layout order as aligned text, recursing into arrays with two more spaces of indent.
 */
using System;
using System.Buffers.Binary;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;


/// <summary>
/// Lays out 108 bytes: mainloopIndex at 0, mainLoop at 4..23, fastIrqIndex at 24, fastIrq at
/// 28..47, single bytes at 48 and 49, f1KIrqIndex at 52, f1KIrq at 56..75, a byte at 76, backUpCrc
/// at 80, backUpIndex at 84 and backBuffer at 88..107. No property maps bytes 50..51 or 77..79, so
/// they keep whatever the buffer holds.
/// </summary>
public class FollowControl: StructWrapper
{
	
	/// <summary>
	/// Always SizeBytes times eight, here 108 * 8 = 864, matching the bit-based offsets used for
	/// the arrays.
	/// </summary>
	public const int SizeBits = 864;
	public const int SizeBytes = 108;
	
	/// <summary>
	/// Reports the struct's byte length to the base class; it matches the end of backBuffer, whose
	/// last element is byte 107.
	/// </summary>
	protected override int SizeBytesLocal => SizeBytes;
	
	// Fields
	public uint mainloopIndex { get => Underlying.Get<uint>(BytePtr); set => Underlying.Set<uint>(BytePtr, value); }
	public ArrayWrapper<byte> mainLoop { get; } // byte
	public uint fastIrqIndex { get => Underlying.Get<uint>(BytePtr + 24); set => Underlying.Set<uint>(BytePtr + 24, value); }
	public ArrayWrapper<byte> fastIrq { get; } // byte
	public byte fastIrq_usartDmaSendPacket { get => Underlying.Span[BytePtr + 48]; set => Underlying.Span[BytePtr + 48] = value; }
	public FAST_IRQ_CRC_INDEX fastIrqCrcIndex { get => (FAST_IRQ_CRC_INDEX)Underlying.Get<byte>(BytePtr + 49); set => Underlying.Set<byte>(BytePtr + 49, (byte)value); }
	public uint f1KIrqIndex { get => Underlying.Get<uint>(BytePtr + 52); set => Underlying.Set<uint>(BytePtr + 52, value); }
	public ArrayWrapper<byte> f1KIrq { get; } // byte
	public byte f1KIrq_usartDmaCheckIfRxNewPacket { get => Underlying.Span[BytePtr + 76]; set => Underlying.Span[BytePtr + 76] = value; }
	public uint backUpCrc { get => Underlying.Get<uint>(BytePtr + 80); set => Underlying.Set<uint>(BytePtr + 80, value); }
	public uint backUpIndex { get => Underlying.Get<uint>(BytePtr + 84); set => Underlying.Set<uint>(BytePtr + 84, value); }
	public ArrayWrapper<byte> backBuffer { get; } // byte
	
	public FollowControl(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
	{
		// Array offsets are in bits and added to bitIdx, unlike the byte offsets of the scalars:
		// 32 bits is byte 4, right after mainloopIndex, and 20 one-byte elements run to byte 23,
		// so fastIrqIndex starts at 24.
		mainLoop = new ArrayWrapper<byte>(32 + bitIdx, underlying, [20]);
		// 224 bits is byte 28, after fastIrqIndex at 24..27; the 20 elements end at byte 47, just
		// before the single byte at 48.
		fastIrq = new ArrayWrapper<byte>(224 + bitIdx, underlying, [20]);
		// 448 bits is byte 56, the first byte after f1KIrqIndex at 52..55.
		f1KIrq = new ArrayWrapper<byte>(448 + bitIdx, underlying, [20]);
		// 704 bits is byte 88, after backUpIndex at 84..87; the array ends exactly at byte 107,
		// the last byte of SizeBytes.
		backBuffer = new ArrayWrapper<byte>(704 + bitIdx, underlying, [20]);
	}
	
	public FollowControl(byte[] data) : this(new Memory<byte>(data), 0) {}
	/// <summary>
	/// A fresh zeroed buffer, so every number starts at 0 and each enum field starts as whatever
	/// its zero value is.
	/// </summary>
	public FollowControl() : this(new Memory<byte>(new byte[108]), 0) {}

	
	/// <summary>
	/// One line per scalar: the indented name padded to 40 characters, the value left-aligned in
	/// 30, then a width tag; arrays get a header line followed by their own PrettyPrint at indent +
	/// 2. With hex set, a value prints as 0x plus one digit per nibble: 8 for u32, 4 for u16, 2 for
	/// u8.
	/// </summary>
	public override string PrettyPrint(int indent = 0, bool hex = false)
	{
		var ind = new string(' ', indent);
		var sb = new System.Text.StringBuilder();

		// The padded name is concatenated into the format string, so only {0,-30} is a
		// placeholder; for example mainloopIndex = 5 prints "mainloopIndex:" padded to 40 columns,
		// then "5" padded to 30, or "0x00000005" in hex mode.
		sb.AppendFormat((ind + "mainloopIndex:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{mainloopIndex:X8}" : mainloopIndex);
		sb.AppendLine($"{ind}mainLoop: # byte");
		// AppendLine adds a newline after the array's own text, which PrettyPrint has already
		// trimmed, so the next field starts on its own line with no blank line between.
		sb.AppendLine($"{mainLoop.PrettyPrint(indent + 2, hex)}");
		sb.AppendFormat((ind + "fastIrqIndex:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{fastIrqIndex:X8}" : fastIrqIndex);
		sb.AppendLine($"{ind}fastIrq: # byte");
		sb.AppendLine($"{fastIrq.PrettyPrint(indent + 2, hex)}");
		sb.AppendFormat((ind + "fastIrq_usartDmaSendPacket:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{fastIrq_usartDmaSendPacket:X2}" : fastIrq_usartDmaSendPacket);
		// In hex mode the enum is cast to its stored byte and printed with X2, which shows the
		// number, not the name.
		sb.AppendFormat((ind + "fastIrqCrcIndex:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)fastIrqCrcIndex:X2}" : fastIrqCrcIndex);
		sb.AppendFormat((ind + "f1KIrqIndex:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{f1KIrqIndex:X8}" : f1KIrqIndex);
		sb.AppendLine($"{ind}f1KIrq: # byte");
		sb.AppendLine($"{f1KIrq.PrettyPrint(indent + 2, hex)}");
		// PadRight never truncates: at indent 8 this 34-character label becomes 42 characters, so
		// it overruns column 40 and the value follows it with no gap.
		sb.AppendFormat((ind + "f1KIrq_usartDmaCheckIfRxNewPacket:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{f1KIrq_usartDmaCheckIfRxNewPacket:X2}" : f1KIrq_usartDmaCheckIfRxNewPacket);
		sb.AppendFormat((ind + "backUpCrc:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{backUpCrc:X8}" : backUpCrc);
		sb.AppendFormat((ind + "backUpIndex:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{backUpIndex:X8}" : backUpIndex);
		sb.AppendLine($"{ind}backBuffer: # byte");
		sb.AppendLine($"{backBuffer.PrettyPrint(indent + 2, hex)}");
		// Trim('\n') strips only leading and trailing newlines, dropping the one left by the last
		// field while keeping those between fields.
		return sb.ToString().Trim('\n');
	}
}
/// <summary>
/// Lays out 428 bytes: magic at 0, 64 node hashes at 4..259, six u16 settings at 260..271, a
/// two-word bitmask at 272..279, id_number at 280, tx_start_slot_index at 284, a second two-word
/// bitmask at 288..295, a 32-byte name at 296..327, a 96-byte description at 328..423 and crc at
/// 424. Bytes 286..287 are not mapped.
/// </summary>
public class GatewayConfig: StructWrapper
{
	
	public const int SizeBits = 3424;
	public const int SizeBytes = 428;
	
	protected override int SizeBytesLocal => SizeBytes;
	
	// Fields
	public uint magic { get => Underlying.Get<uint>(BytePtr); set => Underlying.Set<uint>(BytePtr, value); }
	public ArrayWrapper<uint> node_hashes { get; } // uint
	public ushort baud_kbits { get => Underlying.Get<ushort>(BytePtr + 260); set => Underlying.Set<ushort>(BytePtr + 260, value); }
	public ushort cycle_time_ms { get => Underlying.Get<ushort>(BytePtr + 262); set => Underlying.Set<ushort>(BytePtr + 262, value); }
	public ushort control_slot_index { get => Underlying.Get<ushort>(BytePtr + 264); set => Underlying.Set<ushort>(BytePtr + 264, value); }
	public ushort cycles_per_sync { get => Underlying.Get<ushort>(BytePtr + 266); set => Underlying.Set<ushort>(BytePtr + 266, value); }
	public ushort sync_timeout_ms { get => Underlying.Get<ushort>(BytePtr + 268); set => Underlying.Set<ushort>(BytePtr + 268, value); }
	public ushort timeout_ms { get => Underlying.Get<ushort>(BytePtr + 270); set => Underlying.Set<ushort>(BytePtr + 270, value); }
	public ArrayWrapper<uint> network_all_ids_bitmask { get; } // uint
	public uint id_number { get => Underlying.Get<uint>(BytePtr + 280); set => Underlying.Set<uint>(BytePtr + 280, value); }
	public ushort tx_start_slot_index { get => Underlying.Get<ushort>(BytePtr + 284); set => Underlying.Set<ushort>(BytePtr + 284, value); }
	public ArrayWrapper<uint> tx_ids_bitmask { get; } // uint
	public ArrayWrapper<byte> network_name { get; } // byte
	public ArrayWrapper<byte> network_descr { get; } // byte
	public uint crc { get => Underlying.Get<uint>(BytePtr + 424); set => Underlying.Set<uint>(BytePtr + 424, value); }
	
	public GatewayConfig(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
	{
		// Bit 32 is byte 4; 64 four-byte elements fill bytes 4..259, so baud_kbits starts at 260.
		node_hashes = new ArrayWrapper<uint>(32 + bitIdx, underlying, [64]);
		// 2176 bits is byte 272, right after timeout_ms at 270..271.
		network_all_ids_bitmask = new ArrayWrapper<uint>(2176 + bitIdx, underlying, [2]);
		// 2304 bits is byte 288, skipping bytes 286..287 after the two-byte tx_start_slot_index at
		// 284.
		tx_ids_bitmask = new ArrayWrapper<uint>(2304 + bitIdx, underlying, [2]);
		// 2368 bits is byte 296, right after the two uints at 288..295.
		network_name = new ArrayWrapper<byte>(2368 + bitIdx, underlying, [32]);
		// 2624 bits is byte 328; its 96 bytes end at 423, directly before crc at 424..427.
		network_descr = new ArrayWrapper<byte>(2624 + bitIdx, underlying, [96]);
	}
	
	public GatewayConfig(byte[] data) : this(new Memory<byte>(data), 0) {}
	public GatewayConfig() : this(new Memory<byte>(new byte[428]), 0) {}

	
	public override string PrettyPrint(int indent = 0, bool hex = false)
	{
		var ind = new string(' ', indent);
		var sb = new System.Text.StringBuilder();

		sb.AppendFormat((ind + "magic:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{magic:X8}" : magic);
		sb.AppendLine($"{ind}node_hashes: # uint");
		sb.AppendLine($"{node_hashes.PrettyPrint(indent + 2, hex)}");
		sb.AppendFormat((ind + "baud_kbits:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{baud_kbits:X4}" : baud_kbits);
		sb.AppendFormat((ind + "cycle_time_ms:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{cycle_time_ms:X4}" : cycle_time_ms);
		sb.AppendFormat((ind + "control_slot_index:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{control_slot_index:X4}" : control_slot_index);
		sb.AppendFormat((ind + "cycles_per_sync:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{cycles_per_sync:X4}" : cycles_per_sync);
		sb.AppendFormat((ind + "sync_timeout_ms:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{sync_timeout_ms:X4}" : sync_timeout_ms);
		sb.AppendFormat((ind + "timeout_ms:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{timeout_ms:X4}" : timeout_ms);
		sb.AppendLine($"{ind}network_all_ids_bitmask: # uint");
		sb.AppendLine($"{network_all_ids_bitmask.PrettyPrint(indent + 2, hex)}");
		sb.AppendFormat((ind + "id_number:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{id_number:X8}" : id_number);
		sb.AppendFormat((ind + "tx_start_slot_index:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{tx_start_slot_index:X4}" : tx_start_slot_index);
		sb.AppendLine($"{ind}tx_ids_bitmask: # uint");
		sb.AppendLine($"{tx_ids_bitmask.PrettyPrint(indent + 2, hex)}");
		sb.AppendLine($"{ind}network_name: # byte");
		sb.AppendLine($"{network_name.PrettyPrint(indent + 2, hex)}");
		sb.AppendLine($"{ind}network_descr: # byte");
		sb.AppendLine($"{network_descr.PrettyPrint(indent + 2, hex)}");
		sb.AppendFormat((ind + "crc:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{crc:X8}" : crc);
		return sb.ToString().Trim('\n');
	}
}
/// <summary>
/// Ten bytes with no gaps: two 16-bit enum fields at 0 and 2, five one-byte flags at 4..8 and a
/// one-byte enum at 9. The enum getters cast the raw number without checking it, so a stored value
/// with no matching member still reads back, and the decimal form of PrettyPrint shows it as a
/// number.
/// </summary>
public class GlobalMainState: StructWrapper
{
	
	public const int SizeBits = 80;
	public const int SizeBytes = 10;
	
	protected override int SizeBytesLocal => SizeBytes;
	
	// Fields
	public MAIN_TASK_STATE main_task_state { get => (MAIN_TASK_STATE)Underlying.Get<ushort>(BytePtr); set => Underlying.Set<ushort>(BytePtr, (ushort)value); }
	public MAIN_TASK_STATE prev_special_state { get => (MAIN_TASK_STATE)Underlying.Get<ushort>(BytePtr + 2); set => Underlying.Set<ushort>(BytePtr + 2, (ushort)value); }
	public byte radio_inited { get => Underlying.Span[BytePtr + 4]; set => Underlying.Span[BytePtr + 4] = value; }
	public byte can1_inited { get => Underlying.Span[BytePtr + 5]; set => Underlying.Span[BytePtr + 5] = value; }
	public byte can2_inited { get => Underlying.Span[BytePtr + 6]; set => Underlying.Span[BytePtr + 6] = value; }
	public byte usb_inited { get => Underlying.Span[BytePtr + 7]; set => Underlying.Span[BytePtr + 7] = value; }
	public byte displ_uart_inited { get => Underlying.Span[BytePtr + 8]; set => Underlying.Span[BytePtr + 8] = value; }
	public MAIN_TASK_TRIGGER main_task_trigger { get => (MAIN_TASK_TRIGGER)Underlying.Get<byte>(BytePtr + 9); set => Underlying.Set<byte>(BytePtr + 9, (byte)value); }
	
	public GlobalMainState(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
	{
	}
	
	public GlobalMainState(byte[] data) : this(new Memory<byte>(data), 0) {}
	public GlobalMainState() : this(new Memory<byte>(new byte[10]), 0) {}

	
	public override string PrettyPrint(int indent = 0, bool hex = false)
	{
		var ind = new string(' ', indent);
		var sb = new System.Text.StringBuilder();

		// The cast to ushort is needed for X4 to give four hex digits instead of formatting the
		// enum's member name.
		sb.AppendFormat((ind + "main_task_state:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{(ushort)main_task_state:X4}" : main_task_state);
		sb.AppendFormat((ind + "prev_special_state:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{(ushort)prev_special_state:X4}" : prev_special_state);
		sb.AppendFormat((ind + "radio_inited:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{radio_inited:X2}" : radio_inited);
		sb.AppendFormat((ind + "can1_inited:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{can1_inited:X2}" : can1_inited);
		sb.AppendFormat((ind + "can2_inited:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{can2_inited:X2}" : can2_inited);
		sb.AppendFormat((ind + "usb_inited:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{usb_inited:X2}" : usb_inited);
		sb.AppendFormat((ind + "displ_uart_inited:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{displ_uart_inited:X2}" : displ_uart_inited);
		sb.AppendFormat((ind + "main_task_trigger:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)main_task_trigger:X2}" : main_task_trigger);
		return sb.ToString().Trim('\n');
	}
}
/// <summary>
/// codes fills bytes 0..63 as 16 uints, followed by my_id at 64, my_id_inv at 68 and checksum at
/// 72, for 76 bytes with no gaps.
/// </summary>
public class IDCodes: StructWrapper
{
	
	public const int SizeBits = 608;
	public const int SizeBytes = 76;
	
	protected override int SizeBytesLocal => SizeBytes;
	
	// Fields
	public ArrayWrapper<uint> codes { get; } // uint
	public uint my_id { get => Underlying.Get<uint>(BytePtr + 64); set => Underlying.Set<uint>(BytePtr + 64, value); }
	public uint my_id_inv { get => Underlying.Get<uint>(BytePtr + 68); set => Underlying.Set<uint>(BytePtr + 68, value); }
	public uint checksum { get => Underlying.Get<uint>(BytePtr + 72); set => Underlying.Set<uint>(BytePtr + 72, value); }
	
	public IDCodes(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
	{
		// Passed bitIdx with no added offset because codes is the first field of the layout.
		codes = new ArrayWrapper<uint>(bitIdx, underlying, [16]);
	}
	
	public IDCodes(byte[] data) : this(new Memory<byte>(data), 0) {}
	public IDCodes() : this(new Memory<byte>(new byte[76]), 0) {}

	
	public override string PrettyPrint(int indent = 0, bool hex = false)
	{
		var ind = new string(' ', indent);
		var sb = new System.Text.StringBuilder();

		sb.AppendLine($"{ind}codes: # uint");
		sb.AppendLine($"{codes.PrettyPrint(indent + 2, hex)}");
		sb.AppendFormat((ind + "my_id:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{my_id:X8}" : my_id);
		sb.AppendFormat((ind + "my_id_inv:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{my_id_inv:X8}" : my_id_inv);
		sb.AppendFormat((ind + "checksum:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{checksum:X8}" : checksum);
		return sb.ToString().Trim('\n');
	}
}
/// <summary>
/// Three consecutive u16 fields at bytes 0, 2 and 4.
/// </summary>
public class IOErrorStat: StructWrapper
{
	
	public const int SizeBits = 48;
	public const int SizeBytes = 6;
	
	/// <summary>
	/// The literal 6 equals SizeBytes; changing the layout needs both updated together.
	/// </summary>
	protected override int SizeBytesLocal => 6;
	
	// Fields
	public ushort counter { get => Underlying.Get<ushort>(BytePtr); set => Underlying.Set<ushort>(BytePtr, value); }
	public ushort mask { get => Underlying.Get<ushort>(BytePtr + 2); set => Underlying.Set<ushort>(BytePtr + 2, value); }
	public ushort mask_accumulate { get => Underlying.Get<ushort>(BytePtr + 4); set => Underlying.Set<ushort>(BytePtr + 4, value); }
	
	public IOErrorStat(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
	{
	}
	
	public IOErrorStat(byte[] data) : this(new Memory<byte>(data), 0) {}
	public IOErrorStat() : this(new Memory<byte>(new byte[6]), 0) {}

	
	public override string PrettyPrint(int indent = 0, bool hex = false)
	{
		var ind = new string(' ', indent);
		var sb = new System.Text.StringBuilder();

		sb.AppendFormat((ind + "counter:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{counter:X4}" : counter);
		sb.AppendFormat((ind + "mask:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{mask:X4}" : mask);
		sb.AppendFormat((ind + "mask_accumulate:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{mask_accumulate:X4}" : mask_accumulate);
		return sb.ToString().Trim('\n');
	}
}
/// <summary>
/// Three one-byte fields in a row: a channel index at 0, an antenna enum stored as a byte at 1 and
/// a signed rssi at 2.
/// </summary>
public class InfoFromFTickToNrmlTick: StructWrapper
{
	
	public const int SizeBits = 24;
	public const int SizeBytes = 3;
	
	protected override int SizeBytesLocal => SizeBytes;
	
	// Fields
	public byte got_packet_on_channel_idx { get => Underlying.Span[BytePtr]; set => Underlying.Span[BytePtr] = value; }
	public SELECTED_ANTENNA selected_antenna { get => (SELECTED_ANTENNA)Underlying.Get<byte>(BytePtr + 1); set => Underlying.Set<byte>(BytePtr + 1, (byte)value); }
	/// <summary>
	/// Read as sbyte, so raw bytes 128..255 come back as -128..-1; for example a raw 0xB0 (176)
	/// reads as 176 - 256 = -80.
	/// </summary>
	public sbyte rssi { get => Underlying.Get<sbyte>(BytePtr + 2); set => Underlying.Set<sbyte>(BytePtr + 2, value); }
	
	public InfoFromFTickToNrmlTick(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
	{
	}
	
	public InfoFromFTickToNrmlTick(byte[] data) : this(new Memory<byte>(data), 0) {}
	public InfoFromFTickToNrmlTick() : this(new Memory<byte>(new byte[3]), 0) {}

	
	public override string PrettyPrint(int indent = 0, bool hex = false)
	{
		var ind = new string(' ', indent);
		var sb = new System.Text.StringBuilder();

		sb.AppendFormat((ind + "got_packet_on_channel_idx:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{got_packet_on_channel_idx:X2}" : got_packet_on_channel_idx);
		sb.AppendFormat((ind + "selected_antenna:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)selected_antenna:X2}" : selected_antenna);
		// X2 on a negative sbyte prints its two's-complement byte, so rssi = -80 shows as 0xB0 in
		// hex mode but as -80 in the decimal form.
		sb.AppendFormat((ind + "rssi:").PadRight(40) + "{0,-30} # i8\n", hex ? $"0x{rssi:X2}" : rssi);
		return sb.ToString().Trim('\n');
	}
}
