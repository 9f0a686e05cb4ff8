/*
 * Typed views over fixed-layout binary records, where every property reads or writes its bytes in
 * a caller-supplied Memory<byte> on each access and keeps no copy. Each class gets a buffer and a
 * starting bit index from its constructor and passes both to StructWrapper. Nested records and
 * arrays are built once in the constructor, over the same memory, at the parent's bit index plus a
 * fixed bit offset. A write through a nested view therefore changes the parent's bytes, and the
 * parent's bytes change what the nested view reads. The parameterless constructors allocate a
 * zeroed buffer of exactly SizeBytes and place the record at bit 0.
 */
#nullable disable
using System;


namespace Util.c3.EmulInterface {

    /// <summary>
    /// Two 64-bit halves placed back to back: the header of the rejected command in bits 0 to 63
    /// and a status record in bits 64 to 127, for 16 bytes in all.
    /// </summary>
    public class RadioMisc_NOK : StructWrapper {
    
    	/// <summary>
    	/// Each class keeps SizeBits equal to SizeBytes times 8, here 16 × 8 = 128, and the child
    	/// offsets in its constructor end exactly at SizeBits.
    	/// </summary>
    	public const int SizeBits = 128;
        public const int SizeBytes = 16;
        protected override int SizeBytesLocal => SizeBytes;
    
        private readonly RadioMisc_Header _headerOfBadCmd;
        public RadioMisc_Header header_of_bad_cmd => _headerOfBadCmd!;
    
        private readonly RadioMisc_GeneralStatus _statusCode;
        public RadioMisc_GeneralStatus status_code => _statusCode!;
    
    
    
     
    
        /// <summary>
        /// Neither child is copied out of the buffer, so reading status_code after the buffer is
        /// refilled returns the new bytes.
        /// </summary>
        public RadioMisc_NOK(Memory<byte> underlying, int bitIdx): base(underlying, bitIdx) {
    
            _headerOfBadCmd = new RadioMisc_Header(
                underlying: underlying,
                bitIdx: bitIdx
            ); // Length: 64 , High end: BitPtr + 64
    
            _statusCode = new RadioMisc_GeneralStatus(
                underlying: underlying,
                bitIdx: 64 + bitIdx
            ); // Length: 64 , High end: BitPtr + 128
        }
        
        /// <summary>
        /// Builds a standalone, all-zero 16-byte record. Its children share that new array.
        /// </summary>
        public RadioMisc_NOK(): this(new Memory<byte>(new byte[SizeBytes]), 0) {}
    }
    


    /// <summary>
    /// A packed 56-byte packet with no padding. The scalar fields fill bytes 0 to 8. glb_mem starts
    /// at bit 72, which is byte 9, and runs 40 bytes to byte 49. shash takes bytes 49 to 52, and
    /// the 3-byte crc array fills bytes 53 to 55.
    /// </summary>
    public class RadioNormalPacket : StructWrapper {
    
    	public const int SizeBits = 448;
        public const int SizeBytes = 56;
        protected override int SizeBytesLocal => SizeBytes;
    
        /// <summary>
        /// Uses the span indexer directly for single bytes, while wider fields go through Get/Set
        /// at an offset from BytePtr.
        /// </summary>
        public byte pkt_length {get => Underlying.Span[BytePtr]; set => Underlying.Span[BytePtr] = value;}
    
        /// <summary>
        /// A cast from a byte keeps values that no enum member names, so callers must not assume
        /// pkt_type is a defined RADIO_PKT_MAIN_TYPE.
        /// </summary>
        public RADIO_PKT_MAIN_TYPE pkt_type {get => (RADIO_PKT_MAIN_TYPE)Underlying.Get<byte>(BytePtr + 1); set => Underlying.Set<byte>(BytePtr + 1, (byte)value);}
    
        public byte node_idx {get => Underlying.Span[BytePtr + 2]; set => Underlying.Span[BytePtr + 2] = value;}
    
        public byte dbg_index {get => Underlying.Span[BytePtr + 3]; set => Underlying.Span[BytePtr + 3] = value;}
    
        /// <summary>
        /// Bytes 4 to 7.
        /// </summary>
        public uint dbg_data {get => Underlying.Get<uint>(BytePtr + 4); set => Underlying.Set<uint>(BytePtr + 4, value);}
    
        public byte radio_frame {get => Underlying.Span[BytePtr + 8]; set => Underlying.Span[BytePtr + 8] = value;}
    
        private readonly RadioMemAndRepeatData _glbMem;
        public RadioMemAndRepeatData glb_mem => _glbMem!;
    
        /// <summary>
        /// Offset 49 follows directly from glb_mem's end: 72 + 320 = 392 bits = byte 49. The field
        /// is not 4-byte aligned, so moving glb_mem or changing its size shifts this offset.
        /// </summary>
        public uint shash {get => Underlying.Get<uint>(BytePtr + 49); set => Underlying.Set<uint>(BytePtr + 49, value);}
    
        private readonly ArrayWrapper<byte> _crc;
        public ArrayWrapper<byte> crc => _crc!;
    
    
    
     
    
        /// <summary>
        /// Both children are built here rather than on first access, so they exist for the object's
        /// lifetime and keep the bitIdx this packet was created with.
        /// </summary>
        public RadioNormalPacket(Memory<byte> underlying, int bitIdx): base(underlying, bitIdx) {
    
            _glbMem = new RadioMemAndRepeatData(
                underlying: underlying,
                bitIdx: 72 + bitIdx
            ); // Length: 320 , High end: BitPtr + 392
    
            // crc is a one-dimensional byte array of 3 elements starting at bit 424 = byte 53.
            // Only the bits 424 to 447 belong to it.
            _crc = new ArrayWrapper<byte>(
                bitIndex: 424 + bitIdx,
                underlying: underlying,
                dimensions: new int[] {3}
            ); // Length: 24, High end: BitPtr + 448
        }
        
        public RadioNormalPacket(): this(new Memory<byte>(new byte[SizeBytes]), 0) {}
    }
    


    /// <summary>
    /// A 4-byte error_inject word followed by 32 two-byte RadioDropProbability records, 68 bytes in
    /// total.
    /// </summary>
    public class RuntimeParameters : StructWrapper {
    
    	public const int SizeBits = 544;
        public const int SizeBytes = 68;
        protected override int SizeBytesLocal => SizeBytes;
    
        /// <summary>
        /// Bytes 0 to 3. The array that follows starts at bit 32, right after it.
        /// </summary>
        public uint error_inject {get => Underlying.Get<uint>(BytePtr); set => Underlying.Set<uint>(BytePtr, value);}
    
        private readonly CompoundArrayWrapper<RadioDropProbability> _radioDropProbabilities;
        public CompoundArrayWrapper<RadioDropProbability> radio_drop_probabilities => _radioDropProbabilities!;
    
    
    
     
    
        public RuntimeParameters(Memory<byte> underlying, int bitIdx): base(underlying, bitIdx) {
    
            // Here sizeTBits, the element stride, is counted in bits. 32 elements × 16 bits = 512 bits, which is
            // the stated length, and 32 + 512 = 544 = SizeBits. A RadioDropProbability wider than
            // 16 bits would overlap its neighbours.
            _radioDropProbabilities = new CompoundArrayWrapper<RadioDropProbability>(
                bitIdx: 32 + bitIdx,
                sizeTBits: 16,
                underlying: underlying,
                dimensions: new int[] {32}
            ); // Length: 512, High end: BitPtr + 544
        }
        
        public RuntimeParameters(): this(new Memory<byte>(new byte[SizeBytes]), 0) {}
    }
    


    /// <summary>
    /// A 344-byte status block. Scalars fill bytes 0 to 39, a 64-entry ushort buffer fills bytes 40
    /// to 167, and a few scalars follow. After them come four 8-byte WatchPowerCPU1 records at
    /// bytes 176 to 207, then three ushort arrays and five trailing 4-byte values ending at byte
    /// 344.
    /// </summary>
    public class SIOStatusCPU1 : StructWrapper {
    
    	public const int SizeBits = 2752;
        public const int SizeBytes = 344;
        protected override int SizeBytesLocal => SizeBytes;
    
        public uint cpu1PreFlags {get => Underlying.Get<uint>(BytePtr); set => Underlying.Set<uint>(BytePtr, value);}
    
        public uint cpu2PreFlags {get => Underlying.Get<uint>(BytePtr + 4); set => Underlying.Set<uint>(BytePtr + 4, value);}
    
        /// <summary>
        /// cpu1RelayStatus is a single byte at offset 8. Bytes 9 to 11 are not mapped, and
        /// cpu1RelayPower starts at the next 4-byte boundary, 12.
        /// </summary>
        public RELAYSTATUS cpu1RelayStatus {get => (RELAYSTATUS)Underlying.Get<byte>(BytePtr + 8); set => Underlying.Set<byte>(BytePtr + 8, (byte)value);}
    
        public int cpu1RelayPower {get => Underlying.Get<int>(BytePtr + 12); set => Underlying.Set<int>(BytePtr + 12, value);}
    
        public int cpu2Vol {get => Underlying.Get<int>(BytePtr + 16); set => Underlying.Set<int>(BytePtr + 16, value);}
    
        /// <summary>
        /// A 2-byte value at 20. Bytes 22 and 23 are not mapped, and cpu1SIOPower starts at 24.
        /// </summary>
        public ushort cpu1SIOPowerAd {get => Underlying.Get<ushort>(BytePtr + 20); set => Underlying.Set<ushort>(BytePtr + 20, value);}
    
        public int cpu1SIOPower {get => Underlying.Get<int>(BytePtr + 24); set => Underlying.Set<int>(BytePtr + 24, value);}
    
        public uint cpu1SIOCurrent {get => Underlying.Get<uint>(BytePtr + 28); set => Underlying.Set<uint>(BytePtr + 28, value);}
    
        public uint cpu1SIOCurrentMa {get => Underlying.Get<uint>(BytePtr + 32); set => Underlying.Set<uint>(BytePtr + 32, value);}
    
        public uint cpu1SIORawCurrentMa {get => Underlying.Get<uint>(BytePtr + 36); set => Underlying.Set<uint>(BytePtr + 36, value);}
    
        private readonly ArrayWrapper<ushort> _sioCurrentDbgBuffer;
        public ArrayWrapper<ushort> sioCurrentDbgBuffer => _sioCurrentDbgBuffer!;
    
        /// <summary>
        /// Offset 168 is where the buffer ends: bit 320 + 64 × 16 = bit 1344 = byte 168.
        /// </summary>
        public ushort sioCurrentDbgIndex {get => Underlying.Get<ushort>(BytePtr + 168); set => Underlying.Set<ushort>(BytePtr + 168, value);}
    
        /// <summary>
        /// Starts at 172, not 170, so bytes 170 and 171 are not mapped. It ends at byte 176 = bit
        /// 1408, where rly begins.
        /// </summary>
        public uint maxSqrCurrent {get => Underlying.Get<uint>(BytePtr + 172); set => Underlying.Set<uint>(BytePtr + 172, value);}
    
        private readonly WatchPowerCPU1 _rly;
        public WatchPowerCPU1 rly => _rly!;
    
        private readonly WatchPowerCPU1 _sioPwr;
        public WatchPowerCPU1 sioPwr => _sioPwr!;
    
        private readonly WatchPowerCPU1 _cpu23V3;
        public WatchPowerCPU1 cpu23V3 => _cpu23V3!;
    
        private readonly WatchPowerCPU1 _volIn;
        public WatchPowerCPU1 volIn => _volIn!;
    
        private readonly ArrayWrapper<ushort> _ioAdcMin_mV;
        public ArrayWrapper<ushort> ioAdcMin_mV => _ioAdcMin_mV!;
    
        private readonly ArrayWrapper<ushort> _ioAdcMax_mV;
        public ArrayWrapper<ushort> ioAdcMax_mV => _ioAdcMax_mV!;
    
        private readonly ArrayWrapper<ushort> _ioRawAdcMinMaxTemp;
        public ArrayWrapper<ushort> ioRawAdcMinMaxTemp => _ioRawAdcMinMaxTemp!;
    
        /// <summary>
        /// vrefVol at 324 begins where ioRawAdcMinMaxTemp ends: 2112 + 30 × 16 = bit 2592 = byte
        /// 324. The five 4-byte values then reach byte 344 = SizeBytes.
        /// </summary>
        public int vrefVol {get => Underlying.Get<int>(BytePtr + 324); set => Underlying.Set<int>(BytePtr + 324, value);}
    
        public int vrefVolMv {get => Underlying.Get<int>(BytePtr + 328); set => Underlying.Set<int>(BytePtr + 328, value);}
    
        public uint vrefAd {get => Underlying.Get<uint>(BytePtr + 332); set => Underlying.Set<uint>(BytePtr + 332, value);}
    
        public int fixVrefVol {get => Underlying.Get<int>(BytePtr + 336); set => Underlying.Set<int>(BytePtr + 336, value);}
    
        public int fixVrefVolMv {get => Underlying.Get<int>(BytePtr + 340); set => Underlying.Set<int>(BytePtr + 340, value);}
    
    
    
     
    
        public SIOStatusCPU1(Memory<byte> underlying, int bitIdx): base(underlying, bitIdx) {
    
            // Starts at bit 320 = byte 40, right after cpu1SIORawCurrentMa (bytes 36 to 39).
            _sioCurrentDbgBuffer = new ArrayWrapper<ushort>(
                bitIndex: 320 + bitIdx,
                underlying: underlying,
                dimensions: new int[] {64}
            ); // Length: 1024, High end: BitPtr + 1344
    
            // The four WatchPowerCPU1 records are each 64 bits and sit one after another from bit
            // 1408, so each starts 64 bits after the previous one.
            _rly = new WatchPowerCPU1(
                underlying: underlying,
                bitIdx: 1408 + bitIdx
            ); // Length: 64 , High end: BitPtr + 1472
    
            _sioPwr = new WatchPowerCPU1(
                underlying: underlying,
                bitIdx: 1472 + bitIdx
            ); // Length: 64 , High end: BitPtr + 1536
    
            _cpu23V3 = new WatchPowerCPU1(
                underlying: underlying,
                bitIdx: 1536 + bitIdx
            ); // Length: 64 , High end: BitPtr + 1600
    
            _volIn = new WatchPowerCPU1(
                underlying: underlying,
                bitIdx: 1600 + bitIdx
            ); // Length: 64 , High end: BitPtr + 1664
    
            // The min and max arrays each hold 14 ushorts (224 bits). Max starts where min ends,
            // at bit 1888.
            _ioAdcMin_mV = new ArrayWrapper<ushort>(
                bitIndex: 1664 + bitIdx,
                underlying: underlying,
                dimensions: new int[] {14}
            ); // Length: 224, High end: BitPtr + 1888
    
            _ioAdcMax_mV = new ArrayWrapper<ushort>(
                bitIndex: 1888 + bitIdx,
                underlying: underlying,
                dimensions: new int[] {14}
            ); // Length: 224, High end: BitPtr + 2112
    
            // Thirty 16-bit entries from bit 2112 (byte 264) to bit 2592 (byte 324).
            _ioRawAdcMinMaxTemp = new ArrayWrapper<ushort>(
                bitIndex: 2112 + bitIdx,
                underlying: underlying,
                dimensions: new int[] {30}
            ); // Length: 480, High end: BitPtr + 2592
        }
        
        public SIOStatusCPU1(): this(new Memory<byte>(new byte[SizeBytes]), 0) {}
    }
    
    /// <summary>
    /// A 56-byte block. Two flag words and two voltage values fill the first 16 bytes (bits 0 to
    /// 127). Five 64-bit WatchPowerCPU2 records follow back to back up to bit 448.
    /// </summary>
    public class SIOStatusCPU2 : StructWrapper {
    
    	public const int SizeBits = 448;
        public const int SizeBytes = 56;
        protected override int SizeBytesLocal => SizeBytes;
    
        /// <summary>
        /// cpu1PreFlags, cpu2PreFlags, fixVrefVol and fixVrefVolMv share names with members of
        /// SIOStatusCPU1 but sit at different offsets here (0, 4, 8, 12). The two layouts are not
        /// interchangeable.
        /// </summary>
        public uint cpu1PreFlags {get => Underlying.Get<uint>(BytePtr); set => Underlying.Set<uint>(BytePtr, value);}
    
        public uint cpu2PreFlags {get => Underlying.Get<uint>(BytePtr + 4); set => Underlying.Set<uint>(BytePtr + 4, value);}
    
        public int fixVrefVol {get => Underlying.Get<int>(BytePtr + 8); set => Underlying.Set<int>(BytePtr + 8, value);}
    
        public int fixVrefVolMv {get => Underlying.Get<int>(BytePtr + 12); set => Underlying.Set<int>(BytePtr + 12, value);}
    
        private readonly WatchPowerCPU2 _rly;
        public WatchPowerCPU2 rly => _rly!;
    
        private readonly WatchPowerCPU2 _sioPwr;
        public WatchPowerCPU2 sioPwr => _sioPwr!;
    
        private readonly WatchPowerCPU2 _cpu13V3;
        public WatchPowerCPU2 cpu13V3 => _cpu13V3!;
    
        private readonly WatchPowerCPU2 _plus12V1;
        public WatchPowerCPU2 plus12V1 => _plus12V1!;
    
        private readonly WatchPowerCPU2 _plus12V2;
        public WatchPowerCPU2 plus12V2 => _plus12V2!;
    
    
    
     
    
        public SIOStatusCPU2(Memory<byte> underlying, int bitIdx): base(underlying, bitIdx) {
    
            // The first child begins at bit 128, right after byte 15 where fixVrefVolMv ends.
            _rly = new WatchPowerCPU2(
                underlying: underlying,
                bitIdx: 128 + bitIdx
            ); // Length: 64 , High end: BitPtr + 192
    
            _sioPwr = new WatchPowerCPU2(
                underlying: underlying,
                bitIdx: 192 + bitIdx
            ); // Length: 64 , High end: BitPtr + 256
    
            _cpu13V3 = new WatchPowerCPU2(
                underlying: underlying,
                bitIdx: 256 + bitIdx
            ); // Length: 64 , High end: BitPtr + 320
    
            _plus12V1 = new WatchPowerCPU2(
                underlying: underlying,
                bitIdx: 320 + bitIdx
            ); // Length: 64 , High end: BitPtr + 384
    
            _plus12V2 = new WatchPowerCPU2(
                underlying: underlying,
                bitIdx: 384 + bitIdx
            ); // Length: 64 , High end: BitPtr + 448
        }
        
        public SIOStatusCPU2(): this(new Memory<byte>(new byte[SizeBytes]), 0) {}
    }
    


    /// <summary>
    /// Concatenates a 72-byte network part (576 bits) and an 8-byte node part, for 80 bytes.
    /// </summary>
    public class SimpleCAN_Config : StructWrapper {
    
    	public const int SizeBits = 640;
        public const int SizeBytes = 80;
        protected override int SizeBytesLocal => SizeBytes;
    
        private readonly SimpleCAN_NetworkConfig _network;
        public SimpleCAN_NetworkConfig network => _network!;
    
        private readonly SimpleCAN_NodeConfig _node;
        public SimpleCAN_NodeConfig node => _node!;
    
    
    
     
    
        public SimpleCAN_Config(Memory<byte> underlying, int bitIdx): base(underlying, bitIdx) {
    
            _network = new SimpleCAN_NetworkConfig(
                underlying: underlying,
                bitIdx: bitIdx
            ); // Length: 576 , High end: BitPtr + 576
    
            // node starts at bit 576 = byte 72, the end of network.
            _node = new SimpleCAN_NodeConfig(
                underlying: underlying,
                bitIdx: 576 + bitIdx
            ); // Length: 64 , High end: BitPtr + 640
        }
        
        public SimpleCAN_Config(): this(new Memory<byte>(new byte[SizeBytes]), 0) {}
    }
    


    /// <summary>
    /// A 48-byte state record. Two 64-bit integers are followed by an 8-byte precomputed block at
    /// bytes 16 to 23, then two 64-bit counters, a 32-bit value and four single bytes at 44 to 47.
    /// </summary>
    public class SimpleCAN_State_CPU2 : StructWrapper {
    
    	public const int SizeBits = 384;
        public const int SizeBytes = 48;
        protected override int SizeBytesLocal => SizeBytes;
    
        /// <summary>
        /// Both p_config and node_hashes are read and written as plain 64-bit integers, and nothing
        /// here treats their values as anything else.
        /// </summary>
        public long p_config {get => Underlying.Get<long>(BytePtr); set => Underlying.Set<long>(BytePtr, value);}
    
        public long node_hashes {get => Underlying.Get<long>(BytePtr + 8); set => Underlying.Set<long>(BytePtr + 8, value);}
    
        private readonly SimpleCAN_Precomputed _precomputed;
        public SimpleCAN_Precomputed precomputed => _precomputed!;
    
        public ulong tick_counter {get => Underlying.Get<ulong>(BytePtr + 24); set => Underlying.Set<ulong>(BytePtr + 24, value);}
    
        public ulong last_rx_tick {get => Underlying.Get<ulong>(BytePtr + 32); set => Underlying.Set<ulong>(BytePtr + 32, value);}
    
        public uint time_since_sync_ms {get => Underlying.Get<uint>(BytePtr + 40); set => Underlying.Set<uint>(BytePtr + 40, value);}
    
        /// <summary>
        /// tx_pkt_index and the three flag bytes fill the last 4 bytes exactly, so the record ends
        /// at byte 48 with no tail padding.
        /// </summary>
        public byte tx_pkt_index {get => Underlying.Span[BytePtr + 44]; set => Underlying.Span[BytePtr + 44] = value;}
    
        /// <summary>
        /// As with other enum casts here, a flag byte holding bits no SIMPLECAN_C2C_FLAGS member
        /// names is kept unchanged.
        /// </summary>
        public SIMPLECAN_C2C_FLAGS my_flags {get => (SIMPLECAN_C2C_FLAGS)Underlying.Get<byte>(BytePtr + 45); set => Underlying.Set<byte>(BytePtr + 45, (byte)value);}
    
        public SIMPLECAN_C2C_FLAGS my_flags_prev {get => (SIMPLECAN_C2C_FLAGS)Underlying.Get<byte>(BytePtr + 46); set => Underlying.Set<byte>(BytePtr + 46, (byte)value);}
    
        public SIMPLECAN_C2C_FLAGS my_flags_delayed {get => (SIMPLECAN_C2C_FLAGS)Underlying.Get<byte>(BytePtr + 47); set => Underlying.Set<byte>(BytePtr + 47, (byte)value);}
    
    
    
     
    
        public SimpleCAN_State_CPU2(Memory<byte> underlying, int bitIdx): base(underlying, bitIdx) {
    
            // Bit 128 = byte 16, directly after node_hashes, and 64 bits long, which ends at byte
            // 24, where tick_counter begins.
            _precomputed = new SimpleCAN_Precomputed(
                underlying: underlying,
                bitIdx: 128 + bitIdx
            ); // Length: 64 , High end: BitPtr + 192
        }
        
        public SimpleCAN_State_CPU2(): this(new Memory<byte>(new byte[SizeBytes]), 0) {}
    }
    


    /// <summary>
    /// Two 32-bit SrOneChannel records side by side: sr1B in bits 0 to 31 and sr2B in bits 32 to
    /// 63.
    /// </summary>
    public class SrStatus : StructWrapper {
    
    	public const int SizeBits = 64;
        public const int SizeBytes = 8;
        /// <summary>
        /// The literal 8 is the same value as SizeBytes. If one changes, the other has to change
        /// with it.
        /// </summary>
        protected override int SizeBytesLocal => 8;
    
        private readonly SrOneChannel _sr1B;
        public SrOneChannel sr1B => _sr1B!;
    
        private readonly SrOneChannel _sr2B;
        public SrOneChannel sr2B => _sr2B!;
    
    
    
     
    
        public SrStatus(Memory<byte> underlying, int bitIdx): base(underlying, bitIdx) {
    
            _sr1B = new SrOneChannel(
                underlying: underlying,
                bitIdx: bitIdx
            ); // Length: 32 , High end: BitPtr + 32
    
            _sr2B = new SrOneChannel(
                underlying: underlying,
                bitIdx: 32 + bitIdx
            ); // Length: 32 , High end: BitPtr + 64
        }
        
        public SrStatus(): this(new Memory<byte>(new byte[SizeBytes]), 0) {}
    }
    


    /// <summary>
    /// Two 96-bit (12-byte) ButtonState records: capTouch first, then boardBtn at bit 96.
    /// </summary>
    public class StateOfButtons : StructWrapper {
    
    	public const int SizeBits = 192;
        public const int SizeBytes = 24;
        protected override int SizeBytesLocal => SizeBytes;
    
        private readonly ButtonState _capTouch;
        public ButtonState capTouch => _capTouch!;
    
        private readonly ButtonState _boardBtn;
        public ButtonState boardBtn => _boardBtn!;
    
    
    
     
    
        public StateOfButtons(Memory<byte> underlying, int bitIdx): base(underlying, bitIdx) {
    
            _capTouch = new ButtonState(
                underlying: underlying,
                bitIdx: bitIdx
            ); // Length: 96 , High end: BitPtr + 96
    
            _boardBtn = new ButtonState(
                underlying: underlying,
                bitIdx: 96 + bitIdx
            ); // Length: 96 , High end: BitPtr + 192
        }
        
        public StateOfButtons(): this(new Memory<byte>(new byte[SizeBytes]), 0) {}
    }
    


    /// <summary>
    /// A 48-byte old_CanRadioDebugData record followed by two 16-entry uint arrays, each 64 bytes,
    /// for 176 bytes in total.
    /// </summary>
    public class old_CanRadioDebugDataTotal : StructWrapper {
    
    	public const int SizeBits = 1408;
        public const int SizeBytes = 176;
        protected override int SizeBytesLocal => SizeBytes;
    
        private readonly old_CanRadioDebugData _dd;
        public old_CanRadioDebugData dd => _dd!;
    
        private readonly ArrayWrapper<uint> _serialNrs;
        public ArrayWrapper<uint> serial_nrs => _serialNrs!;
    
        private readonly ArrayWrapper<uint> _signals;
        public ArrayWrapper<uint> signals => _signals!;
    
    
    
     
    
        public old_CanRadioDebugDataTotal(Memory<byte> underlying, int bitIdx): base(underlying, bitIdx) {
    
            _dd = new old_CanRadioDebugData(
                underlying: underlying,
                bitIdx: bitIdx
            ); // Length: 384 , High end: BitPtr + 384
    
            // serial_nrs starts at bit 384 = byte 48, where dd ends. signals follows at bit 896 =
            // byte 112.
            _serialNrs = new ArrayWrapper<uint>(
                bitIndex: 384 + bitIdx,
                underlying: underlying,
                dimensions: new int[] {16}
            ); // Length: 512, High end: BitPtr + 896
    
            _signals = new ArrayWrapper<uint>(
                bitIndex: 896 + bitIdx,
                underlying: underlying,
                dimensions: new int[] {16}
            ); // Length: 512, High end: BitPtr + 1408
        }
        
        public old_CanRadioDebugDataTotal(): this(new Memory<byte>(new byte[SizeBytes]), 0) {}
    }
    


    /// <summary>
    /// Four alternative 40-bit views of the same 5 bytes. All four children start at the same
    /// bitIdx, so they overlap completely.
    /// </summary>
    public class RadioSmallPacketPayload : StructWrapper {
    
    	public const int SizeBits = 40;
        public const int SizeBytes = 5;
        /// <summary>
        /// The literal 5 matches SizeBytes. If one changes, the other has to change with it.
        /// </summary>
        protected override int SizeBytesLocal => 5;
    
        private readonly RadioSmallPacketPayload00 _t00;
        public RadioSmallPacketPayload00 t00 => _t00!;
    
        private readonly RadioSmallPacketPayload01 _t01;
        public RadioSmallPacketPayload01 t01 => _t01!;
    
        private readonly RadioSmallPacketPayload10 _t10;
        public RadioSmallPacketPayload10 t10 => _t10!;
    
        private readonly RadioSmallPacketPayload11 _t11;
        public RadioSmallPacketPayload11 t11 => _t11!;
    
    
    
     
    
        /// <summary>
        /// Each child covers bits bitIdx to bitIdx + 40 of the same memory. A write through t00
        /// changes what t01, t10 and t11 read, and the other way round. This constructor does not
        /// pick which view applies.
        /// </summary>
        public RadioSmallPacketPayload(Memory<byte> underlying, int bitIdx): base(underlying, bitIdx) {
    
            _t00 = new RadioSmallPacketPayload00(
                underlying: underlying,
                bitIdx: bitIdx
            ); // Length: 40 , High end: BitPtr + 40
    
            _t01 = new RadioSmallPacketPayload01(
                underlying: underlying,
                bitIdx: bitIdx
            ); // Length: 40 , High end: BitPtr + 40
    
            _t10 = new RadioSmallPacketPayload10(
                underlying: underlying,
                bitIdx: bitIdx
            ); // Length: 40 , High end: BitPtr + 40
    
            _t11 = new RadioSmallPacketPayload11(
                underlying: underlying,
                bitIdx: bitIdx
            ); // Length: 40 , High end: BitPtr + 40
        }
        
        /// <summary>
        /// The four views still share this one new 5-byte array.
        /// </summary>
        public RadioSmallPacketPayload(): this(new Memory<byte>(new byte[SizeBytes]), 0) {}
    }
    
}

#nullable restore
