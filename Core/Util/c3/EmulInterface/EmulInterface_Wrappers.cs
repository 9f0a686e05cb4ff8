/*
 * Exposes fixed-layout binary memory images as typed C# objects: MemoryMapCPU1 covers a 5472-byte
 * CPU1 memory map, and the two union classes give three views of one 184-byte radio receive or
 * transmit buffer. Scalar properties read and write the shared Memory<byte> at fixed byte offsets,
 * either through ByteArrayExtensions or by indexing the span directly. Nested structures and
 * arrays are child wrappers, each built once in a constructor over the same Memory<byte>. Child
 * wrappers are placed by bit offsets added to bitIdx, while scalars use byte offsets added to
 * BytePtr, so the two numberings differ by a factor of eight.
 */
using Util;
using System;

namespace Util.c3.EmulInterface
{
    /// <summary>
    ///  Generated .Net wrapper for 'MemoryMapCPU1', total size 43776 bits.
    /// </summary>
    public class MemoryMapCPU1 : StructWrapper
    {
        /// <summary>
        /// SizeBytes is exactly SizeBits / 8 (43776 / 8 = 5472), and the last scalar,
        /// random_val_1kHz at bytes 5468 to 5471, ends exactly at that size.
        /// </summary>
        public new const int SizeBits = 43776;
        public new const int SizeBytes = 5472;
        /// <summary>
        /// Every child wrapper is assigned only in the constructor, so each property below returns
        /// the same wrapper instance on every call.
        /// </summary>
        readonly StartupInfo startupInfo; 
        readonly MEMMAP_CPU_Common commonMemmap; 
        readonly FatalErrorInfoNew fatalInfo; 
        readonly InfoFromFTickToNrmlTick infoFromFTickToNrmlTick; 
        readonly IDCodes idCodes; 
        readonly MemoryCardNew memoryCard; 
        readonly FirmwareVersionInfo cpu1FwInfo; 
        readonly FirmwareVersionInfo cpu2FwInfo; 
        readonly ArrayWrapper<byte> padBytes; 
        readonly RuntimeParameters runtimeParams; 
        readonly ArrayWrapper<ushort> rawAdcMuxVals; 
        readonly C2C_CPU1DirectPayload c2cToCpu2Payload; 
        readonly C2C_CPU2DirectPayload c2cFromCpu2Payload; 
        readonly C2C_Info_CPU1 c2cInfoCpu1; 
        readonly IrqTiming irqTimingInfo; 
        readonly IrqTimingNew slowTickTiming; 
        readonly C2C_Debug c2cInfoDbg; 
        readonly SioMatch sioMatch; 
        readonly Crash crashInfo; 
        readonly RadioDataCPU1 radioData; 
        readonly GlobalMainState mainState; 
        readonly FastInterrupt_ fastInterrupt; 
        readonly AnlgVals anlgVals; 
        readonly OldDebug oldDbg; 
        readonly CanRadioDbgDataInstanceUnion commDbgData; 
        readonly CAN_States canStates; 
        readonly SimpleCAN_State scState; 
        readonly RadioMisc_State radioMiscState; 
        readonly GeneralBlackChannel genBlackChannel; 
        readonly CPU1DebugInfo debugInfo; 
        readonly CPU1ErrorInfo errInfo; 
        readonly ArrayWrapper<byte> pad2Bytes; 
        readonly CPU2MemMapToBeTransferred cpu2TransferMemmap; 
        readonly CPU2LogicMemmap cpu2LogicMap; 
        /// <summary>
        /// Constants are static and cannot be overridden, so this property is how the base class
        /// reaches this type's byte size; it must stay in step with SizeBytes.
        /// </summary>
        protected override int SizeBytesLocal { get { return SizeBytes; } }
        public StartupInfo startup_info => startupInfo;
        public MEMMAP_CPU_Common common => commonMemmap;
        /// <summary>
        /// Getter: Unsafe cast the underlying ushort to ERROR enum <br />
        /// Setter: Set underlying ushort to (ushort)value
        /// </summary>
        public ERROR fatal_error_code
        {
            // Byte 16 is bit 128, which falls between common at bit 64 and fatal at bit 160 (byte
            // 20). Casting a ushort to an enum never throws in C#, so a value with no named ERROR
            // member comes back as its plain number.
            get => (ERROR)(ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 16));
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 16, (ushort)value);
        }
        public FatalErrorInfoNew fatal => fatalInfo;
        public InfoFromFTickToNrmlTick info_from_ftick_to_nrmltick => infoFromFTickToNrmlTick;
        public IDCodes id_codes => idCodes;
        public MemoryCardNew memory_card => memoryCard;
        /// <summary>
        /// id_code and id_code_inv sit at bytes 152 and 156, between memory_card (bit 1184, byte
        /// 148) and cpu1_fw_info (bit 1280, byte 160).
        /// </summary>
        public uint id_code
        {
            get => (ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 152));
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 152, value);
        }
        public uint id_code_inv
        {
            get => (ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 156));
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 156, value);
        }
        public FirmwareVersionInfo cpu1_fw_info => cpu1FwInfo;
        public FirmwareVersionInfo cpu2_fw_info => cpu2FwInfo;
        /// <summary>
        /// cpu2_fw_info starts at bit 1312, which is byte 164. These two addresses follow it at
        /// bytes 168 and 172, and the three flag bytes follow at 176 to 178.
        /// </summary>
        public uint logic_header_addr_if_ok
        {
            get => (ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 168));
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 168, value);
        }
        public uint logic_memmap_addr_if_ok
        {
            get => (ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 172));
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 172, value);
        }
        /// <summary>
        /// The three flags are single bytes read straight from the span with no conversion, so any
        /// value from 0 to 255 round-trips unchanged.
        /// </summary>
        public byte pd_ok
        {
            get => (Underlying.Span[BytePtr + 176]);
            set => Underlying.Span[BytePtr + 176] = value;
        }
        public byte logic_header_ok
        {
            get => (Underlying.Span[BytePtr + 177]);
            set => Underlying.Span[BytePtr + 177] = value;
        }
        public byte prg_flash_ok
        {
            get => (Underlying.Span[BytePtr + 178]);
            set => Underlying.Span[BytePtr + 178] = value;
        }
        public ArrayWrapper<byte> pad => padBytes;
        /// <summary>
        /// The one-byte pad at byte 179 (bit 1432) keeps this uint at byte 180. runtime_params then
        /// starts at bit 1472, which is byte 184.
        /// </summary>
        public uint radio_synchronzied_ms
        {
            get => (ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 180));
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 180, value);
        }
        public RuntimeParameters runtime_params => runtimeParams;
        public ArrayWrapper<ushort> raw_adc_mux_vals => rawAdcMuxVals;
        /// <summary>
        /// raw_adc_mux_vals starts at bit 2016 (byte 252) and holds 16 ushorts, so it ends at byte
        /// 284, where this counter begins.
        /// </summary>
        public byte pack_cnt
        {
            get => (Underlying.Span[BytePtr + 284]);
            set => Underlying.Span[BytePtr + 284] = value;
        }
        public byte cpu2_nrml_received_packets
        {
            get => (Underlying.Span[BytePtr + 285]);
            set => Underlying.Span[BytePtr + 285] = value;
        }
        /// <summary>
        /// This field is signed, unlike the packet counters next to it, so it can read as negative.
        /// c2c_to_cpu2_payload begins right after c2c_sent_packets, at bit 2336 (byte 292).
        /// </summary>
        public short c2c_sent_received_diff
        {
            get => (ByteArrayExtensions.Get<short>(Underlying, BytePtr + 286));
            set => ByteArrayExtensions.Set<short>(Underlying, BytePtr + 286, value);
        }
        public ushort c2c_received_packets
        {
            get => (ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 288));
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 288, value);
        }
        public ushort c2c_sent_packets
        {
            get => (ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 290));
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 290, value);
        }
        public C2C_CPU1DirectPayload c2c_to_cpu2_payload => c2cToCpu2Payload;
        public C2C_CPU2DirectPayload c2c_from_cpu2_payload => c2cFromCpu2Payload;
        public C2C_Info_CPU1 c2cInfo => c2cInfoCpu1;
        public IrqTiming irqTiming => irqTimingInfo;
        public IrqTimingNew slow_tick_timing => slowTickTiming;
        public C2C_Debug c2c_info_dbg => c2cInfoDbg;
        public SioMatch sioStatus_sioMatch => sioMatch;
        public Crash crash => crashInfo;
        public RadioDataCPU1 radio_data => radioData;
        public GlobalMainState main_state => mainState;
        /// <summary>
        /// main_state starts at bit 9568 (byte 1196) and firq at bit 9664 (byte 1208). This ushort
        /// takes the last two bytes before firq, at 1206 and 1207.
        /// </summary>
        public ushort rfClkCnt
        {
            get => (ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 1206));
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 1206, value);
        }
        public FastInterrupt_ firq => fastInterrupt;
        public AnlgVals anlg => anlgVals;
        public OldDebug old_dbg => oldDbg;
        public CanRadioDbgDataInstanceUnion comm_dbg_data => commDbgData;
        /// <summary>
        /// pad1 at bytes 3528 to 3531 puts comm_dbg_data_me_ptr at byte 3536, a multiple of eight.
        /// That long fills bytes 3536 to 3543, just before can at bit 28352 (byte 3544).
        /// </summary>
        public uint pad1
        {
            get => (ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 3528));
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 3528, value);
        }
        /// <summary>
        /// The value is kept as a raw 64-bit integer. Nothing here resolves it against the buffer.
        /// </summary>
        public long comm_dbg_data_me_ptr
        {
            get => (ByteArrayExtensions.Get<long>(Underlying, BytePtr + 3536));
            set => ByteArrayExtensions.Set<long>(Underlying, BytePtr + 3536, value);
        }
        public CAN_States can => canStates;
        public SimpleCAN_State sc_state => scState;
        public RadioMisc_State radio_misc_state => radioMiscState;
        /// <summary>
        /// radio_misc_state starts at byte 3864 and gen_black_channel at bit 32672 (byte 4084), so
        /// this uint fills bytes 4080 to 4083.
        /// </summary>
        public uint packet_crc_xor_data
        {
            get => (ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 4080));
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 4080, value);
        }
        public GeneralBlackChannel gen_black_channel => genBlackChannel;
        /// <summary>
        /// The three uints at bytes 4296, 4300 and 4304 end at 4308, where dbg begins (bit 34464).
        /// </summary>
        public uint bootloader_current_timeout
        {
            get => (ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 4296));
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 4296, value);
        }
        public uint bootloader_set_timeout_ms
        {
            get => (ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 4300));
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 4300, value);
        }
        public uint qlog_missed_msgs
        {
            get => (ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 4304));
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 4304, value);
        }
        public CPU1DebugInfo dbg => debugInfo;
        public CPU1ErrorInfo err_info => errInfo;
        public ArrayWrapper<byte> pad2 => pad2Bytes;
        public CPU2MemMapToBeTransferred cpu2transfer => cpu2TransferMemmap;
        public CPU2LogicMemmap cpu2logic => cpu2LogicMap;
        /// <summary>
        /// The last four bytes of the map.
        /// </summary>
        public uint random_val_1kHz
        {
            get => (ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 5468));
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 5468, value);
        }
        /// <summary>
        /// bitIdx is the bit position of this map inside underlying. Each child's constant offset
        /// is added to it, so the whole map can be embedded at any offset within a larger buffer.
        /// </summary>
        public MemoryMapCPU1(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // startup_info shares the map's own starting bit.
            this.startupInfo = new StartupInfo(underlying, bitIdx);
            this.commonMemmap = new MEMMAP_CPU_Common(underlying, 64+bitIdx);
            this.fatalInfo = new FatalErrorInfoNew(underlying, 160+bitIdx);
            this.infoFromFTickToNrmlTick = new InfoFromFTickToNrmlTick(underlying, 544+bitIdx);
            this.idCodes = new IDCodes(underlying, 576+bitIdx);
            this.memoryCard = new MemoryCardNew(underlying, 1184+bitIdx);
            this.cpu1FwInfo = new FirmwareVersionInfo(underlying, 1280+bitIdx);
            this.cpu2FwInfo = new FirmwareVersionInfo(underlying, 1312+bitIdx);
            // ArrayWrapper takes its arguments as (bit offset, memory, element count), unlike the
            // struct wrappers, which take (memory, bit offset). Swapping the order would misplace
            // the array.
            this.padBytes = new ArrayWrapper<byte>(1432+bitIdx, underlying, 1);
            this.runtimeParams = new RuntimeParameters(underlying, 1472+bitIdx);
            // A count of 16 ushorts covers 256 bits, from bit 2016 to bit 2272.
            this.rawAdcMuxVals = new ArrayWrapper<ushort>(2016+bitIdx, underlying, 16);
            this.c2cToCpu2Payload = new C2C_CPU1DirectPayload(underlying, 2336+bitIdx);
            this.c2cFromCpu2Payload = new C2C_CPU2DirectPayload(underlying, 2432+bitIdx);
            this.c2cInfoCpu1 = new C2C_Info_CPU1(underlying, 2784+bitIdx);
            this.irqTimingInfo = new IrqTiming(underlying, 4224+bitIdx);
            this.slowTickTiming = new IrqTimingNew(underlying, 4800+bitIdx);
            this.c2cInfoDbg = new C2C_Debug(underlying, 4960+bitIdx);
            this.sioMatch = new SioMatch(underlying, 4992+bitIdx);
            this.crashInfo = new Crash(underlying, 5056+bitIdx);
            this.radioData = new RadioDataCPU1(underlying, 5600+bitIdx);
            this.mainState = new GlobalMainState(underlying, 9568+bitIdx);
            this.fastInterrupt = new FastInterrupt_(underlying, 9664+bitIdx);
            this.anlgVals = new AnlgVals(underlying, 10400+bitIdx);
            this.oldDbg = new OldDebug(underlying, 10464+bitIdx);
            this.commDbgData = new CanRadioDbgDataInstanceUnion(underlying, 18848+bitIdx);
            this.canStates = new CAN_States(underlying, 28352+bitIdx);
            this.scState = new SimpleCAN_State(underlying, 28416+bitIdx);
            this.radioMiscState = new RadioMisc_State(underlying, 30912+bitIdx);
            this.genBlackChannel = new GeneralBlackChannel(underlying, 32672+bitIdx);
            this.debugInfo = new CPU1DebugInfo(underlying, 34464+bitIdx);
            this.errInfo = new CPU1ErrorInfo(underlying, 39152+bitIdx);
            this.pad2Bytes = new ArrayWrapper<byte>(39216+bitIdx, underlying, 4);
            this.cpu2TransferMemmap = new CPU2MemMapToBeTransferred(underlying, 39264+bitIdx);
            this.cpu2LogicMap = new CPU2LogicMemmap(underlying, 42720+bitIdx);
        }
        /// <summary>
        /// Allocates a fresh zero-filled array of exactly SizeBytes and maps it at bit 0, so every
        /// field starts at zero.
        /// </summary>
        public MemoryMapCPU1() : this(new byte[SizeBytes], 0) { }
    }
        
    /// <summary>
    ///  Generated .Net wrapper for 'RadioRxTotalBufferUnion', total size 1472 bits.
    /// </summary>
    public class RadioRxTotalBufferUnion : StructWrapper
    {
        /// <summary>
        /// 1472 bits is 184 bytes. That is divisible by 4, so the u32 view covers the buffer with
        /// no leftover bytes.
        /// </summary>
        public new const int SizeBits = 1472;
        public new const int SizeBytes = 184;
        /// <summary>
        /// All three views start at the same bitIdx, so b, u8 and u32 describe the same bytes in
        /// different shapes.
        /// </summary>
        readonly RadioRxTotalBuffer buffer; 
        readonly ArrayWrapper<byte> u8Array; 
        readonly ArrayWrapper<uint> u32Array; 
        protected override int SizeBytesLocal { get { return SizeBytes; } }
        public RadioRxTotalBuffer b => buffer;
        public ArrayWrapper<byte> u8 => u8Array;
        public ArrayWrapper<uint> u32 => u32Array;
        /// <summary>
        /// The three views are built in the constructor over the same Memory&lt;byte&gt;, none of
        /// them offset from bitIdx.
        /// </summary>
        public RadioRxTotalBufferUnion(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // The structured view shares the union's starting bit, so its first field lines up
            // with u8[0] and u32[0].
            this.buffer = new RadioRxTotalBuffer(underlying, bitIdx);
            // Both arrays span the whole buffer: 184 bytes, or 46 words.
            this.u8Array = new ArrayWrapper<byte>(bitIdx, underlying, SizeBytes);
            this.u32Array = new ArrayWrapper<uint>(bitIdx, underlying, SizeBytes / 4);
        }
        /// <summary>
        /// Creates a standalone zeroed 184-byte buffer with the union at bit 0.
        /// </summary>
        public RadioRxTotalBufferUnion() : this(new byte[SizeBytes], 0) { }
    }
        
    /// <summary>
    ///  Generated .Net wrapper for 'RadioTxTotalBufferUnion', total size 1472 bits.
    /// </summary>
    public class RadioTxTotalBufferUnion : StructWrapper
    {
        /// <summary>
        /// These sizes are the same as RadioRxTotalBufferUnion's: 1472 bits, 184 bytes, 46 uint
        /// elements.
        /// </summary>
        public new const int SizeBits = 1472;
        public new const int SizeBytes = 184;
        readonly RadioTxTotalBuffer buffer; 
        readonly ArrayWrapper<byte> u8Array; 
        readonly ArrayWrapper<uint> u32Array; 
        protected override int SizeBytesLocal { get { return SizeBytes; } }
        public RadioTxTotalBuffer b => buffer;
        public ArrayWrapper<byte> u8 => u8Array;
        public ArrayWrapper<uint> u32 => u32Array;
        /// <summary>
        /// Like the receive union, the transmit buffer and both arrays all start at the given
        /// bitIdx and overlay the same bytes.
        /// </summary>
        public RadioTxTotalBufferUnion(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            this.buffer = new RadioTxTotalBuffer(underlying, bitIdx);
            // Both arrays span the whole buffer here as well.
            this.u8Array = new ArrayWrapper<byte>(bitIdx, underlying, SizeBytes);
            this.u32Array = new ArrayWrapper<uint>(bitIdx, underlying, SizeBytes / 4);
        }
        /// <summary>
        /// Creates a standalone zeroed 184-byte transmit buffer with the union at bit 0.
        /// </summary>
        public RadioTxTotalBufferUnion() : this(new byte[SizeBytes], 0) { }
    }
}   // End of namespace Util.c3.EmulInterface
