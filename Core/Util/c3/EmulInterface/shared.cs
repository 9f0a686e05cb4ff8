/*
 * Fixed-size views over byte buffers, one class per record layout, each reading and writing its
 * fields in place at constant byte offsets from the base's BytePtr. No field data is copied, so a
 * set lands directly in the Memory<byte> handed to the constructor and is visible to every other
 * view over that buffer. Each class hides the base SizeBits and SizeBytes constants with its own
 * and reports the size through the SizeBytesLocal override. Array fields are ArrayWrapper
 * instances built once in the constructor from a bit position plus the caller's bitIdx. The
 * parameterless constructors wrap a fresh zeroed array of exactly SizeBytes.
 */
using System;
using MsgPack;

namespace Util.c3.EmulInterface
{
	/// <summary>
	/// A 16-byte record made of four single-byte fields at offsets 0 to 3, followed by three uints
	/// at 4, 8 and 12, so ftick ends exactly at byte 16.
	/// </summary>
	public class AnlgErrorCPU2 : StructWrapper
	{
		/// <summary>
		/// Hides the base constant, and SizeBits is always SizeBytes times 8, here 128. If the
		/// layout grows, both constants and the SizeBytesLocal result must change together.
		/// </summary>
		new public const int SizeBits = 16 * 8;
		new public const int SizeBytes = 16;

		/// <summary>
		/// A const cannot be virtual, so this override is how base-class code learns the 16-byte
		/// size from an instance rather than from the type.
		/// </summary>
		override protected int SizeBytesLocal { get { return SizeBytes; } }

		/// <summary>
		/// Byte fields index Underlying.Span directly, and the span is taken again on every get and
		/// set, so nothing is cached between calls.
		/// </summary>
		public byte pin { get { return Underlying.Span[BytePtr + 0]; } set { Underlying.Span[BytePtr + 0] = value; }}
		public byte src { get { return Underlying.Span[BytePtr + 1]; } set { Underlying.Span[BytePtr + 1] = value; }}
		public byte extra1 { get { return Underlying.Span[BytePtr + 2]; } set { Underlying.Span[BytePtr + 2] = value; }}
		public byte extra2 { get { return Underlying.Span[BytePtr + 3]; } set { Underlying.Span[BytePtr + 3] = value; }}
		/// <summary>
		/// Fields wider than a byte go through Underlying.Get and Set at a byte offset; the byte
		/// order is decided by those helpers, not here.
		/// </summary>
		public uint info1 { get { return Underlying.Get<uint>(BytePtr + 4); } set { Underlying.Set<uint>(BytePtr + 4,value); }}
		public uint info2 { get { return Underlying.Get<uint>(BytePtr + 8); } set { Underlying.Set<uint>(BytePtr + 8,value); }}
		public uint ftick { get { return Underlying.Get<uint>(BytePtr + 12); } set { Underlying.Set<uint>(BytePtr + 12,value); }}

		/// <summary>
		/// Wraps an existing buffer without copying it, and bitIdx shifts where this record starts
		/// inside that buffer.
		/// </summary>
		public AnlgErrorCPU2(Memory<byte> underlying, int bitIdx = 0) : base(underlying, bitIdx)
		{
		}

		/// <summary>
		/// Standalone instance over a new 16-byte array, which C# fills with zeros, at bitIdx 0.
		/// </summary>
		public AnlgErrorCPU2() : this(new Memory<byte>( new byte[SizeBytes])) {}
	}

	/// <summary>
	/// An 8-byte record holding a uint at offset 0 and two ushorts at 4 and 6; dummy occupies bytes
	/// 6 and 7, which completes the 8 bytes.
	/// </summary>
	public class AnlgVals : StructWrapper
	{
		new public const int SizeBits = 8 * 8;
		new public const int SizeBytes = 8;

		override protected int SizeBytesLocal { get { return SizeBytes; } }

		public uint input_v_filtered_raw256 { get { return Underlying.Get<uint>(BytePtr + 0); } set { Underlying.Set<uint>(BytePtr + 0,value); }}
		public ushort input_v_filtered_mv { get { return Underlying.Get<ushort>(BytePtr + 4); } set { Underlying.Set<ushort>(BytePtr + 4,value); }}
		public ushort dummy { get { return Underlying.Get<ushort>(BytePtr + 6); } set { Underlying.Set<ushort>(BytePtr + 6,value); }}

		public AnlgVals(Memory<byte> underlying, int bitIdx = 0) : base(underlying, bitIdx)
		{
		}

		public AnlgVals() : this(new Memory<byte>( new byte[SizeBytes])) {}
	}

	/// <summary>
	/// An 8-byte record with ushorts at 0 and 2 followed by a uint at 4, so each field sits at a
	/// multiple of its own width.
	/// </summary>
	public class AuxSignals : StructWrapper
	{
		new public const int SizeBits = 8 * 8;
		new public const int SizeBytes = 8;

		override protected int SizeBytesLocal { get { return SizeBytes; } }

		public ushort inSignalsTMO { get { return Underlying.Get<ushort>(BytePtr + 0); } set { Underlying.Set<ushort>(BytePtr + 0,value); }}
		public ushort inSignalsPermanent { get { return Underlying.Get<ushort>(BytePtr + 2); } set { Underlying.Set<ushort>(BytePtr + 2,value); }}
		public uint tmo { get { return Underlying.Get<uint>(BytePtr + 4); } set { Underlying.Set<uint>(BytePtr + 4,value); }}

		public AuxSignals(Memory<byte> underlying, int bitIdx = 0) : base(underlying, bitIdx)
		{
		}

		public AuxSignals() : this(new Memory<byte>( new byte[SizeBytes])) {}
	}

	/// <summary>
	/// Four byte fields at 0 to 3, then howLong and prevHowLong as uints at 4 and 8, for 12 bytes.
	/// The two hasHandled fields are plain bytes, so any nonzero value is stored and read back
	/// unchanged; nothing here maps them to bool.
	/// </summary>
	public class ButtonState : StructWrapper
	{
		new public const int SizeBits = 12 * 8;
		new public const int SizeBytes = 12;

		override protected int SizeBytesLocal { get { return SizeBytes; } }

		public byte debounceCounter { get { return Underlying.Span[BytePtr + 0]; } set { Underlying.Span[BytePtr + 0] = value; }}
		public byte state { get { return Underlying.Span[BytePtr + 1]; } set { Underlying.Span[BytePtr + 1] = value; }}
		public byte hasHandledLongPush { get { return Underlying.Span[BytePtr + 2]; } set { Underlying.Span[BytePtr + 2] = value; }}
		public byte hasHandledShortPush { get { return Underlying.Span[BytePtr + 3]; } set { Underlying.Span[BytePtr + 3] = value; }}
		public uint howLong { get { return Underlying.Get<uint>(BytePtr + 4); } set { Underlying.Set<uint>(BytePtr + 4,value); }}
		public uint prevHowLong { get { return Underlying.Get<uint>(BytePtr + 8); } set { Underlying.Set<uint>(BytePtr + 8,value); }}

		public ButtonState(Memory<byte> underlying, int bitIdx = 0) : base(underlying, bitIdx)
		{
		}

		public ButtonState() : this(new Memory<byte>( new byte[SizeBytes])) {}
	}

	/// <summary>
	/// An 8-byte header made of a ushort preamble, the bytes packet_is_ok and pad, then crc32 at
	/// offset 4. The view only stores crc32 and neither computes nor checks it.
	/// </summary>
	public class C2CHeader : StructWrapper
	{
		new public const int SizeBits = 8 * 8;
		new public const int SizeBytes = 8;

		override protected int SizeBytesLocal { get { return SizeBytes; } }

		public ushort preamble { get { return Underlying.Get<ushort>(BytePtr + 0); } set { Underlying.Set<ushort>(BytePtr + 0,value); }}
		public byte packet_is_ok { get { return Underlying.Span[BytePtr + 2]; } set { Underlying.Span[BytePtr + 2] = value; }}
		public byte pad { get { return Underlying.Span[BytePtr + 3]; } set { Underlying.Span[BytePtr + 3] = value; }}
		public uint crc32 { get { return Underlying.Get<uint>(BytePtr + 4); } set { Underlying.Set<uint>(BytePtr + 4,value); }}

		public C2CHeader(Memory<byte> underlying, int bitIdx = 0) : base(underlying, bitIdx)
		{
		}

		public C2CHeader() : this(new Memory<byte>( new byte[SizeBytes])) {}
	}

	/// <summary>
	/// The 12-byte layout is id, cpu1_delay_age_ms, interface_id and pad0 at bytes 0 to 3, followed
	/// by the data array at bytes 4 to 11.
	/// </summary>
	public class C2C_CANData : StructWrapper
	{
		new public const int SizeBits = 12 * 8;
		new public const int SizeBytes = 12;

		override protected int SizeBytesLocal { get { return SizeBytes; } }

		public byte id { get { return Underlying.Span[BytePtr + 0]; } set { Underlying.Span[BytePtr + 0] = value; }}
		public byte cpu1_delay_age_ms { get { return Underlying.Span[BytePtr + 1]; } set { Underlying.Span[BytePtr + 1] = value; }}
		public byte interface_id { get { return Underlying.Span[BytePtr + 2]; } set { Underlying.Span[BytePtr + 2] = value; }}
		public byte pad0 { get { return Underlying.Span[BytePtr + 3]; } set { Underlying.Span[BytePtr + 3] = value; }}
		/// <summary>
		/// readonly and assigned only in the constructor, so each read of data returns the same
		/// ArrayWrapper instance for the life of this view.
		/// </summary>
		readonly ArrayWrapper<uint> dataWrapper;
		public ArrayWrapper<uint> data { get { return dataWrapper ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Util.c3.EmulInterface.C2C_CANData::data()' is null."); } }

		public C2C_CANData(Memory<byte> underlying, int bitIdx = 0) : base(underlying, bitIdx)
		{
			// Array positions are given in bits: 32 plus bitIdx is byte 4, just past pad0, and two
			// uints cover bytes 4 to 11, ending at SizeBytes. Scalar fields use BytePtr while this
			// wrapper takes the raw buffer plus a bit position, so both must mark the same start
			// for bitIdx to shift the whole record together.
			dataWrapper = new ArrayWrapper<uint>(32 + bitIdx, underlying, 2);
		}

		public C2C_CANData() : this(new Memory<byte>( new byte[SizeBytes])) {}
	}

	/// <summary>
	/// A 12-byte layout: flags at 0 to 3, failedIO at 4, the bytes ioVoltageType and packCnt at 6
	/// and 7, input_voltage at 8, then two signed bytes at 10 and 11.
	/// </summary>
	public class C2C_CPU1DirectPayload : StructWrapper
	{
		new public const int SizeBits = 12 * 8;
		new public const int SizeBytes = 12;

		override protected int SizeBytesLocal { get { return SizeBytes; } }

		/// <summary>
		/// The enum travels as a uint, and the cast neither validates nor masks it, so flag
		/// combinations and values not declared in C2C_FLAGS1TO2 are stored and read back as they
		/// are.
		/// </summary>
		public C2C_FLAGS1TO2 flags { set => Underlying.Set<uint>(BytePtr + 0, (uint)value); get => (C2C_FLAGS1TO2)Underlying.Get<uint>(BytePtr + 0);}
		public ushort failedIO { get { return Underlying.Get<ushort>(BytePtr + 4); } set { Underlying.Set<ushort>(BytePtr + 4,value); }}
		public byte ioVoltageType { get { return Underlying.Span[BytePtr + 6]; } set { Underlying.Span[BytePtr + 6] = value; }}
		public byte packCnt { get { return Underlying.Span[BytePtr + 7]; } set { Underlying.Span[BytePtr + 7] = value; }}
		public ushort input_voltage { get { return Underlying.Get<ushort>(BytePtr + 8); } set { Underlying.Set<ushort>(BytePtr + 8,value); }}
		/// <summary>
		/// A signed byte, so it holds -128 to 127; a read sign-extends it, so 0xFF comes back as
		/// -1.
		/// </summary>
		public sbyte adjust_clock { get { return Underlying.Get<sbyte>(BytePtr + 10); } set { Underlying.Set<sbyte>(BytePtr + 10,value); }}
		/// <summary>
		/// Stored as an sbyte in the last byte of the record. In C#'s default unchecked context, an
		/// enum value outside -128..127 is truncated to its low 8 bits when written.
		/// </summary>
		public INIT_STAGE_C2C_LOGIC logic_init_state { set => Underlying.Set<sbyte>(BytePtr + 11, (sbyte)value); get => (INIT_STAGE_C2C_LOGIC)Underlying.Get<sbyte>(BytePtr + 11);}

		public C2C_CPU1DirectPayload(Memory<byte> underlying, int bitIdx = 0) : base(underlying, bitIdx)
		{
		}

		public C2C_CPU1DirectPayload() : this(new Memory<byte>( new byte[SizeBytes])) {}
	}

	/// <summary>
	/// A 4-byte record holding two ushorts at offsets 0 and 2.
	/// </summary>
	public class C2C_CPU1EarlyNonCRCData : StructWrapper
	{
		new public const int SizeBits = 4 * 8;
		new public const int SizeBytes = 4;

		override protected int SizeBytesLocal { get { return SizeBytes; } }

		public ushort hw_timer_at_tx { get { return Underlying.Get<ushort>(BytePtr + 0); } set { Underlying.Set<ushort>(BytePtr + 0,value); }}
		public ushort pad { get { return Underlying.Get<ushort>(BytePtr + 2); } set { Underlying.Set<ushort>(BytePtr + 2,value); }}

		public C2C_CPU1EarlyNonCRCData(Memory<byte> underlying, int bitIdx = 0) : base(underlying, bitIdx)
		{
		}

		public C2C_CPU1EarlyNonCRCData() : this(new Memory<byte>( new byte[SizeBytes])) {}
	}

	/// <summary>
	/// An 8-byte record holding three ushorts at 0, 2 and 4, then the bytes senders_delay and
	/// chaskey at 6 and 7.
	/// </summary>
	public class C2C_CPU1GeneralBlackChannelPktPayload : StructWrapper
	{
		new public const int SizeBits = 8 * 8;
		new public const int SizeBytes = 8;

		override protected int SizeBytesLocal { get { return SizeBytes; } }

		public ushort safe_data { get { return Underlying.Get<ushort>(BytePtr + 0); } set { Underlying.Set<ushort>(BytePtr + 0,value); }}
		public ushort senders_timestamp_lo16 { get { return Underlying.Get<ushort>(BytePtr + 2); } set { Underlying.Set<ushort>(BytePtr + 2,value); }}
		public ushort received_timestamp_lo16 { get { return Underlying.Get<ushort>(BytePtr + 4); } set { Underlying.Set<ushort>(BytePtr + 4,value); }}
		public byte senders_delay { get { return Underlying.Span[BytePtr + 6]; } set { Underlying.Span[BytePtr + 6] = value; }}
		public byte chaskey { get { return Underlying.Span[BytePtr + 7]; } set { Underlying.Span[BytePtr + 7] = value; }}

		public C2C_CPU1GeneralBlackChannelPktPayload(Memory<byte> underlying, int bitIdx = 0) : base(underlying, bitIdx)
		{
		}

		public C2C_CPU1GeneralBlackChannelPktPayload() : this(new Memory<byte>( new byte[SizeBytes])) {}
	}

	/// <summary>
	/// A 4-byte record holding two byte fields followed by a two-byte pad array.
	/// </summary>
	public class C2C_CPU1NonCRCDataInEnd2 : StructWrapper
	{
		new public const int SizeBits = 4 * 8;
		new public const int SizeBytes = 4;

		override protected int SizeBytesLocal { get { return SizeBytes; } }

		/// <summary>
		/// The enum is stored as a single byte; the cast does not check values, so undeclared bit
		/// patterns round-trip unchanged.
		/// </summary>
		public C2C_RADIO_INFO_FLAGS radio_flags { set => Underlying.Set<byte>(BytePtr + 0, (byte)value); get => (C2C_RADIO_INFO_FLAGS)Underlying.Get<byte>(BytePtr + 0);}
		public byte tx_packet_flags { get { return Underlying.Span[BytePtr + 1]; } set { Underlying.Span[BytePtr + 1] = value; }}
		readonly ArrayWrapper<byte> padWrapper;
		public ArrayWrapper<byte> pad { get { return padWrapper ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c3.EmulInterface.C2C_CPU1NonCRCDataInEnd2::pad()' is null."); } }

		public C2C_CPU1NonCRCDataInEnd2(Memory<byte> underlying, int bitIdx = 0) : base(underlying, bitIdx)
		{
			// Bit 16 is byte 2, right after radio_flags and tx_packet_flags, and two byte elements
			// fill the record to its 4 bytes.
			padWrapper = new ArrayWrapper<byte>(16 + bitIdx, underlying, 2);
		}

		public C2C_CPU1NonCRCDataInEnd2() : this(new Memory<byte>( new byte[SizeBytes])) {}
	}

	/// <summary>
	/// A 44-byte layout mixing scalars and four arrays. Traced in bytes: cpu2_flags 0-3, adc1_mv
	/// 4-7, adc2_mv 8-11, simplecan_crc_seed 12-15, four byte fields 16-19, rfClk 20-21,
	/// returnedTimeStamp 22, fatal_error 23, qlog 24-39, logic_init_state 40, pad 41-43.
	/// </summary>
	public class C2C_CPU2DirectPayload : StructWrapper
	{
		new public const int SizeBits = 44 * 8;
		new public const int SizeBytes = 44;

		override protected int SizeBytesLocal { get { return SizeBytes; } }

		/// <summary>
		/// As with the other flag enums, the uint cast keeps every bit, including ones
		/// C2C_FLAGS2TO1 does not name.
		/// </summary>
		public C2C_FLAGS2TO1 cpu2_flags { set => Underlying.Set<uint>(BytePtr + 0, (uint)value); get => (C2C_FLAGS2TO1)Underlying.Get<uint>(BytePtr + 0);}
		readonly ArrayWrapper<ushort> adc1Wrapper;
		public ArrayWrapper<ushort> adc1_mv { get { return adc1Wrapper ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.C2C_CPU2DirectPayload::adc1_mv()' is null."); } }
		readonly ArrayWrapper<ushort> adc2Wrapper;
		public ArrayWrapper<ushort> adc2_mv { get { return adc2Wrapper ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.C2C_CPU2DirectPayload::adc2_mv()' is null."); } }
		public uint simplecan_crc_seed { get { return Underlying.Get<uint>(BytePtr + 12); } set { Underlying.Set<uint>(BytePtr + 12,value); }}
		public byte simplecan_flags { get { return Underlying.Span[BytePtr + 16]; } set { Underlying.Span[BytePtr + 16] = value; }}
		public byte tick_counter_cpu2_low8 { get { return Underlying.Span[BytePtr + 17]; } set { Underlying.Span[BytePtr + 17] = value; }}
		public byte ioVoltageType { get { return Underlying.Span[BytePtr + 18]; } set { Underlying.Span[BytePtr + 18] = value; }}
		public byte packCnt { get { return Underlying.Span[BytePtr + 19]; } set { Underlying.Span[BytePtr + 19] = value; }}
		public ushort rfClk { get { return Underlying.Get<ushort>(BytePtr + 20); } set { Underlying.Set<ushort>(BytePtr + 20,value); }}
		public byte returnedTimeStamp { get { return Underlying.Span[BytePtr + 22]; } set { Underlying.Span[BytePtr + 22] = value; }}
		public byte fatal_error { get { return Underlying.Span[BytePtr + 23]; } set { Underlying.Span[BytePtr + 23] = value; }}
		readonly ArrayWrapper<uint> qlogWrapper;
		public ArrayWrapper<uint> qlog { get { return qlogWrapper ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Util.c3.EmulInterface.C2C_CPU2DirectPayload::qlog()' is null."); } }
		/// <summary>
		/// The signed-byte enum sits at byte 40, directly after qlog ends; an unchecked cast
		/// truncates enum values outside -128..127.
		/// </summary>
		public INIT_STAGE_C2C_LOGIC logic_init_state { set => Underlying.Set<sbyte>(BytePtr + 40, (sbyte)value); get => (INIT_STAGE_C2C_LOGIC)Underlying.Get<sbyte>(BytePtr + 40);}
		readonly ArrayWrapper<byte> padWrapper;
		public ArrayWrapper<byte> pad { get { return padWrapper ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c3.EmulInterface.C2C_CPU2DirectPayload::pad()' is null."); } }

		public C2C_CPU2DirectPayload(Memory<byte> underlying, int bitIdx = 0) : base(underlying, bitIdx)
		{
			// Bit 32 is byte 4, right after cpu2_flags, and two ushorts end at byte 8.
			adc1Wrapper = new ArrayWrapper<ushort>(32 + bitIdx, underlying, 2);
			// Bit 64 is byte 8, and two ushorts end at byte 12, where simplecan_crc_seed begins.
			adc2Wrapper = new ArrayWrapper<ushort>(64 + bitIdx, underlying, 2);
			// Bit 192 is byte 24, just past fatal_error, and four uints end at byte 40, where
			// logic_init_state sits.
			qlogWrapper = new ArrayWrapper<uint>(192 + bitIdx, underlying, 4);
			// Bit 328 is byte 41, and three pad bytes end at 44, the record size. If a scalar
			// field moves, these positions shift by 8 for every byte moved.
			padWrapper = new ArrayWrapper<byte>(328 + bitIdx, underlying, 3);
		}

		public C2C_CPU2DirectPayload() : this(new Memory<byte>( new byte[SizeBytes])) {}
	}

	/// <summary>
	/// A 4-byte record whose only field is one uint at offset 0.
	/// </summary>
	public class C2C_CPU2EarlyNonCRCData : StructWrapper
	{
		new public const int SizeBits = 4 * 8;
		new public const int SizeBytes = 4;

		override protected int SizeBytesLocal { get { return SizeBytes; } }

		public uint radio_chaskey { get { return Underlying.Get<uint>(BytePtr + 0); } set { Underlying.Set<uint>(BytePtr + 0,value); }}

		public C2C_CPU2EarlyNonCRCData(Memory<byte> underlying, int bitIdx = 0) : base(underlying, bitIdx)
		{
		}

		public C2C_CPU2EarlyNonCRCData() : this(new Memory<byte>( new byte[SizeBytes])) {}
	}

	/// <summary>
	/// A 10-byte layout: two ushorts at 0 and 2, the pad1 array at 4 to 7, and the bytes pad2 and
	/// gbc_chaskey at 8 and 9. Because 10 is not a multiple of 4, a following record in the same
	/// buffer starts off a 4-byte boundary.
	/// </summary>
	public class C2C_CPU2NonCRCDataInEnd1 : StructWrapper
	{
		new public const int SizeBits = 10 * 8;
		new public const int SizeBytes = 10;

		override protected int SizeBytesLocal { get { return SizeBytes; } }

		public ushort gbc_safe_mem_dbg { get { return Underlying.Get<ushort>(BytePtr + 0); } set { Underlying.Set<ushort>(BytePtr + 0,value); }}
		public ushort gbc_timestamp { get { return Underlying.Get<ushort>(BytePtr + 2); } set { Underlying.Set<ushort>(BytePtr + 2,value); }}
		readonly ArrayWrapper<ushort> pad1Wrapper;
		public ArrayWrapper<ushort> pad1 { get { return pad1Wrapper ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.C2C_CPU2NonCRCDataInEnd1::pad1()' is null."); } }
		public byte pad2 { get { return Underlying.Span[BytePtr + 8]; } set { Underlying.Span[BytePtr + 8] = value; }}
		public byte gbc_chaskey { get { return Underlying.Span[BytePtr + 9]; } set { Underlying.Span[BytePtr + 9] = value; }}

		public C2C_CPU2NonCRCDataInEnd1(Memory<byte> underlying, int bitIdx = 0) : base(underlying, bitIdx)
		{
			// Bit 32 is byte 4, and two ushorts end at byte 8, where pad2 sits.
			pad1Wrapper = new ArrayWrapper<ushort>(32 + bitIdx, underlying, 2);
		}

		public C2C_CPU2NonCRCDataInEnd1() : this(new Memory<byte>( new byte[SizeBytes])) {}
	}

	/// <summary>
	/// A 6-byte record holding three ushorts at 0, 2 and 4, with no padding after them.
	/// </summary>
	public class C2C_CPU2NonCRCDataInEnd2 : StructWrapper
	{
		new public const int SizeBits = 6 * 8;
		new public const int SizeBytes = 6;

		override protected int SizeBytesLocal { get { return SizeBytes; } }

		public ushort glb_mem_xored { get { return Underlying.Get<ushort>(BytePtr + 0); } set { Underlying.Set<ushort>(BytePtr + 0,value); }}
		public ushort simplecan_mem_xored { get { return Underlying.Get<ushort>(BytePtr + 2); } set { Underlying.Set<ushort>(BytePtr + 2,value); }}
		public ushort bl_ch_mem_xored { get { return Underlying.Get<ushort>(BytePtr + 4); } set { Underlying.Set<ushort>(BytePtr + 4,value); }}

		public C2C_CPU2NonCRCDataInEnd2(Memory<byte> underlying, int bitIdx = 0) : base(underlying, bitIdx)
		{
		}

		public C2C_CPU2NonCRCDataInEnd2() : this(new Memory<byte>( new byte[SizeBytes])) {}
	}

	/// <summary>
	/// Four independent byte counters at offsets 0 to 3. Each holds 0 to 255, and incrementing one
	/// past 255 through this property wraps it to 0 under unchecked arithmetic.
	/// </summary>
	public class C2C_Debug : StructWrapper
	{
		new public const int SizeBits = 4 * 8;
		new public const int SizeBytes = 4;

		override protected int SizeBytesLocal { get { return SizeBytes; } }

		public byte rxMissedPackets { get { return Underlying.Span[BytePtr + 0]; } set { Underlying.Span[BytePtr + 0] = value; }}
		public byte rxCpu2cpuCRCerrors { get { return Underlying.Span[BytePtr + 1]; } set { Underlying.Span[BytePtr + 1] = value; }}
		public byte rxSearchPreambleUnexpects { get { return Underlying.Span[BytePtr + 2]; } set { Underlying.Span[BytePtr + 2] = value; }}
		public byte txOverRuns { get { return Underlying.Span[BytePtr + 3]; } set { Underlying.Span[BytePtr + 3] = value; }}

		public C2C_Debug(Memory<byte> underlying, int bitIdx = 0) : base(underlying, bitIdx)
		{
		}

		public C2C_Debug() : this(new Memory<byte>( new byte[SizeBytes])) {}
	}

	/// <summary>
	/// A 96-byte layout traced in bytes: logic_sha 0-15, four byte fields 16-17 and 20-23 around
	/// the ushort flags at 18, serialNumbers 24-87, networkID 88-91, cpu1SwInfo 92-95.
	/// </summary>
	public class C2C_Init1to2 : StructWrapper
	{
		new public const int SizeBits = 96 * 8;
		new public const int SizeBytes = 96;

		override protected int SizeBytesLocal { get { return SizeBytes; } }

		readonly ArrayWrapper<byte> logicShaWrapper;
		public ArrayWrapper<byte> logic_sha { get { return logicShaWrapper ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c3.EmulInterface.C2C_Init1to2::logic_sha()' is null."); } }
		public byte board_hwVersion { get { return Underlying.Span[BytePtr + 16]; } set { Underlying.Span[BytePtr + 16] = value; }}
		public byte board_productSubNr { get { return Underlying.Span[BytePtr + 17]; } set { Underlying.Span[BytePtr + 17] = value; }}
		/// <summary>
		/// This flags field is a plain ushort, so unlike the enum flags in other records the caller
		/// must interpret its bits.
		/// </summary>
		public ushort flags { get { return Underlying.Get<ushort>(BytePtr + 18); } set { Underlying.Set<ushort>(BytePtr + 18,value); }}
		public byte minVolt { get { return Underlying.Span[BytePtr + 20]; } set { Underlying.Span[BytePtr + 20] = value; }}
		public byte maxVolt { get { return Underlying.Span[BytePtr + 21]; } set { Underlying.Span[BytePtr + 21] = value; }}
		public byte nrmlPacketSize { get { return Underlying.Span[BytePtr + 22]; } set { Underlying.Span[BytePtr + 22] = value; }}
		public byte myNodeNr { get { return Underlying.Span[BytePtr + 23]; } set { Underlying.Span[BytePtr + 23] = value; }}
		readonly ArrayWrapper<uint> serialNumbersWrapper;
		public ArrayWrapper<uint> serialNumbers { get { return serialNumbersWrapper ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Util.c3.EmulInterface.C2C_Init1to2::serialNumbers()' is null."); } }
		public uint networkID { get { return Underlying.Get<uint>(BytePtr + 88); } set { Underlying.Set<uint>(BytePtr + 88,value); }}
		readonly ArrayWrapper<byte> cpu1SwInfoWrapper;
		public ArrayWrapper<byte> cpu1SwInfo { get { return cpu1SwInfoWrapper ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c3.EmulInterface.C2C_Init1to2::cpu1SwInfo()' is null."); } }

		public C2C_Init1to2(Memory<byte> underlying, int bitIdx = 0) : base(underlying, bitIdx)
		{
			// Bit 0 plus bitIdx makes logic_sha the first 16 bytes of the record.
			logicShaWrapper = new ArrayWrapper<byte>(0 + bitIdx, underlying, 16);
			// Bit 192 is byte 24, and sixteen uints take 64 bytes, ending at byte 88, where
			// networkID begins.
			serialNumbersWrapper = new ArrayWrapper<uint>(192 + bitIdx, underlying, 16);
			// Bit 736 is byte 92, just past networkID, and four bytes end at 96, the record size.
			cpu1SwInfoWrapper = new ArrayWrapper<byte>(736 + bitIdx, underlying, 4);
		}

		public C2C_Init1to2() : this(new Memory<byte>( new byte[SizeBytes])) {}
	}

	/// <summary>
	/// A 4-byte record holding a byte at 0, a signed byte at 1 and a ushort at 2.
	/// </summary>
	public class C2C_Init2to1 : StructWrapper
	{
		new public const int SizeBits = 4 * 8;
		new public const int SizeBytes = 4;

		override protected int SizeBytesLocal { get { return SizeBytes; } }

		public byte logic_header_ok { get { return Underlying.Span[BytePtr + 0]; } set { Underlying.Span[BytePtr + 0] = value; }}
		/// <summary>
		/// Signed, so negative states from -128 to -1 are representable and read back
		/// sign-extended.
		/// </summary>
		public sbyte c2c_state { get { return Underlying.Get<sbyte>(BytePtr + 1); } set { Underlying.Set<sbyte>(BytePtr + 1,value); }}
		public ushort logic_header_check_error { get { return Underlying.Get<ushort>(BytePtr + 2); } set { Underlying.Set<ushort>(BytePtr + 2,value); }}

		public C2C_Init2to1(Memory<byte> underlying, int bitIdx = 0) : base(underlying, bitIdx)
		{
		}

		public C2C_Init2to1() : this(new Memory<byte>( new byte[SizeBytes])) {}
	}

	/// <summary>
	/// A 2-byte record: a byte-sized enum followed by a byte index.
	/// </summary>
	public class C2C_PktCommonInEnd : StructWrapper
	{
		new public const int SizeBits = 2 * 8;
		new public const int SizeBytes = 2;

		override protected int SizeBytesLocal { get { return SizeBytes; } }

		/// <summary>
		/// The byte cast does not validate the enum, so any value from 0 to 255 is accepted and
		/// returned.
		/// </summary>
		public C2C_RADIO_PKT_DATA_TYP pkt_typ { set => Underlying.Set<byte>(BytePtr + 0, (byte)value); get => (C2C_RADIO_PKT_DATA_TYP)Underlying.Get<byte>(BytePtr + 0);}
		public byte expected_node_idx { get { return Underlying.Span[BytePtr + 1]; } set { Underlying.Span[BytePtr + 1] = value; }}

		public C2C_PktCommonInEnd(Memory<byte> underlying, int bitIdx = 0) : base(underlying, bitIdx)
		{
		}

		public C2C_PktCommonInEnd() : this(new Memory<byte>( new byte[SizeBytes])) {}
	}

	/// <summary>
	/// A 3-byte record of three byte counters with no padding, so SizeBytes is odd and any record
	/// placed after it in a shared buffer starts at an odd offset.
	/// </summary>
	public class CANDbg : StructWrapper
	{
		new public const int SizeBits = 3 * 8;
		new public const int SizeBytes = 3;

		override protected int SizeBytesLocal { get { return SizeBytes; } }

		public byte cnt_CAN_RFR0_RFL0 { get { return Underlying.Span[BytePtr + 0]; } set { Underlying.Span[BytePtr + 0] = value; }}
		public byte cnt_CAN_RFR0_RFL1 { get { return Underlying.Span[BytePtr + 1]; } set { Underlying.Span[BytePtr + 1] = value; }}
		public byte cnt_error { get { return Underlying.Span[BytePtr + 2]; } set { Underlying.Span[BytePtr + 2] = value; }}

		public CANDbg(Memory<byte> underlying, int bitIdx = 0) : base(underlying, bitIdx)
		{
		}

		public CANDbg() : this(new Memory<byte>( new byte[SizeBytes])) {}
	}
}
