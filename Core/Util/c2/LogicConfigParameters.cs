/*
 * Gives typed read and write access to a 304-byte configuration block held in a shared
 * Memory<byte>. Scalar properties keep no copy: each get or set goes straight to a fixed byte
 * offset from BytePtr. The eight array properties are ArrayWrapper views built once in the
 * constructor, at bit offsets that interleave with the scalar fields. Because scalars always touch
 * the buffer, a change made through this object is seen by anything else holding the same memory.
 */
using System;
using System.Diagnostics;
using Util.C2.Protos;

namespace Util.c2
{
    public class LogicConfigParameters : StructWrapper
    {
    /// <summary>
    /// SizeBits is SizeBytes × 8 (304 × 8 = 2432). The last array holds 20 bytes starting at byte
    /// 284, so it ends exactly at byte 304.
    /// </summary>
    public const int SizeBits = 2432;
    public const int SizeBytes = 304;

    protected override int SizeBytesLocal => SizeBytes;
    /// <summary>
    /// Single-byte fields index the span directly. All offsets are relative to BytePtr, so the same
    /// type can map a block placed anywhere inside a larger buffer.
    /// </summary>
    public byte num_normal_nodes { get => this.Underlying.Span[this.BytePtr]; set => Underlying.Span[BytePtr] = value; }
    public byte num_repeater_nodes { get => this.Underlying.Span[this.BytePtr + 1]; set => Underlying.Span[BytePtr + 1] = value; }
    public byte num_radio_nodes { get => this.Underlying.Span[this.BytePtr + 2]; set => Underlying.Span[BytePtr + 2] = value; }
    public byte num_total_nodes { get => this.Underlying.Span[this.BytePtr + 3]; set => Underlying.Span[BytePtr + 3] = value; }
    public byte my_node_gui_nr { get => this.Underlying.Span[this.BytePtr + 4]; set => Underlying.Span[BytePtr + 4] = value; }
    public byte my_node_idx { get => this.Underlying.Span[this.BytePtr + 5]; set => Underlying.Span[BytePtr + 5] = value; }
    public byte my_slot { get => this.Underlying.Span[this.BytePtr + 6]; set => Underlying.Span[BytePtr + 6] = value; }
    public byte slottime_ms { get => this.Underlying.Span[this.BytePtr + 7]; set => Underlying.Span[BytePtr + 7] = value; }
    public byte silent_slot_ms { get => this.Underlying.Span[this.BytePtr + 8]; set => Underlying.Span[BytePtr + 8] = value; }
    /// <summary>
    /// Bytes 9 and 13 have no accessor, so each ushort in this run starts on an even offset (10,
    /// 14, 16 … 24).
    /// </summary>
    public ushort frame_ms { get => this.Underlying.Get<ushort>(this.BytePtr + 10); set => Underlying.Set<ushort>(BytePtr + 10, value); }
    /// <summary>
    /// The stored byte is cast to the enum without a check, so a byte that matches no named
    /// RADIO_PKT_MAIN_TYPE value is returned as is.
    /// </summary>
    public RADIO_PKT_MAIN_TYPE radio_type { get => (RADIO_PKT_MAIN_TYPE)this.Underlying.Get<byte>(this.BytePtr + 12); set => Underlying.Set<byte>(BytePtr + 12, (byte)value); }
    public ushort radio_tx_time_ms { get => this.Underlying.Get<ushort>(this.BytePtr + 14); set => Underlying.Set<ushort>(BytePtr + 14, value); }
    public ushort master_distance_max_value { get => this.Underlying.Get<ushort>(this.BytePtr + 16); set => Underlying.Set<ushort>(BytePtr + 16, value); }
    public ushort master_distance_stop_tx { get => this.Underlying.Get<ushort>(this.BytePtr + 18); set => Underlying.Set<ushort>(BytePtr + 18, value); }
    public ushort canradio_tmo_short_ms { get => this.Underlying.Get<ushort>(this.BytePtr + 20); set => Underlying.Set<ushort>(BytePtr + 20, value); }
    public ushort canradio_tmo_long_ms { get => this.Underlying.Get<ushort>(this.BytePtr + 22); set => Underlying.Set<ushort>(BytePtr + 22, value); }
    public ushort simplecan_tmo_short_ms { get => this.Underlying.Get<ushort>(this.BytePtr + 24); set => Underlying.Set<ushort>(BytePtr + 24, value); }
    /// <summary>
    /// Bytes 26–27 have no accessor. This array starts at byte 28 (bit 224) and holds 16 uint
    /// values, 64 bytes, ending at byte 92 where tmo_types_simplecan begins.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> tmoTypesCanradio;
    public ArrayWrapper<uint> tmo_types_canradio => this.tmoTypesCanradio!;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<ushort> tmoTypesSimplecan;
    public ArrayWrapper<ushort> tmo_types_simplecan => this.tmoTypesSimplecan!;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<ushort> allowRepeat;
    public ArrayWrapper<ushort> allow_repeat => this.allowRepeat!;
    /// <summary>
    /// Follows allow_repeat, which runs 16 ushorts from byte 124 to byte 156.
    /// </summary>
    public ushort can1_baudrate_kbaud { get => this.Underlying.Get<ushort>(this.BytePtr + 156); set => Underlying.Set<ushort>(BytePtr + 156, value); }
    public ushort can2_baudrate_kbaud { get => this.Underlying.Get<ushort>(this.BytePtr + 158); set => Underlying.Set<ushort>(BytePtr + 158, value); }
    public byte my_can1_node_idx { get => this.Underlying.Span[this.BytePtr + 160]; set => Underlying.Span[BytePtr + 160] = value; }
    public byte my_can2_node_idx { get => this.Underlying.Span[this.BytePtr + 161]; set => Underlying.Span[BytePtr + 161] = value; }
    public byte can1_slottime_ms { get => this.Underlying.Span[this.BytePtr + 162]; set => Underlying.Span[BytePtr + 162] = value; }
    public byte can2_slottime_ms { get => this.Underlying.Span[this.BytePtr + 163]; set => Underlying.Span[BytePtr + 163] = value; }
    public byte can1_dbgsilentslot_ms { get => this.Underlying.Span[this.BytePtr + 164]; set => Underlying.Span[BytePtr + 164] = value; }
    public byte can2_dbgsilentslot_ms { get => this.Underlying.Span[this.BytePtr + 165]; set => Underlying.Span[BytePtr + 165] = value; }
    public byte can1_tx_time_ms { get => this.Underlying.Span[this.BytePtr + 166]; set => Underlying.Span[BytePtr + 166] = value; }
    public byte can2_tx_time_ms { get => this.Underlying.Span[this.BytePtr + 167]; set => Underlying.Span[BytePtr + 167] = value; }
    public ushort can1_frame_ms { get => this.Underlying.Get<ushort>(this.BytePtr + 168); set => Underlying.Set<ushort>(BytePtr + 168, value); }
    public ushort can2_frame_ms { get => this.Underlying.Get<ushort>(this.BytePtr + 170); set => Underlying.Set<ushort>(BytePtr + 170, value); }
    /// <summary>
    /// Starts at byte 172, right after can2_frame_ms. Its 16 single bytes end at byte 188, where
    /// all_used_IOs starts.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<byte> numMemGroups;
    public ArrayWrapper<byte> num_mem_groups => this.numMemGroups!;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<ushort> allUsedIOs;
    public ArrayWrapper<ushort> all_used_IOs => this.allUsedIOs!;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<ushort> usedGlbMems;
    public ArrayWrapper<ushort> used_glb_mems => this.usedGlbMems!;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<ushort> usedSimplecanMems;
    public ArrayWrapper<ushort> used_simplecan_mems => this.usedSimplecanMems!;
    /// <summary>
    /// Covers the final 20 bytes, 284 to 303, and closes the block at SizeBytes.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<byte> userSecretMagic20Bytes;
    public ArrayWrapper<byte> user_secret_magic_20bytes => this.userSecretMagic20Bytes!;
    /// <summary>
    /// Array offsets are in bits, 16 × n plus the struct's own bitIdx, so each view moves with the
    /// struct. At bitIdx 0, tmo_types_simplecan gets 16 × 46 = 736 bits, which is byte 92; at
    /// bitIdx 8 it would be byte 93. The views sit in readonly fields, so each property returns the
    /// same view object every time.
    /// </summary>
    public LogicConfigParameters(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) { this.tmoTypesCanradio = new ArrayWrapper<uint>(16 * 14 + bitIdx, underlying, 16); this.tmoTypesSimplecan = new ArrayWrapper<ushort>(16 * 46 + bitIdx, underlying, 16); this.allowRepeat = new ArrayWrapper<ushort>(16 * 62 + bitIdx, underlying, 16); this.numMemGroups = new ArrayWrapper<byte>(16 * 86 + bitIdx, underlying, 16); this.allUsedIOs = new ArrayWrapper<ushort>(16 * 94 + bitIdx, underlying, 16); this.usedGlbMems = new ArrayWrapper<ushort>(16 * 110 + bitIdx, underlying, 16); this.usedSimplecanMems = new ArrayWrapper<ushort>(16 * 126 + bitIdx, underlying, 16); this.userSecretMagic20Bytes = new ArrayWrapper<byte>(16 * 142 + bitIdx, underlying, 20); }
    /// <summary>
    /// Builds a standalone instance over a new zero-filled 304-byte array at bit 0, so every field
    /// starts at 0.
    /// </summary>
    public LogicConfigParameters() : this(new byte[SizeBytes], 0) { }
    }
    }
