/*
 * Gives typed read/write views over fixed-layout binary records held in a shared byte buffer. Each
 * class derives from StructWrapper and is built from a Memory<byte> plus a starting bit index.
 * Scalar properties read and write at byte offsets from BytePtr through Get/Set or direct Span
 * indexing. Nested records and arrays are built once in the constructor, at bit offsets relative
 * to bitIdx, and all of them receive the same Memory<byte>, so a write through any view changes
 * the bytes every other view reads. The parameterless constructors allocate a zero-filled buffer
 * of exactly SizeBytes and start at bit 0.
 */
#pragma warning disable CS8618
using System;

// ReSharper disable once CheckNamespace
namespace Util.c2
{
/// <summary>
/// Lays out a 128-bit record as a single array view, d, starting at the record's own bit index,
/// with no scalar properties of its own.
/// </summary>
public class C2C_SignalsFromCPU1: StructWrapper
{
    /// <summary>
    /// SizeBits is always SizeBytes times eight, and it equals the span of the child layout: 4
    /// elements of 32 bits give 128.
    /// </summary>
    public const Int32 SizeBits = 128;
    public const Int32 SizeBytes = 16;
    /// <summary>
    /// Hides the nullable backing field from the debugger, so the inspector shows the non-null
    /// property d in its place.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly CompoundArrayWrapper<UnionIntBlock>? _d;

    /// <summary>
    /// Reports this record's fixed byte length to the StructWrapper base through the SizeBytes
    /// constant.
    /// </summary>
    protected override int SizeBytesLocal => SizeBytes;

    /// <summary>
    /// Returns the wrapper built in the constructor. Because the constructor always assigns _d, the
    /// InvalidOperationException is reached only if that assignment is removed.
    /// </summary>
    public CompoundArrayWrapper<UnionIntBlock> d => _d ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.CompoundArrayWrapper`1<Util.c2.UnionIntBlock> Util.c2.C2C_SignalsFromCPU1::d()' is null.");
    public C2C_SignalsFromCPU1(System.Memory<byte> underlying, Int32 bitIdx)  
        : base(underlying, bitIdx)
    {
        // The array starts at this record's own bit index, not at bit 0 of the buffer, so a record
        // embedded at bit 64 of a parent reads bits 64 to 191.
        _d = new CompoundArrayWrapper<UnionIntBlock>(bitIdx, 32 /* bits */, underlying, new [] { 4 });
    }

    /// <summary>
    /// Builds a standalone record over a new zero-filled 16-byte array at bit 0, so every field
    /// reads as zero until it is set.
    /// </summary>
    public C2C_SignalsFromCPU1() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) {}
}
}
// ReSharper disable once CheckNamespace
namespace Util.c2
{
/// <summary>
/// Same layout as C2C_SignalsFromCPU1: one 128-bit block, seen as 4 elements of 32 bits, at the
/// record's bit index.
/// </summary>
public class C2C_SignalsFromCPU2: StructWrapper
{
    public const Int32 SizeBits = 128;
    public const Int32 SizeBytes = 16;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly CompoundArrayWrapper<UnionIntBlock>? _d;

    protected override int SizeBytesLocal => SizeBytes;

    public CompoundArrayWrapper<UnionIntBlock> d => _d ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.CompoundArrayWrapper`1<Util.c2.UnionIntBlock> Util.c2.C2C_SignalsFromCPU2::d()' is null.");
    public C2C_SignalsFromCPU2(System.Memory<byte> underlying, Int32 bitIdx)  
        : base(underlying, bitIdx)
    {
        // 4 elements times 32 bits covers the whole 128-bit record, so no other field can share
        // these bytes.
        _d = new CompoundArrayWrapper<UnionIntBlock>(bitIdx, 32 /* bits */, underlying, new [] { 4 });
    }

    /// <summary>
    /// Standalone instances own a fresh 16-byte zeroed buffer and are not connected to any other
    /// record.
    /// </summary>
    public C2C_SignalsFromCPU2() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) {}
}
}
// ReSharper disable once CheckNamespace
namespace Util.c2
{
/// <summary>
/// Splits a 112-byte record into two nested records that share the caller's buffer: pri_data first,
/// then comm_info.
/// </summary>
public class CanRadioNoneRepeated: StructWrapper
{
    public const Int32 SizeBits = 896;
    public const Int32 SizeBytes = 112;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly CanRadioPrimaryDebugData? _priData;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly CanRadioCommDbgData? _commInfo;

    protected override int SizeBytesLocal => SizeBytes;

    /// <summary>
    /// Both accessors return views created once in the constructor, so repeated calls hand back the
    /// same object rather than a new copy.
    /// </summary>
    public CanRadioPrimaryDebugData pri_data => _priData ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c2.CanRadioPrimaryDebugData Util.c2.CanRadioNoneRepeated::pri_data()' is null.");
    public CanRadioCommDbgData comm_info => _commInfo ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c2.CanRadioCommDbgData Util.c2.CanRadioNoneRepeated::comm_info()' is null.");
    public CanRadioNoneRepeated(System.Memory<byte> underlying, Int32 bitIdx)  
        : base(underlying, bitIdx)
    {
        // pri_data starts at the record's own bit index, and its span is bounded by where
        // comm_info begins, 256 bits (32 bytes) later.
        _priData = new CanRadioPrimaryDebugData(underlying, bitIdx);
        // comm_info starts 256 bits (byte 32) into the record and runs to bit 896, so it covers
        // the remaining 640 bits (80 bytes).
        _commInfo = new CanRadioCommDbgData(underlying, 256 + bitIdx);
    }

    /// <summary>
    /// The allocated buffer is exactly SizeBytes, so any child view that reached past byte 112
    /// would fall outside it.
    /// </summary>
    public CanRadioNoneRepeated() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) {}
}
}
// ReSharper disable once CheckNamespace
namespace Util.c2
{
/// <summary>
/// Maps a 2048-byte record as two arrays of 256 unsigned 32-bit words each, one after the other.
/// </summary>
public class EmulExternalMap: StructWrapper
{
    /// <summary>
    /// 16384 bits come from 256 × 32 bits for data_bool plus 256 × 32 bits for data_int.
    /// </summary>
    public const Int32 SizeBits = 16384;
    public const Int32 SizeBytes = 2048;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<System.UInt32>? _dataBool;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly CompoundArrayWrapper<UnionIntBlock>? _dataInt;

    protected override int SizeBytesLocal => SizeBytes;

    public ArrayWrapper<System.UInt32> data_bool => _dataBool ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Util.c2.EmulExternalMap::data_bool()' is null.");
    public CompoundArrayWrapper<UnionIntBlock> data_int => _dataInt ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.CompoundArrayWrapper`1<Util.c2.UnionIntBlock> Util.c2.EmulExternalMap::data_int()' is null.");
    public EmulExternalMap(System.Memory<byte> underlying, Int32 bitIdx)  
        : base(underlying, bitIdx)
    {
        // data_bool spans bits 0 to 8191 of the record, that is 256 elements of 32 bits (1024
        // bytes).
        _dataBool = new ArrayWrapper<UInt32>(bitIdx, underlying, new [] { 256 });
        // data_int starts at bit 8192 (byte 1024), right after data_bool, and its 256 elements of
        // 32 bits end at bit 16384, the record's end.
        _dataInt = new CompoundArrayWrapper<UnionIntBlock>(8192 + bitIdx, 32 /* bits */, underlying, new [] { 256 });
    }

    public EmulExternalMap() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) {}
}
}
// ReSharper disable once CheckNamespace
namespace Util.c2
{
/// <summary>
/// Combines four nested input and output records, a supply-voltage word, two 14-element word arrays
/// and two MainCounters blocks into one 260-byte record. Children are placed at bit offsets and
/// input_voltage at a byte offset, and together they fill every bit up to 2080.
/// </summary>
public class EmulInfoNode: StructWrapper
{
    public const Int32 SizeBits = 2080;
    public const Int32 SizeBytes = 260;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly EmulMemoryMapInputsCPU1? _inputs1;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly EmulMemoryMapOutputsCPU1? _outputs1;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly EmulMemoryMapInputsCPU2? _inputs2;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly EmulMemoryMapOutputsCPU2? _outputs2;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<System.UInt32>? _ioPinMv;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<System.UInt32>? _ioConnections;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly MainCounters? _countersCpu1;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly MainCounters? _countersCpu2;

    protected override int SizeBytesLocal => SizeBytes;

    public EmulMemoryMapInputsCPU1 inputs1 => _inputs1 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c2.EmulMemoryMapInputsCPU1 Util.c2.EmulInfoNode::inputs1()' is null.");
    public EmulMemoryMapOutputsCPU1 outputs1 => _outputs1 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c2.EmulMemoryMapOutputsCPU1 Util.c2.EmulInfoNode::outputs1()' is null.");
    public EmulMemoryMapInputsCPU2 inputs2 => _inputs2 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c2.EmulMemoryMapInputsCPU2 Util.c2.EmulInfoNode::inputs2()' is null.");
    public EmulMemoryMapOutputsCPU2 outputs2 => _outputs2 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c2.EmulMemoryMapOutputsCPU2 Util.c2.EmulInfoNode::outputs2()' is null.");
    public /*move*/System.UInt32 input_voltage
    {
        // Byte 120 is bit 960, which lies between the end of outputs2 (bit 928 plus its 32-bit
        // span) and io_pin_mv at bit 992.
        get => Underlying.Get<System.UInt32>(BytePtr + 120);
        set => Underlying.Set<System.UInt32>(BytePtr + 120, value);
    }
    public ArrayWrapper<System.UInt32> io_pin_mv => _ioPinMv ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Util.c2.EmulInfoNode::io_pin_mv()' is null.");
    public ArrayWrapper<System.UInt32> io_connections => _ioConnections ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Util.c2.EmulInfoNode::io_connections()' is null.");
    public MainCounters counters_cpu1 => _countersCpu1 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c2.MainCounters Util.c2.EmulInfoNode::counters_cpu1()' is null.");
    public MainCounters counters_cpu2 => _countersCpu2 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c2.MainCounters Util.c2.EmulInfoNode::counters_cpu2()' is null.");
    public EmulInfoNode(System.Memory<byte> underlying, Int32 bitIdx)  
        : base(underlying, bitIdx)
    {
        // inputs1 sits at the record start, and its span is bounded by outputs1 at bit 256, so it
        // covers 32 bytes.
        _inputs1 = new EmulMemoryMapInputsCPU1(underlying, bitIdx);
        // outputs1 starts at byte 32 and runs up to bit 704, a span of 448 bits (56 bytes).
        _outputs1 = new EmulMemoryMapOutputsCPU1(underlying, 256 + bitIdx);
        // inputs2 starts at byte 88 and runs up to bit 928, a span of 224 bits (28 bytes).
        _inputs2 = new EmulMemoryMapInputsCPU2(underlying, 704 + bitIdx);
        // outputs2 starts at byte 116 and fills the 32 bits before input_voltage at byte 120.
        _outputs2 = new EmulMemoryMapOutputsCPU2(underlying, 928 + bitIdx);
        // io_pin_mv holds 14 unsigned 32-bit words from bit 992 (byte 124): 14 × 32 = 448 bits,
        // ending at bit 1440.
        _ioPinMv = new ArrayWrapper<UInt32>(992 + bitIdx, underlying, new [] { 14 });
        // io_connections begins exactly where io_pin_mv ends, at bit 1440 (byte 180), and also
        // covers 448 bits, up to bit 1888.
        _ioConnections = new ArrayWrapper<UInt32>(1440 + bitIdx, underlying, new [] { 14 });
        // counters_cpu1 starts at byte 236, with a 96-bit gap before counters_cpu2.
        _countersCpu1 = new MainCounters(underlying, 1888 + bitIdx);
        // counters_cpu2 starts at bit 1984 (byte 248), and the record ends at bit 2080, so this
        // block also has 96 bits.
        _countersCpu2 = new MainCounters(underlying, 1984 + bitIdx);
    }

    /// <summary>
    /// The standalone constructor allocates 260 zeroed bytes, enough for every child offset listed
    /// above.
    /// </summary>
    public EmulInfoNode() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) {}
}
}
// ReSharper disable once CheckNamespace
namespace Util.c2
{
/// <summary>
/// Lays out a 16-byte record as one 64-bit signed value followed by three 16-bit values. Bytes 14
/// and 15 are covered by SizeBytes but not mapped by any property. The offsets match
/// old_MemMapCPUCommonNoBitBand exactly.
/// </summary>
public class MemMapCPUCommon3: StructWrapper
{
    public const Int32 SizeBits = 128;
    public const Int32 SizeBytes = 16;

    protected override int SizeBytesLocal => SizeBytes;

    /// <summary>
    /// Reads and writes a signed 64-bit value in bytes 0 to 7 of the record.
    /// </summary>
    public /*move*/long counters
    {
        get => Underlying.Get<long>(BytePtr);
        set => Underlying.Set<long>(BytePtr, value);
    }
    public /*move*/System.UInt16 input_v_filtered_mv
    {
        get => Underlying.Get<System.UInt16>(BytePtr + 8);
        set => Underlying.Set<System.UInt16>(BytePtr + 8, value);
    }
    /// <summary>
    /// The 16-bit field at byte 10 keeps filtered_temperature_tenth_degC at byte 12, so its removal
    /// would shift that field.
    /// </summary>
    public /*move*/System.UInt16 dummy
    {
        get => Underlying.Get<System.UInt16>(BytePtr + 10);
        set => Underlying.Set<System.UInt16>(BytePtr + 10, value);
    }
    /// <summary>
    /// Stored as a signed 16-bit value, so negative readings keep their sign, unlike the two
    /// unsigned fields before it.
    /// </summary>
    public /*move*/System.Int16 filtered_temperature_tenth_degC
    {
        get => Underlying.Get<System.Int16>(BytePtr + 12);
        set => Underlying.Set<System.Int16>(BytePtr + 12, value);
    }
    /// <summary>
    /// Takes no child views; every property reads directly from the buffer at BytePtr plus a fixed
    /// byte offset.
    /// </summary>
    public MemMapCPUCommon3(System.Memory<byte> underlying, Int32 bitIdx)  
        : base(underlying, bitIdx)
    {
    }

    public MemMapCPUCommon3() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) {}
}
}
// ReSharper disable once CheckNamespace
namespace Util.c2
{
/// <summary>
/// Lays out a 16-byte packet record. Byte-sized fields are read and written through direct Span
/// indexing and wider ones through Get/Set, while a nested record and a 3-byte array are attached
/// at bit offsets in between.
/// </summary>
public class RadioSmallPacket: StructWrapper
{
    public const Int32 SizeBits = 128;
    public const Int32 SizeBytes = 16;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly RepeatDelayOrDbgIndex? _d;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<System.Byte>? _crc;

    protected override int SizeBytesLocal => SizeBytes;

    public /*move*/System.Byte pkt_length
    {
        // Bytes 0 to 3 are single-byte fields, so they index the Span directly with no conversion.
        get => Underlying.Span[BytePtr];
        set => Underlying.Span[BytePtr] = value;
    }
    public /*enum->move*/RADIO_PKT_MAIN_TYPE pkt_type
    {
        // The stored byte is cast straight to RADIO_PKT_MAIN_TYPE with no range check, so a byte
        // outside the enum's defined values comes back as an undefined enum value.
        get => (RADIO_PKT_MAIN_TYPE)Underlying.Get<System.Byte>(BytePtr + 1);
        set => Underlying.Set<System.Byte>(BytePtr + 1, (System.Byte)value);
    }
    public /*move*/System.Byte node_idx
    {
        get => Underlying.Span[BytePtr + 2];
        set => Underlying.Span[BytePtr + 2] = value;
    }
    public /*move*/System.Byte radio_frame
    {
        get => Underlying.Span[BytePtr + 3];
        set => Underlying.Span[BytePtr + 3] = value;
    }
    /// <summary>
    /// A 16-bit value at bytes 4 and 5, placed just before the single byte at offset 6.
    /// </summary>
    public /*move*/System.UInt16 memories
    {
        get => Underlying.Get<System.UInt16>(BytePtr + 4);
        set => Underlying.Set<System.UInt16>(BytePtr + 4, value);
    }
    /// <summary>
    /// This byte at offset 6 is separate from the nested record d, which begins at bit 56, that is
    /// byte 7.
    /// </summary>
    public /*move*/System.Byte rpt_delay_or_dbg_index
    {
        get => Underlying.Span[BytePtr + 6];
        set => Underlying.Span[BytePtr + 6] = value;
    }
    public RepeatDelayOrDbgIndex d => _d ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c2.RepeatDelayOrDbgIndex Util.c2.RadioSmallPacket::d()' is null.");
    public ArrayWrapper<System.Byte> crc => _crc ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c2.RadioSmallPacket::crc()' is null.");
    public /*move*/System.Byte radio_info_rssi
    {
        // Bytes 14 and 15 follow the crc array, which ends at bit 112 (byte 14), and they fill the
        // record to its 16-byte size.
        get => Underlying.Span[BytePtr + 14];
        set => Underlying.Span[BytePtr + 14] = value;
    }
    public /*move*/System.Byte radio_info_crc_correlation
    {
        get => Underlying.Span[BytePtr + 15];
        set => Underlying.Span[BytePtr + 15] = value;
    }
    public RadioSmallPacket(System.Memory<byte> underlying, Int32 bitIdx)  
        : base(underlying, bitIdx)
    {
        // d starts at bit 56 (byte 7), and crc begins at bit 88, so d has 32 bits (bytes 7 to 10).
        _d = new RepeatDelayOrDbgIndex(underlying, 56 + bitIdx);
        // crc covers 3 bytes from bit 88: 88 / 8 = 11, so bytes 11, 12 and 13.
        _crc = new ArrayWrapper<Byte>(88 + bitIdx, underlying, new [] { 3 });
    }

    public RadioSmallPacket() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) {}
}
}
// ReSharper disable once CheckNamespace
namespace Util.c2
{
/// <summary>
/// Lays out a 268-byte status record. It begins with counters and timing fields at byte offsets 0
/// to 35, then three 16-element arrays, three single bytes, a 16-bit value and a nested MemoryTMOs
/// record at the end.
/// </summary>
public class RadioStatusCommon: StructWrapper
{
    public const Int32 SizeBits = 2144;
    public const Int32 SizeBytes = 268;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<System.UInt32>? _rxCnt;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<System.UInt32>? _missedPkts;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<System.UInt16>? _timeSlot;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly MemoryTMOs? _memTmos;

    protected override int SizeBytesLocal => SizeBytes;

    /// <summary>
    /// Bytes 0 and 1 are single bytes, read and written through direct Span indexing.
    /// </summary>
    public /*move*/System.Byte status
    {
        get => Underlying.Span[BytePtr];
        set => Underlying.Span[BytePtr] = value;
    }
    public /*move*/System.Byte invalid_pktlen_value
    {
        get => Underlying.Span[BytePtr + 1];
        set => Underlying.Span[BytePtr + 1] = value;
    }
    public /*move*/System.UInt16 invalid_pktlen_accum
    {
        get => Underlying.Get<System.UInt16>(BytePtr + 2);
        set => Underlying.Set<System.UInt16>(BytePtr + 2, value);
    }
    public /*move*/System.UInt16 rx_exception_cnt
    {
        get => Underlying.Get<System.UInt16>(BytePtr + 4);
        set => Underlying.Set<System.UInt16>(BytePtr + 4, value);
    }
    public /*move*/System.UInt16 com_exception_cnt
    {
        get => Underlying.Get<System.UInt16>(BytePtr + 6);
        set => Underlying.Set<System.UInt16>(BytePtr + 6, value);
    }
    /// <summary>
    /// The Int32 fields from byte 8 up to byte 24 are signed, so they can hold negative values,
    /// unlike idle_ms and tx_cnt, which follow at bytes 28 and 32.
    /// </summary>
    public /*move*/System.Int32 interrupt_timing_total_adjusted_since_last
    {
        get => Underlying.Get<System.Int32>(BytePtr + 8);
        set => Underlying.Set<System.Int32>(BytePtr + 8, value);
    }
    public /*move*/System.Int32 interrupt_timing_total_adjusted_since_last_accum
    {
        get => Underlying.Get<System.Int32>(BytePtr + 12);
        set => Underlying.Set<System.Int32>(BytePtr + 12, value);
    }
    public /*move*/System.Int32 filtered_diff_per_ms
    {
        get => Underlying.Get<System.Int32>(BytePtr + 16);
        set => Underlying.Set<System.Int32>(BytePtr + 16, value);
    }
    public /*move*/System.Int32 filtered_diff_per_ms_adj_accum
    {
        get => Underlying.Get<System.Int32>(BytePtr + 20);
        set => Underlying.Set<System.Int32>(BytePtr + 20, value);
    }
    public /*move*/System.Int32 radio_tx_trig_time
    {
        get => Underlying.Get<System.Int32>(BytePtr + 24);
        set => Underlying.Set<System.Int32>(BytePtr + 24, value);
    }
    public /*move*/System.UInt32 idle_ms
    {
        get => Underlying.Get<System.UInt32>(BytePtr + 28);
        set => Underlying.Set<System.UInt32>(BytePtr + 28, value);
    }
    public /*move*/System.UInt32 tx_cnt
    {
        get => Underlying.Get<System.UInt32>(BytePtr + 32);
        set => Underlying.Set<System.UInt32>(BytePtr + 32, value);
    }
    /// <summary>
    /// Each array view is created once in the constructor; the accessor only returns it and never
    /// allocates.
    /// </summary>
    public ArrayWrapper<System.UInt32> rx_cnt => _rxCnt ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Util.c2.RadioStatusCommon::rx_cnt()' is null.");
    public ArrayWrapper<System.UInt32> missed_pkts => _missedPkts ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Util.c2.RadioStatusCommon::missed_pkts()' is null.");
    public ArrayWrapper<System.UInt16> time_slot => _timeSlot ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c2.RadioStatusCommon::time_slot()' is null.");
    /// <summary>
    /// Byte 196 is the first byte after time_slot, which ends at bit 1568, that is 1312 + 16 × 16
    /// bits.
    /// </summary>
    public /*move*/System.Byte system_num_mems
    {
        get => Underlying.Span[BytePtr + 196];
        set => Underlying.Span[BytePtr + 196] = value;
    }
    public /*move*/System.Byte radio_packet_size
    {
        get => Underlying.Span[BytePtr + 197];
        set => Underlying.Span[BytePtr + 197] = value;
    }
    public /*move*/System.Byte num_mem_groups
    {
        get => Underlying.Span[BytePtr + 198];
        set => Underlying.Span[BytePtr + 198] = value;
    }
    /// <summary>
    /// Sits at byte 200, not 199, so byte 199 is covered by the record but mapped by no property.
    /// </summary>
    public /*move*/System.UInt16 my_mem_groups
    {
        get => Underlying.Get<System.UInt16>(BytePtr + 200);
        set => Underlying.Set<System.UInt16>(BytePtr + 200, value);
    }
    public MemoryTMOs mem_tmos => _memTmos ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c2.MemoryTMOs Util.c2.RadioStatusCommon::mem_tmos()' is null.");
    public RadioStatusCommon(System.Memory<byte> underlying, Int32 bitIdx)  
        : base(underlying, bitIdx)
    {
        // rx_cnt begins at bit 288 (byte 36), right after tx_cnt, and 16 × 32 bits take it up to
        // bit 800.
        _rxCnt = new ArrayWrapper<UInt32>(288 + bitIdx, underlying, new [] { 16 });
        // missed_pkts occupies bits 800 to 1311 (bytes 100 to 163), again 16 unsigned 32-bit
        // words.
        _missedPkts = new ArrayWrapper<UInt32>(800 + bitIdx, underlying, new [] { 16 });
        // time_slot holds 16 unsigned 16-bit values from bit 1312 (byte 164), so it ends at bit
        // 1568.
        _timeSlot = new ArrayWrapper<UInt16>(1312 + bitIdx, underlying, new [] { 16 });
        // mem_tmos starts at bit 1616 (byte 202), right after my_mem_groups, and runs to the
        // record end at bit 2144, a span of 528 bits (66 bytes).
        _memTmos = new MemoryTMOs(underlying, 1616 + bitIdx);
    }

    public RadioStatusCommon() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) {}
}
}
// ReSharper disable once CheckNamespace
namespace Util.c2
{
/// <summary>
/// Lays out a 32-byte record as two arrays of 4 elements, cpu1to2 in the first 16 bytes and cpu2to1
/// in the second.
/// </summary>
public class old_CPU2CPU: StructWrapper
{
    public const Int32 SizeBits = 256;
    public const Int32 SizeBytes = 32;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly CompoundArrayWrapper<UnionIntBlock>? _cpu1to2;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly CompoundArrayWrapper<UnionIntBlock>? _cpu2to1;

    protected override int SizeBytesLocal => SizeBytes;

    public CompoundArrayWrapper<UnionIntBlock> cpu1to2 => _cpu1to2 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.CompoundArrayWrapper`1<Util.c2.UnionIntBlock> Util.c2.old_CPU2CPU::cpu1to2()' is null.");
    public CompoundArrayWrapper<UnionIntBlock> cpu2to1 => _cpu2to1 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.CompoundArrayWrapper`1<Util.c2.UnionIntBlock> Util.c2.old_CPU2CPU::cpu2to1()' is null.");
    public old_CPU2CPU(System.Memory<byte> underlying, Int32 bitIdx)  
        : base(underlying, bitIdx)
    {
        // The element width argument is SizeBytes, which is 32 in this class, so each of the 4
        // elements is 32 bits and the array covers bits 0 to 127.
        _cpu1to2 = new CompoundArrayWrapper<UnionIntBlock>(bitIdx, SizeBytes /* bits */, underlying, new [] { 4 });
        // cpu2to1 starts at bit 128, where cpu1to2 ends, and its 4 × 32 bits end at bit 256, the
        // record's end.
        _cpu2to1 = new CompoundArrayWrapper<UnionIntBlock>(128 + bitIdx, SizeBytes /* bits */, underlying, new [] { 4 });
    }

    public old_CPU2CPU() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) {}
}
}
// ReSharper disable once CheckNamespace
namespace Util.c2
{
/// <summary>
/// Lays out a 176-byte record as a nested old_CanRadioDebugData record followed by two 16-element
/// arrays of unsigned 32-bit words.
/// </summary>
public class old_CanRadioDebugDataTotal: StructWrapper
{
    public const Int32 SizeBits = 1408;
    public const Int32 SizeBytes = 176;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly old_CanRadioDebugData? _dd;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<System.UInt32>? _serialNrs;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<System.UInt32>? _signals;

    protected override int SizeBytesLocal => SizeBytes;

    public old_CanRadioDebugData dd => _dd ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c2.old_CanRadioDebugData Util.c2.old_CanRadioDebugDataTotal::dd()' is null.");
    public ArrayWrapper<System.UInt32> serial_nrs => _serialNrs ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Util.c2.old_CanRadioDebugDataTotal::serial_nrs()' is null.");
    public ArrayWrapper<System.UInt32> signals => _signals ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Util.c2.old_CanRadioDebugDataTotal::signals()' is null.");
    public old_CanRadioDebugDataTotal(System.Memory<byte> underlying, Int32 bitIdx)  
        : base(underlying, bitIdx)
    {
        // dd starts at the record's own bit index, and its span is bounded by serial_nrs at bit
        // 384, so it covers 48 bytes.
        _dd = new old_CanRadioDebugData(underlying, bitIdx);
        // serial_nrs covers bits 384 to 895 (bytes 48 to 111): 16 elements of 32 bits.
        _serialNrs = new ArrayWrapper<UInt32>(384 + bitIdx, underlying, new [] { 16 });
        // signals runs from bit 896 (byte 112) to bit 1408, which is exactly SizeBits, so the
        // arrays fill the record with no gap.
        _signals = new ArrayWrapper<UInt32>(896 + bitIdx, underlying, new [] { 16 });
    }

    public old_CanRadioDebugDataTotal() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) {}
}
}
// ReSharper disable once CheckNamespace
namespace Util.c2
{
/// <summary>
/// Same 16-byte layout as MemMapCPUCommon3: a 64-bit value at byte 0, 16-bit values at bytes 8, 10
/// and 12, and bytes 14 and 15 unmapped.
/// </summary>
public class old_MemMapCPUCommonNoBitBand: StructWrapper
{
    public const Int32 SizeBits = 128;
    public const Int32 SizeBytes = 16;

    protected override int SizeBytesLocal => SizeBytes;

    /// <summary>
    /// The getter and setter read and write the 8 bytes at BytePtr through the buffer itself, so a
    /// change shows up in any other view over the same Memory&lt;byte&gt;.
    /// </summary>
    public /*move*/long counters
    {
        get => Underlying.Get<long>(BytePtr);
        set => Underlying.Set<long>(BytePtr, value);
    }
    public /*move*/System.UInt16 input_v_filtered_mv
    {
        get => Underlying.Get<System.UInt16>(BytePtr + 8);
        set => Underlying.Set<System.UInt16>(BytePtr + 8, value);
    }
    public /*move*/System.UInt16 dummy
    {
        get => Underlying.Get<System.UInt16>(BytePtr + 10);
        set => Underlying.Set<System.UInt16>(BytePtr + 10, value);
    }
    public /*move*/System.Int16 filtered_temperature_tenth_degC
    {
        get => Underlying.Get<System.Int16>(BytePtr + 12);
        set => Underlying.Set<System.Int16>(BytePtr + 12, value);
    }
    public old_MemMapCPUCommonNoBitBand(System.Memory<byte> underlying, Int32 bitIdx)  
        : base(underlying, bitIdx)
    {
    }

    public old_MemMapCPUCommonNoBitBand() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) {}
}
}
// ReSharper disable once CheckNamespace
namespace Util.c2
{
/// <summary>
/// Lays out a 108-byte record as a header, an embedded C2C_SignalsFromCPU1, a payload record, a
/// length byte and a 64-byte array. All of them are views over the caller's buffer, so filling
/// packet_fifo and setting packet_data_len both write into the same bytes.
/// </summary>
public class C2C_CPU1To2Data: StructWrapper
{
    public const Int32 SizeBits = 864;
    public const Int32 SizeBytes = 108;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly C2CHeader? _header;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly C2C_SignalsFromCPU1? _signalsFromCpu1;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly C2C_CPU1DirectPayload? _payload;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<System.Byte>? _packetFifo;

    protected override int SizeBytesLocal => SizeBytes;

    public C2CHeader header => _header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c2.C2CHeader Util.c2.C2C_CPU1To2Data::header()' is null.");
    public C2C_SignalsFromCPU1 signals_from_cpu1 => _signalsFromCpu1 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c2.C2C_SignalsFromCPU1 Util.c2.C2C_CPU1To2Data::signals_from_cpu1()' is null.");
    public C2C_CPU1DirectPayload payload => _payload ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c2.C2C_CPU1DirectPayload Util.c2.C2C_CPU1To2Data::payload()' is null.");
    public /*move*/System.Byte packet_data_len
    {
        // Byte 40 is bit 320, the end of payload's 128-bit span, which starts at bit 192.
        get => Underlying.Span[BytePtr + 40];
        set => Underlying.Span[BytePtr + 40] = value;
    }
    public ArrayWrapper<System.Byte> packet_fifo => _packetFifo ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c2.C2C_CPU1To2Data::packet_fifo()' is null.");
    public C2C_CPU1To2Data(System.Memory<byte> underlying, Int32 bitIdx)  
        : base(underlying, bitIdx)
    {
        // header starts at the record's own bit index, and its span is bounded by the next child
        // at bit 64, so it covers 8 bytes.
        _header = new C2CHeader(underlying, bitIdx);
        // C2C_SignalsFromCPU1 is 128 bits, so placed at bit 64 it covers bytes 8 to 23 and ends
        // exactly where payload starts at bit 192.
        _signalsFromCpu1 = new C2C_SignalsFromCPU1(underlying, 64 + bitIdx);
        // payload starts at byte 24, and the length byte at byte 40 limits it to 16 bytes.
        _payload = new C2C_CPU1DirectPayload(underlying, 192 + bitIdx);
        // packet_fifo starts at bit 328 (byte 41), right after packet_data_len, and its 64 bytes
        // end at byte 105, so bytes 105 to 107 are mapped by no property.
        _packetFifo = new ArrayWrapper<Byte>(328 + bitIdx, underlying, new [] { 64 });
    }

    /// <summary>
    /// The standalone form allocates 108 zeroed bytes, so packet_data_len and every byte of
    /// packet_fifo start at zero.
    /// </summary>
    public C2C_CPU1To2Data() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) {}
}
}
#pragma warning restore CS8618
