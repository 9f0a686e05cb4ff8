/*
 * Defines byte-exact layouts of data shared between two CPUs and of debug buffers. Each class is a
 * view over a caller-supplied Memory<byte>, starting at a given bit index. Nested wrappers and
 * array wrappers are built once, at fixed bit offsets added to that index. Scalar properties read
 * and write directly at byte offsets from BytePtr. Every view of an instance, including nested
 * ones, therefore works on one shared buffer, and a write through one member changes what any
 * overlapping member reads. SizeBits and SizeBytes give each layout's total extent, and
 * SizeBytesLocal hands that size to the base class.
 */
namespace Util.c3.EmulInterface;

/// <summary> A can payload that holds a memory packet for the simplecan system </summary>
/// <param name="memory_pkt">
/// unsync_det : Whether packet was too long, too old, gap detected
/// ok_clean   : Whether reception was ok
/// </param>
/// <param name="sync_pkt">
/// teler  : Amount of synchronization about to be sent
/// unsync : Whether the sync packet arrived without a previous unbroken series of sync packets
/// </param>
public class SimpleCAN_PayloadUnion(Memory<byte> underlying, int bitIdx) : StructWrapper(underlying, bitIdx)
{
    /// <summary>
    /// SizeBits is SizeBytes times eight, and all three views below overlay these same 64 bits.
    /// </summary>
    public const int SizeBits = 64;
    public const int SizeBytes = 8;

    protected override int SizeBytesLocal { get => SizeBytes; }

    /// <summary>
    /// memory_pkt, sync_pkt and raw are all built at bitIdx with no added offset, so they are three
    /// readings of the same eight bytes; writing through one changes what the other two return.
    /// </summary>
    private readonly SimpleCAN_Memory? _memoryPkt = new SimpleCAN_Memory(underlying, bitIdx);
    /// <summary>
    /// Each getter returns the one view created at construction, so repeated access yields the same
    /// wrapper object.
    /// </summary>
    public SimpleCAN_Memory memory_pkt { get => _memoryPkt ?? throw new InvalidOperationException(); }
    private readonly SimpleCAN_TimeSync? _syncPkt = new SimpleCAN_TimeSync(underlying, bitIdx);
    public SimpleCAN_TimeSync sync_pkt { get => _syncPkt ?? throw new InvalidOperationException(); }
    /// <summary>
    /// Two 32-bit elements cover exactly the union's 64 bits, giving raw word access to the whole
    /// payload.
    /// </summary>
    private readonly ArrayWrapper<uint>? _raw = new ArrayWrapper<uint>(bitIdx, underlying, new int[] { 2 });
    public ArrayWrapper<uint> raw { get => _raw ?? throw new InvalidOperationException(); }

    /// <summary>
    /// Allocates a new zeroed buffer of SizeBytes and places the view at bit 0, so the instance
    /// owns its own memory instead of viewing a larger one.
    /// </summary>
    public SimpleCAN_PayloadUnion() : this(new byte[SizeBytes], 0)
    {
    }
}

/// <summary> Communications with cpu1 </summary> <remarks> g_cpu1_to_2 </remarks>
public class C2C_CPU2To1Data(Memory<byte> underlying, int bitIdx) : StructWrapper(underlying, bitIdx)
{
    /// <summary>
    /// 1184 bits is 148 bytes; the last member starts at bit 1136, which leaves it 48 bits (6
    /// bytes).
    /// </summary>
    public const int SizeBits = 1184;
    public const int SizeBytes = 148;

    protected override int SizeBytesLocal { get => SizeBytes; }

    private readonly C2CHeader? _header = new C2CHeader(underlying, bitIdx);
    public C2CHeader header { get => _header ?? throw new InvalidOperationException(); }
    /// <summary>
    /// Nested wrappers take bit offsets while scalar properties use byte offsets from BytePtr, and
    /// the two agree: pktCounter at byte 12 is bit 96, between nocrc_data_start at bit 64 and pad
    /// at bit 104.
    /// </summary>
    private readonly C2C_CPU2EarlyNonCRCData? _nocrcDataStart = new C2C_CPU2EarlyNonCRCData(underlying, 64 + bitIdx);
    public C2C_CPU2EarlyNonCRCData nocrc_data_start { get => _nocrcDataStart ?? throw new InvalidOperationException(); }
    public byte pktCounter { get => Underlying.Span[BytePtr + 12]; set => Underlying.Span[BytePtr + 12] = value; }   //    uint8_t pktCounter;
    /// <summary>
    /// Two padding bytes at bits 104 to 119 (bytes 13 and 14) sit between pktCounter and dbg_index
    /// at byte 15.
    /// </summary>
    private readonly ArrayWrapper<byte>? _pad = new ArrayWrapper<byte>(104 + bitIdx, underlying, new int[] { 2 });
    public ArrayWrapper<byte> pad { get => _pad ?? throw new InvalidOperationException(); }
    public byte dbg_index { get => Underlying.Span[BytePtr + 15]; set => Underlying.Span[BytePtr + 15] = value; }      //    uint8_t dbg_index;
    /// <summary>
    /// Four 32-bit words from bit 128 end at bit 256, exactly where signals_from_cpu2 begins.
    /// </summary>
    private readonly ArrayWrapper<uint>? _dbgData = new ArrayWrapper<uint>(128 + bitIdx, underlying, new int[] { 4 });
    public ArrayWrapper<uint> dbg_data { get => _dbgData ?? throw new InvalidOperationException(); }
    private readonly C2C_SignalsFromCPU2? _signalsFromCpu2 = new C2C_SignalsFromCPU2(underlying, 256 + bitIdx);
    public C2C_SignalsFromCPU2 signals_from_cpu2 { get => _signalsFromCpu2 ?? throw new InvalidOperationException(); }
    /// <summary>
    /// Starting at bit 448 gives signals_from_cpu2 192 bits, the same span that C2C_SignalsFromCPU2
    /// has in MemMapCPUCommon2 between bits 192 and 384.
    /// </summary>
    private readonly C2C_CPU2DirectPayload? _payload = new C2C_CPU2DirectPayload(underlying, 448 + bitIdx);
    public C2C_CPU2DirectPayload payload { get => _payload ?? throw new InvalidOperationException(); }
    /// <summary>
    /// Eight 32-bit words from bit 800 fill the 256 bits up to bit 1056, where nocrc_data_end1
    /// starts.
    /// </summary>
    private readonly ArrayWrapper<uint>? _fillUp = new ArrayWrapper<uint>(800 + bitIdx, underlying, new int[] { 8 });
    public ArrayWrapper<uint> fill_up { get => _fillUp ?? throw new InvalidOperationException(); }
    /// <summary>
    /// nocrc_data_end1 spans bits 1056 to 1136, that is ten bytes.
    /// </summary>
    private readonly C2C_CPU2NonCRCDataInEnd1? _nocrcDataEnd1 = new C2C_CPU2NonCRCDataInEnd1(underlying, 1056 + bitIdx);
    public C2C_CPU2NonCRCDataInEnd1 nocrc_data_end1 { get => _nocrcDataEnd1 ?? throw new InvalidOperationException(); }    //    C2C_CPU2NonCRCDataInEnd1 nocrc_data_end1;
    private readonly C2C_CPU2NonCRCDataInEnd2? _nocrcDataEnd2 = new C2C_CPU2NonCRCDataInEnd2(underlying, 1136 + bitIdx);
    public C2C_CPU2NonCRCDataInEnd2 nocrc_data_end2 { get => _nocrcDataEnd2 ?? throw new InvalidOperationException(); }    //    C2C_CPU2NonCRCDataInEnd2 nocrc_data_end2;

    public C2C_CPU2To1Data() : this(new byte[SizeBytes], 0)
    {
    }
}

/// <summary> Debug information that cannot be read with the debugger. </summary> <remarks> DebugInfo_cpu1_ram </remarks>
public class CPU1DebugInfo(Memory<byte> underlying, int bitIdx) : StructWrapper(underlying, bitIdx)
{
    public const int SizeBits = 4688;
    public const int SizeBytes = 586;

    protected override int SizeBytesLocal { get => SizeBytes; }

    private readonly McuTrace? _mcuTrace = new McuTrace(underlying, bitIdx);
    public McuTrace mcuTrace { get => _mcuTrace ?? throw new InvalidOperationException(); }
    /// <summary>
    /// Read at byte 1, so the layout leaves mcuTrace only byte 0 before this field.
    /// </summary>
    public byte ftick_cpu1and2_diff { get => Underlying.Span[BytePtr + 1]; set => Underlying.Span[BytePtr + 1] = value; }//    uint8_t ftick_cpu1and2_diff;
    /// <summary>
    /// Three padding bytes cover bits 16 to 39; no member maps byte 5 (bits 40 to 47) before
    /// mem_tmo_dbg at bit 48.
    /// </summary>
    private readonly ArrayWrapper<byte>? _pad = new ArrayWrapper<byte>(16 + bitIdx, underlying, new int[] { 3 });
    public ArrayWrapper<byte> pad { get => _pad ?? throw new InvalidOperationException(); }
    private readonly DbgMemoryAgeInfo? _memTmoDbg = new DbgMemoryAgeInfo(underlying, 48 + bitIdx);
    public DbgMemoryAgeInfo mem_tmo_dbg { get => _memTmoDbg ?? throw new InvalidOperationException(); }
    /// <summary>
    /// 32 rows of 4 bytes make 1024 bits, ending at bit 3376 where the next array starts; the four
    /// columns line up with the four sections listed below.
    /// </summary>
    private readonly ArrayWrapper<byte>? _rxStatFullMatrix = new ArrayWrapper<byte>(2352 + bitIdx, underlying, new int[] { 32, 4 });
    /// <remarks>
    /// [g_cpu1_id][cpu][section]{
    ///     0 - received frames for node
    ///     1 - lost frames for node and timeout
    ///     2 - lost frames for node but new arrived
    ///     3 - frames received correctly (sum 0, 1, 2)
    /// }
    /// </remarks>
    public ArrayWrapper<byte> rx_stat_full_matrix { get => _rxStatFullMatrix ?? throw new InvalidOperationException(); }
    /// <summary>
    /// Each per-node array holds 32 bytes (256 bits), so the start offsets step by 256: 3376, 3632,
    /// 3888, 4144.
    /// </summary>
    private readonly ArrayWrapper<byte>? _rxAgeFramesPerNodeMax = new ArrayWrapper<byte>(3376 + bitIdx, underlying, new int[] { 32 });
    public ArrayWrapper<byte> rx_age_frames_per_node_max { get => _rxAgeFramesPerNodeMax ?? throw new InvalidOperationException(); }
    private readonly ArrayWrapper<byte>? _rxAgeFramesPerNodeMaxSlow = new ArrayWrapper<byte>(3632 + bitIdx, underlying, new int[] { 32 });
    public ArrayWrapper<byte> rx_age_frames_per_node_max_slow { get => _rxAgeFramesPerNodeMaxSlow ?? throw new InvalidOperationException(); }
    private readonly ArrayWrapper<byte>? _rxStatPerNodeMinSlow = new ArrayWrapper<byte>(3888 + bitIdx, underlying, new int[] { 32 });
    public ArrayWrapper<byte> rx_stat_per_node_min_slow { get => _rxStatPerNodeMinSlow ?? throw new InvalidOperationException(); }
    /// <summary>
    /// Stored as sbyte, so each of the 32 entries reads back as a signed value in the range -128 to
    /// 127.
    /// </summary>
    private readonly ArrayWrapper<sbyte>? _rssi = new ArrayWrapper<sbyte>(4144 + bitIdx, underlying, new int[] { 32 });
    public ArrayWrapper<sbyte> rssi { get => _rssi ?? throw new InvalidOperationException(); }
    /// <summary>
    /// rx_stat takes the final 288 bits, from 4400 up to SizeBits 4688.
    /// </summary>
    private readonly RxStatCalc? _rxStat = new RxStatCalc(underlying, 4400 + bitIdx);
    public RxStatCalc rx_stat { get => _rxStat ?? throw new InvalidOperationException(); }

    public CPU1DebugInfo() : this(new byte[SizeBytes], 0)
    {
    }
}

/// <summary> A struct containing debug data from canradio used by custom debugger extensions. </summary>
/// <remarks> can_radio_dbg_emb_inst_buf_data </remarks>
public class CanRadioDbgDataEmbInstance(Memory<byte> underlying, int bitIdx) : StructWrapper(underlying, bitIdx)
{
    public const int SizeBits = 9376;
    public const int SizeBytes = 1172;

    protected override int SizeBytesLocal { get => SizeBytes; }

    /// <summary>
    /// not_repeated occupies bits 0 to 1023 (128 bytes), ending where repeated begins.
    /// </summary>
    private readonly CanRadioNoneRepeated? _notRepeated = new CanRadioNoneRepeated(underlying, bitIdx);
    public CanRadioNoneRepeated not_repeated { get => _notRepeated ?? throw new InvalidOperationException(); }                       // can_radio_dbg_emb_not_repeated_data_s not_repeated;
    /// <summary>
    /// The 256 matches the stride between elements: 16 elements times 256 bits is 4096 bits, from
    /// 1024 to 5120, where primary_data starts. The same count then brings primary_data to bit
    /// 9216, which is byte 1152, read by dtz_ok_to_decrease_delay_info.
    /// </summary>
    private readonly CompoundArrayWrapper<CanRadioRepeatedDebugData>? _repeated = new CompoundArrayWrapper<CanRadioRepeatedDebugData>(1024 + bitIdx, 256, underlying, new int[] { 16 });
    public CompoundArrayWrapper<CanRadioRepeatedDebugData> repeated { get => _repeated ?? throw new InvalidOperationException(); }// can_radio_dbg_emb_buf_data_cyclic_s repeated[CAN_RADIO_REPEATED_DBG_DATA_BUF_LEN];
    private readonly CompoundArrayWrapper<CanRadioPrimaryDebugData>? _primaryData = new CompoundArrayWrapper<CanRadioPrimaryDebugData>(5120 + bitIdx, 256, underlying, new int[] { 16 });
    public CompoundArrayWrapper<CanRadioPrimaryDebugData> primary_data { get => _primaryData ?? throw new InvalidOperationException(); }    //C2C_CPU2To1DbgInfo::can_radio_dbg_emb_buf_data_cyclic_s primary_data[CAN_RADIO_DBG_DATA_PRIMARY_BUF_LEN]
    public byte dtz_ok_to_decrease_delay_info { get => Underlying.Span[BytePtr + 1152]; set => Underlying.Span[BytePtr + 1152] = value; } //    uint8_t dtz_ok_to_decrease_delay_info;
    /// <summary>
    /// Bit 9224 is byte 1153, right after dtz_ok_to_decrease_delay_info; 16 bytes run through byte
    /// 1168, leaving dbg_index at 1169, and no member maps bytes 1170 and 1171 within SizeBytes.
    /// </summary>
    private readonly ArrayWrapper<byte>? _maxDirectRadioLostInARow = new ArrayWrapper<byte>(9224 + bitIdx, underlying, new int[] { 16 });
    public ArrayWrapper<byte> max_direct_radio_lost_in_a_row { get => _maxDirectRadioLostInARow ?? throw new InvalidOperationException(); }      //    uint8_t max_direct_radio_lost_in_a_row[CAN_RADIO_REPEATED_DBG_DATA_BUF_LEN];
    public byte dbg_index { get => Underlying.Span[BytePtr + 1169]; set => Underlying.Span[BytePtr + 1169] = value; }      //    uint8_t dbg_index;

    public CanRadioDbgDataEmbInstance() : this(new byte[SizeBytes], 0)
    {
    }
}

/// <summary> Common variables for communications with CPU2. </summary>
public class MemMapCPUCommon2(Memory<byte> underlying, int bitIdx) : StructWrapper(underlying, bitIdx)
{
    public const int SizeBits = 2400;
    public const int SizeBytes = 300;

    protected override int SizeBytesLocal { get => SizeBytes; }

    /// <summary>
    /// The two signal blocks span 192 bits each: comm_cpu1to2 from bit 0 and comm_cpu2to1 from bit
    /// 192.
    /// </summary>
    private readonly C2C_SignalsFromCPU1? _commCpu1to2 = new C2C_SignalsFromCPU1(underlying, bitIdx);
    public C2C_SignalsFromCPU1 comm_cpu1to2 { get => _commCpu1to2 ?? throw new InvalidOperationException(); }
    private readonly C2C_SignalsFromCPU2? _commCpu2to1 = new C2C_SignalsFromCPU2(underlying, 192 + bitIdx);
    public C2C_SignalsFromCPU2 comm_cpu2to1 { get => _commCpu2to1 ?? throw new InvalidOperationException(); }
    private readonly MemgroupSetRadioOrCAN? _radioMems = new MemgroupSetRadioOrCAN(underlying, 384 + bitIdx);
    public MemgroupSetRadioOrCAN radio_mems { get => _radioMems ?? throw new InvalidOperationException(); }
    /// <summary>
    /// radio_mems and simplecan_mems share the type MemgroupSetRadioOrCAN and each spans 784 bits
    /// (98 bytes): bits 384 to 1168 and bits 1168 to 1952.
    /// </summary>
    private readonly MemgroupSetRadioOrCAN? _simplecanMems = new MemgroupSetRadioOrCAN(underlying, 1168 + bitIdx);
    public MemgroupSetRadioOrCAN simplecan_mems { get => _simplecanMems ?? throw new InvalidOperationException(); }
    /// <summary>
    /// gbc_mems begins at byte 244, and the layout gives it the 34 bytes up to byte 278.
    /// </summary>
    private readonly MemgroupSetBlackChannel? _gbcMems = new MemgroupSetBlackChannel(underlying, 1952 + bitIdx);
    public MemgroupSetBlackChannel gbc_mems { get => _gbcMems ?? throw new InvalidOperationException(); }
    /// <summary>
    /// Six 16-bit fields fill bytes 278 to 289; Get and Set read and write the value of the given
    /// type at that byte offset in Underlying.
    /// </summary>
    public ushort ioerror_lo_counter { get => Underlying.Get<ushort>(BytePtr + 278); set => Underlying.Set<ushort>(BytePtr + 278, value); }  //    uint16_t ioerror_lo_counter;
    public ushort ioerror_lo_mask { get => Underlying.Get<ushort>(BytePtr + 280); set => Underlying.Set<ushort>(BytePtr + 280, value); }     //    uint16_t ioerror_lo_mask;
    public ushort ioerror_hi_counter { get => Underlying.Get<ushort>(BytePtr + 282); set => Underlying.Set<ushort>(BytePtr + 282, value); }  //    uint16_t ioerror_hi_counter;
    public ushort ioerror_hi_mask { get => Underlying.Get<ushort>(BytePtr + 284); set => Underlying.Set<ushort>(BytePtr + 284, value); }     //    uint16_t ioerror_hi_mask;
    public ushort output_on_mask { get => Underlying.Get<ushort>(BytePtr + 286); set => Underlying.Set<ushort>(BytePtr + 286, value); }      //    uint16_t output_on_mask;
    public ushort input_on_mask { get => Underlying.Get<ushort>(BytePtr + 288); set => Underlying.Set<ushort>(BytePtr + 288, value); }       //    uint16_t input_on_mask;
    /// <summary>
    /// Offset 292 is a multiple of four, and no property maps bytes 290 and 291; radio_synced_ms
    /// then ends at byte 299, the last byte of the 300 in SizeBytes.
    /// </summary>
    public uint general_dbg_var { get => Underlying.Get<uint>(BytePtr + 292); set => Underlying.Set<uint>(BytePtr + 292, value); }          //    uint32_t general_dbg_var;
    public uint radio_synced_ms { get => Underlying.Get<uint>(BytePtr + 296); set => Underlying.Set<uint>(BytePtr + 296, value); }       //    uint32_t radio_synced_ms;

    /// <summary>
    /// Like the other parameterless constructors, allocates a zeroed 300-byte buffer and maps the
    /// layout from bit 0.
    /// </summary>
    public MemMapCPUCommon2() : this(new byte[SizeBytes], 0)
    {
    }
}
