/*
 * Gives typed read and write access to a fixed 432-byte block inside a shared Memory<byte> buffer,
 * without copying it. Each scalar property reads or writes the buffer at BytePtr plus a fixed byte
 * offset every time it is used, so no value is cached. Arrays and nested structures are wrappers
 * built once in the constructor over the same buffer, each placed by a bit offset added to bitIdx,
 * so writes through them and through this object land in the same bytes. The scalar byte offsets
 * and the nested bit offsets form one contiguous layout, so moving or resizing any member means
 * recomputing the offsets of everything after it.
 */
namespace Util.c3.EmulInterface {
    using Util;
    
    
    public class CPU2MemMapToBeTransferred : StructWrapper {
        
        /// <summary>
        /// 3456 bits is 432 × 8, the same size as SizeBytes and SizeBytesLocal, so all three must
        /// change together if the layout changes.
        /// </summary>
        public const int SizeBits = 3456;
        
        /// <summary>
        /// Byte count the parameterless constructor allocates, so a standalone instance holds
        /// exactly one block.
        /// </summary>
        public const int SizeBytes = 432;
        
        /// <summary>
        /// Sixteen-entry ushort array at bit 320, which is byte 40, right after cpu1Vol's four
        /// bytes at 36–39; sixteen two-byte values fill bytes 40–71.
        /// </summary>
        private readonly ArrayWrapper<ushort> _raw_adc_mux_vals;
        
        /// <summary>
        /// Starts at bit 576 (byte 72), directly after raw_adc_mux_vals, and its sixteen ushorts
        /// fill bytes 72–103, just before qlog_missed_msgs at 104.
        /// </summary>
        private readonly ArrayWrapper<ushort> _tmr_12mhz_in_ftick;
        
        /// <summary>
        /// Placed at bit 1056, byte 132, between dbg2 (128–131) and radioCanMemMismatchCounterMax
        /// at 140, so it spans at most 8 bytes.
        /// </summary>
        private readonly SioMatch _sioMatch;
        
        /// <summary>
        /// Starts at byte 144 (bit 1152) and must end before irqTiming at byte 164, which gives it
        /// at most 20 bytes.
        /// </summary>
        private readonly SafetyFake _safetyFake;
        
        /// <summary>
        /// Begins at byte 164 (bit 1312) and can span up to 72 bytes, ending before
        /// canMissedPackets at byte 236.
        /// </summary>
        private readonly IrqTiming _irqTiming;
        
        /// <summary>
        /// Sixteen bytes at byte 236 (bit 1888), filling 236–251 so that missedNrmPackets can sit
        /// at 252.
        /// </summary>
        private readonly ArrayWrapper<byte> _canMissedPackets;
        
        /// <summary>
        /// Sixteen bytes at byte 256 (bit 2048), ending at 271, where radioMissedPacketsTotal
        /// begins.
        /// </summary>
        private readonly ArrayWrapper<byte> _radioMissedPacketsInstanceMax;
        
        /// <summary>
        /// Sixteen ushorts from byte 272 (bit 2176), 32 bytes ending at 303, before canStaticInfo
        /// at 304.
        /// </summary>
        private readonly ArrayWrapper<ushort> _radioMissedPacketsTotal;
        
        /// <summary>
        /// Starts at byte 308 (bit 2464) and runs up to ioerror_lo_mask at byte 364; the
        /// constructor's sizes below account for exactly that span.
        /// </summary>
        private readonly CompoundArrayWrapper<CPU2SIOAnalogue> _sioAnalgue;
        
        /// <summary>
        /// Eight uints from byte 376 (bit 3008), 32 bytes ending at 407.
        /// </summary>
        private readonly ArrayWrapper<uint> _code_coverage;
        
        /// <summary>
        /// Starts at byte 408 (bit 3264) and has four bytes before err_info begins.
        /// </summary>
        private readonly CPU2DebugInfo _dbg;
        
        /// <summary>
        /// At byte 412 (bit 3296), four bytes before frame_counter_upper at 416.
        /// </summary>
        private readonly CPU2ErrorInfo _err_info;
        
        /// <summary>
        /// Returns 432 as its own literal rather than SizeBytes, so the two values must be kept
        /// equal by hand.
        /// </summary>
        protected override int SizeBytesLocal {
            get {
                return 432;
            }
        }
        
        /// <summary>
        /// Single byte at the very start of the block; the next member is a four-byte int placed at
        /// offset 4.
        /// </summary>
        public byte internal_mem {
            get {
                return this.Underlying.Span[this.BytePtr];
            }
            set {
                this.Underlying.Span[this.BytePtr] = value;
            }
        }
        
        /// <summary>
        /// Read through ByteArrayExtensions on every access, so the value always reflects the
        /// current buffer contents, including writes made through other wrappers on the same
        /// memory.
        /// </summary>
        public int interrupt_timing_total_adjusted {
            get {
                return ByteArrayExtensions.Get<int>(this.Underlying, (this.BytePtr + 4));
            }
            set {
                ByteArrayExtensions.Set<int>(this.Underlying, (this.BytePtr + 4), value);
            }
        }
        
        /// <summary>
        /// Offsets 8 through 12 hold five single-byte values, read from and written to the span
        /// directly with no conversion, so each one holds only 0–255.
        /// </summary>
        public byte num_c2c_duplicate_pkt_count {
            get {
                return this.Underlying.Span[(this.BytePtr + 8)];
            }
            set {
                this.Underlying.Span[(this.BytePtr + 8)] = value;
            }
        }
        
        public byte num_c2c_not_plus1_pkt_count {
            get {
                return this.Underlying.Span[(this.BytePtr + 9)];
            }
            set {
                this.Underlying.Span[(this.BytePtr + 9)] = value;
            }
        }
        
        public byte rlyStates {
            get {
                return this.Underlying.Span[(this.BytePtr + 10)];
            }
            set {
                this.Underlying.Span[(this.BytePtr + 10)] = value;
            }
        }
        
        public byte mainTaskState {
            get {
                return this.Underlying.Span[(this.BytePtr + 11)];
            }
            set {
                this.Underlying.Span[(this.BytePtr + 11)] = value;
            }
        }
        
        /// <summary>
        /// Last single byte in the 8–12 group; the next member is the int at offset 16.
        /// </summary>
        public byte cpu2RelayStatus {
            get {
                return this.Underlying.Span[(this.BytePtr + 12)];
            }
            set {
                this.Underlying.Span[(this.BytePtr + 12)] = value;
            }
        }
        
        /// <summary>
        /// Two ints at 16–19 and 20–23; cpu2SIOPowerAd follows at 24.
        /// </summary>
        public int cpu2RelayPower {
            get {
                return ByteArrayExtensions.Get<int>(this.Underlying, (this.BytePtr + 16));
            }
            set {
                ByteArrayExtensions.Set<int>(this.Underlying, (this.BytePtr + 16), value);
            }
        }
        
        public int cpu2SIOPower {
            get {
                return ByteArrayExtensions.Get<int>(this.Underlying, (this.BytePtr + 20));
            }
            set {
                ByteArrayExtensions.Set<int>(this.Underlying, (this.BytePtr + 20), value);
            }
        }
        
        /// <summary>
        /// Two ushorts at 24 and 26 fit between cpu2SIOPower (20–23) and cpu2Plus12CVol1 at 28.
        /// </summary>
        public ushort cpu2SIOPowerAd {
            get {
                return ByteArrayExtensions.Get<ushort>(this.Underlying, (this.BytePtr + 24));
            }
            set {
                ByteArrayExtensions.Set<ushort>(this.Underlying, (this.BytePtr + 24), value);
            }
        }
        
        public ushort radioRptTimes {
            get {
                return ByteArrayExtensions.Get<ushort>(this.Underlying, (this.BytePtr + 26));
            }
            set {
                ByteArrayExtensions.Set<ushort>(this.Underlying, (this.BytePtr + 26), value);
            }
        }
        
        /// <summary>
        /// Three ints at 28, 32 and 36 run to byte 39, where raw_adc_mux_vals takes over at byte
        /// 40.
        /// </summary>
        public int cpu2Plus12CVol1 {
            get {
                return ByteArrayExtensions.Get<int>(this.Underlying, (this.BytePtr + 28));
            }
            set {
                ByteArrayExtensions.Set<int>(this.Underlying, (this.BytePtr + 28), value);
            }
        }
        
        public int cpu2Plus12CVol2 {
            get {
                return ByteArrayExtensions.Get<int>(this.Underlying, (this.BytePtr + 32));
            }
            set {
                ByteArrayExtensions.Set<int>(this.Underlying, (this.BytePtr + 32), value);
            }
        }
        
        public int cpu1Vol {
            get {
                return ByteArrayExtensions.Get<int>(this.Underlying, (this.BytePtr + 36));
            }
            set {
                ByteArrayExtensions.Set<int>(this.Underlying, (this.BytePtr + 36), value);
            }
        }
        
        /// <summary>
        /// The field is readonly and assigned with new in the constructor, and new never yields
        /// null, so this guard does not throw once construction has finished.
        /// </summary>
        public ArrayWrapper<ushort> raw_adc_mux_vals {
            get {
                return _raw_adc_mux_vals ?? throw new global::System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.CPU2MemMapToBeTransferred::raw_adc_mux_vals()' is null.");
            }
        }
        
        public ArrayWrapper<ushort> tmr_12mhz_in_ftick {
            get {
                return _tmr_12mhz_in_ftick ?? throw new global::System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.CPU2MemMapToBeTransferred::tmr_12mhz_in_ftick()' is null.");
            }
        }
        
        /// <summary>
        /// Uint at 104–107, directly after tmr_12mhz_in_ftick ends at byte 103.
        /// </summary>
        public uint qlog_missed_msgs {
            get {
                return ByteArrayExtensions.Get<uint>(this.Underlying, (this.BytePtr + 104));
            }
            set {
                ByteArrayExtensions.Set<uint>(this.Underlying, (this.BytePtr + 104), value);
            }
        }
        
        /// <summary>
        /// The counters at 108–115 mix widths: ushorts at 108, 110 and 112 hold up to 65535, while
        /// radioTxPacketCounter and radioTxPktCountErrors are single bytes at 114 and 115 that hold
        /// only 0–255.
        /// </summary>
        public ushort canRxPacketCounter {
            get {
                return ByteArrayExtensions.Get<ushort>(this.Underlying, (this.BytePtr + 108));
            }
            set {
                ByteArrayExtensions.Set<ushort>(this.Underlying, (this.BytePtr + 108), value);
            }
        }
        
        public ushort canTxPacketCounter {
            get {
                return ByteArrayExtensions.Get<ushort>(this.Underlying, (this.BytePtr + 110));
            }
            set {
                ByteArrayExtensions.Set<ushort>(this.Underlying, (this.BytePtr + 110), value);
            }
        }
        
        public ushort radioRxPacketCounter {
            get {
                return ByteArrayExtensions.Get<ushort>(this.Underlying, (this.BytePtr + 112));
            }
            set {
                ByteArrayExtensions.Set<ushort>(this.Underlying, (this.BytePtr + 112), value);
            }
        }
        
        public byte radioTxPacketCounter {
            get {
                return this.Underlying.Span[(this.BytePtr + 114)];
            }
            set {
                this.Underlying.Span[(this.BytePtr + 114)] = value;
            }
        }
        
        public byte radioTxPktCountErrors {
            get {
                return this.Underlying.Span[(this.BytePtr + 115)];
            }
            set {
                this.Underlying.Span[(this.BytePtr + 115)] = value;
            }
        }
        
        /// <summary>
        /// vrefVolMv and vrefVol are signed ints at 116 and 120, and vrefAd is an unsigned uint at
        /// 124, so the three fill bytes 116–127.
        /// </summary>
        public int vrefVolMv {
            get {
                return ByteArrayExtensions.Get<int>(this.Underlying, (this.BytePtr + 116));
            }
            set {
                ByteArrayExtensions.Set<int>(this.Underlying, (this.BytePtr + 116), value);
            }
        }
        
        public int vrefVol {
            get {
                return ByteArrayExtensions.Get<int>(this.Underlying, (this.BytePtr + 120));
            }
            set {
                ByteArrayExtensions.Set<int>(this.Underlying, (this.BytePtr + 120), value);
            }
        }
        
        public uint vrefAd {
            get {
                return ByteArrayExtensions.Get<uint>(this.Underlying, (this.BytePtr + 124));
            }
            set {
                ByteArrayExtensions.Set<uint>(this.Underlying, (this.BytePtr + 124), value);
            }
        }
        
        /// <summary>
        /// Uint at 128–131, the last scalar before sioMatch at byte 132.
        /// </summary>
        public uint dbg2 {
            get {
                return ByteArrayExtensions.Get<uint>(this.Underlying, (this.BytePtr + 128));
            }
            set {
                ByteArrayExtensions.Set<uint>(this.Underlying, (this.BytePtr + 128), value);
            }
        }
        
        /// <summary>
        /// The returned object views bytes from 132 onward of the same buffer, so setting its
        /// members changes this block in place.
        /// </summary>
        public SioMatch sioMatch {
            get {
                return _sioMatch ?? throw new global::System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.SioMatch Util.c3.EmulInterface.CPU2MemMapToBeTransferred::sioMatch()' is null.");
            }
        }
        
        /// <summary>
        /// Ushort at 140–141; the next member is safetyFake at byte 144.
        /// </summary>
        public ushort radioCanMemMismatchCounterMax {
            get {
                return ByteArrayExtensions.Get<ushort>(this.Underlying, (this.BytePtr + 140));
            }
            set {
                ByteArrayExtensions.Set<ushort>(this.Underlying, (this.BytePtr + 140), value);
            }
        }
        
        public SafetyFake safetyFake {
            get {
                return _safetyFake ?? throw new global::System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.SafetyFake Util.c3.EmulInterface.CPU2MemMapToBeTransferred::safetyFake()' is null.");
            }
        }
        
        public IrqTiming irqTiming {
            get {
                return _irqTiming ?? throw new global::System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.IrqTiming Util.c3.EmulInterface.CPU2MemMapToBeTransferred::irqTiming()' is null.");
            }
        }
        
        /// <summary>
        /// The returned wrapper covers bytes 236–251 of this block, on the same memory as every
        /// other member.
        /// </summary>
        public ArrayWrapper<byte> canMissedPackets {
            get {
                return _canMissedPackets ?? throw new global::System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c3.EmulInterface.CPU2MemMapToBeTransferred::canMissedPackets()' is null.");
            }
        }
        
        /// <summary>
        /// Uint at 252–255, between canMissedPackets (236–251) and radioMissedPacketsInstanceMax at
        /// 256.
        /// </summary>
        public uint missedNrmPackets {
            get {
                return ByteArrayExtensions.Get<uint>(this.Underlying, (this.BytePtr + 252));
            }
            set {
                ByteArrayExtensions.Set<uint>(this.Underlying, (this.BytePtr + 252), value);
            }
        }
        
        public ArrayWrapper<byte> radioMissedPacketsInstanceMax {
            get {
                return _radioMissedPacketsInstanceMax ?? throw new global::System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c3.EmulInterface.CPU2MemMapToBeTransferred::radioMissedPacketsInstanceMax()' is null.");
            }
        }
        
        public ArrayWrapper<ushort> radioMissedPacketsTotal {
            get {
                return _radioMissedPacketsTotal ?? throw new global::System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.CPU2MemMapToBeTransferred::radioMissedPacketsTotal()' is null.");
            }
        }
        
        /// <summary>
        /// Uint at 304–307, after radioMissedPacketsTotal and before sioAnalgue at 308.
        /// </summary>
        public uint canStaticInfo {
            get {
                return ByteArrayExtensions.Get<uint>(this.Underlying, (this.BytePtr + 304));
            }
            set {
                ByteArrayExtensions.Set<uint>(this.Underlying, (this.BytePtr + 304), value);
            }
        }
        
        public CompoundArrayWrapper<CPU2SIOAnalogue> sioAnalgue {
            get {
                return _sioAnalgue ?? throw new global::System.InvalidOperationException("[NullGuard] Return value of property 'Util.CompoundArrayWrapper`1<Util.c3.EmulInterface.CPU2SIOAnalogue> Util.c3.EmulInterface.CPU2MemMapToBeTransferred::sioAnalgue()' is null.");
            }
        }
        
        /// <summary>
        /// Four ushorts at 364–371: a mask and a counter for lo, followed by the same pair for hi.
        /// </summary>
        public ushort ioerror_lo_mask {
            get {
                return ByteArrayExtensions.Get<ushort>(this.Underlying, (this.BytePtr + 364));
            }
            set {
                ByteArrayExtensions.Set<ushort>(this.Underlying, (this.BytePtr + 364), value);
            }
        }
        
        public ushort ioerror_lo_counter {
            get {
                return ByteArrayExtensions.Get<ushort>(this.Underlying, (this.BytePtr + 366));
            }
            set {
                ByteArrayExtensions.Set<ushort>(this.Underlying, (this.BytePtr + 366), value);
            }
        }
        
        public ushort ioerror_hi_mask {
            get {
                return ByteArrayExtensions.Get<ushort>(this.Underlying, (this.BytePtr + 368));
            }
            set {
                ByteArrayExtensions.Set<ushort>(this.Underlying, (this.BytePtr + 368), value);
            }
        }
        
        public ushort ioerror_hi_counter {
            get {
                return ByteArrayExtensions.Get<ushort>(this.Underlying, (this.BytePtr + 370));
            }
            set {
                ByteArrayExtensions.Set<ushort>(this.Underlying, (this.BytePtr + 370), value);
            }
        }
        
        /// <summary>
        /// Uint at 372–375, the last scalar before code_coverage at 376.
        /// </summary>
        public uint logic_general_dbg_var {
            get {
                return ByteArrayExtensions.Get<uint>(this.Underlying, (this.BytePtr + 372));
            }
            set {
                ByteArrayExtensions.Set<uint>(this.Underlying, (this.BytePtr + 372), value);
            }
        }
        
        public ArrayWrapper<uint> code_coverage {
            get {
                return _code_coverage ?? throw new global::System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Util.c3.EmulInterface.CPU2MemMapToBeTransferred::code_coverage()' is null.");
            }
        }
        
        public CPU2DebugInfo dbg {
            get {
                return _dbg ?? throw new global::System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.CPU2DebugInfo Util.c3.EmulInterface.CPU2MemMapToBeTransferred::dbg()' is null.");
            }
        }
        
        public CPU2ErrorInfo err_info {
            get {
                return _err_info ?? throw new global::System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.CPU2ErrorInfo Util.c3.EmulInterface.CPU2MemMapToBeTransferred::err_info()' is null.");
            }
        }
        
        /// <summary>
        /// Uint at 416–419, the highest offset any member here uses; the 432-byte block leaves
        /// bytes 420–431 beyond it.
        /// </summary>
        public uint frame_counter_upper {
            get {
                return ByteArrayExtensions.Get<uint>(this.Underlying, (this.BytePtr + 416));
            }
            set {
                ByteArrayExtensions.Set<uint>(this.Underlying, (this.BytePtr + 416), value);
            }
        }
        
        /// <summary>
        /// Builds every nested wrapper over the caller's buffer, and each offset is in bits added
        /// to bitIdx, so the whole block can start at any bit position of a larger buffer; with
        /// bitIdx 0, for example, sioMatch starts at bit 1056, which is byte 132.
        /// </summary>
        public CPU2MemMapToBeTransferred(global::System.Memory<byte> underlying, int bitIdx) : 
                base(underlying, bitIdx) {
            _raw_adc_mux_vals = new ArrayWrapper<ushort>((320 + bitIdx), underlying, 16);
            _tmr_12mhz_in_ftick = new ArrayWrapper<ushort>((576 + bitIdx), underlying, 16);
            _sioMatch = new SioMatch(underlying, (1056 + bitIdx));
            _safetyFake = new SafetyFake(underlying, (1152 + bitIdx));
            _irqTiming = new IrqTiming(underlying, (1312 + bitIdx));
            _canMissedPackets = new ArrayWrapper<byte>((1888 + bitIdx), underlying, 16);
            _radioMissedPacketsInstanceMax = new ArrayWrapper<byte>((2048 + bitIdx), underlying, 16);
            _radioMissedPacketsTotal = new ArrayWrapper<ushort>((2176 + bitIdx), underlying, 16);
            // The 32 and 14 give 14 × 32 = 448 bits, which is exactly the span from bit 2464 to
            // ioerror_lo_mask at bit 2912 (byte 364).
            _sioAnalgue = new CompoundArrayWrapper<CPU2SIOAnalogue>((2464 + bitIdx), 32, underlying, 14);
            // The count 8 here and the 16 on the other arrays are sized to fill their gaps in the
            // layout: eight four-byte uints cover bytes 376–407 up to dbg at 408.
            _code_coverage = new ArrayWrapper<uint>((3008 + bitIdx), underlying, 8);
            _dbg = new CPU2DebugInfo(underlying, (3264 + bitIdx));
            _err_info = new CPU2ErrorInfo(underlying, (3296 + bitIdx));
        }
        
        /// <summary>
        /// Allocates a fresh zeroed buffer of SizeBytes and places the block at bit 0, so every
        /// property starts at zero and the instance depends on no outside buffer.
        /// </summary>
        public CPU2MemMapToBeTransferred() : 
                this(new global::System.Memory<byte>(new byte[SizeBytes]), 0) {
        }
    }
}
