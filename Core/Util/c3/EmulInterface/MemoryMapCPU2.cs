// ReSharper disable All

#nullable enable

namespace Util.c3.EmulInterface {

    /// <summary>
    /// Typed view over a 1608-byte block of bytes. Scalar fields read and write directly at byte
    /// offsets from BytePtr. Nested structures and arrays are wrapper objects built once in the
    /// constructor. All of them receive the same Memory&lt;byte&gt;, which refers to the caller's
    /// storage rather than copying it, so a write through this class, a child wrapper or the raw
    /// buffer shows up in all the others.
    /// </summary>
    public class MemoryMapCPU2 : StructWrapper {

        /// <summary>
        /// Always SizeBytes * 8 (1608 * 8 = 12864). The child offsets in the constructor are
        /// counted in bits against this total, and the last child, _scState at bit 12480, leaves
        /// 384 bits (48 bytes) up to it.
        /// </summary>
        public const int SizeBits = 12864;

        /// <summary>
        /// Returned through SizeBytesLocal to the base class, and used as the length of the zeroed
        /// array the parameterless constructor allocates.
        /// </summary>
        public const int SizeBytes = 1608;

        private readonly MEMMAP_CPU_Common _common;

        /// <summary>
        /// Every wrapper property follows this pattern: return the backing field or throw
        /// InvalidOperationException if it is null. The constructor assigns each backing field with
        /// new, so after construction the throw path is not reached.
        /// </summary>
        public MEMMAP_CPU_Common common => _common ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.MEMMAP_CPU_Common Util.c3.EmulInterface.MemoryMapCPU2::common()' is null.");

        private readonly FatalErrorInfoNew _fatal;

        public FatalErrorInfoNew fatal => _fatal ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.FatalErrorInfoNew Util.c3.EmulInterface.MemoryMapCPU2::fatal()' is null.");

        /// <summary>
        /// Byte offset 56 is bit 448. That places this 16-bit value between the fatal block
        /// (starting at bit 64) and the payload block (starting at bit 480). Moving it means
        /// checking both neighbours so their bit ranges do not overlap.
        /// </summary>
        public ushort hw_version_from_cpu1 { 
            /// <summary>
            /// Acessor method for the <see langword="ushort"/> field<br/>
            /// <inheritdoc cref="hw_version_from_cpu1"/><br/>
            /// at index 56 (bit index -1)<br/>
            /// in the underlying memory of size 1608
            /// </summary>
            get => Underlying.Get<ushort>(BytePtr+56);
            /// <summary>
            /// Mutator method for the <see langword="ushort"/> field<br/>
            /// <inheritdoc cref="hw_version_from_cpu1"/><br/>
            /// at index 56 (bit index -1)<br/>
            /// in the underlying memory of size 1608
            /// </summary>
            set => Underlying.Set<ushort>(BytePtr+56, value);
        }

        private readonly C2C_CPU2DirectPayload _c2cToCpu1Payload;

        public C2C_CPU2DirectPayload c2c_to_cpu1_payload => _c2cToCpu1Payload ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.C2C_CPU2DirectPayload Util.c3.EmulInterface.MemoryMapCPU2::c2c_to_cpu1_payload()' is null.");

        private readonly CPU2MemMapToBeTransferred _transfer;

        public CPU2MemMapToBeTransferred transfer => _transfer ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.CPU2MemMapToBeTransferred Util.c3.EmulInterface.MemoryMapCPU2::transfer()' is null.");

        private readonly IDCodes _idCodes;

        public IDCodes id_codes => _idCodes ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.IDCodes Util.c3.EmulInterface.MemoryMapCPU2::id_codes()' is null.");

        /// <summary>
        /// Byte 612 is bit 4896. Bytes 612 to 617 hold this byte, the packet counter, the header
        /// flag and the header error word. The one-byte pad array starts right after them at bit
        /// 4944 (byte 618).
        /// </summary>
        public byte c2c_got_cpu1_packet_1 { 
            /// <summary>
            /// Acessor method for the <see langword="byte"/> field<br/>
            /// <inheritdoc cref="c2c_got_cpu1_packet_1"/><br/>
            /// at index 612 (bit index -1)<br/>
            /// in the underlying memory of size 1608
            /// </summary>
            get => Underlying.Span[BytePtr+612];
            /// <summary>
            /// Mutator method for the <see langword="byte"/> field<br/>
            /// <inheritdoc cref="c2c_got_cpu1_packet_1"/><br/>
            /// at index 612 (bit index -1)<br/>
            /// in the underlying memory of size 1608
            /// </summary>
            set => Underlying.Span[BytePtr+612] = value;
        }

        /// <summary>
        /// One raw byte. Any arithmetic on a counter stored here wraps at 256 because the slot is
        /// only 8 bits wide.
        /// </summary>
        public byte c2c_last_pkt_counter_from_cpu1 { 
            /// <summary>
            /// Acessor method for the <see langword="byte"/> field<br/>
            /// <inheritdoc cref="c2c_last_pkt_counter_from_cpu1"/><br/>
            /// at index 613 (bit index -1)<br/>
            /// in the underlying memory of size 1608
            /// </summary>
            get => Underlying.Span[BytePtr+613];
            /// <summary>
            /// Mutator method for the <see langword="byte"/> field<br/>
            /// <inheritdoc cref="c2c_last_pkt_counter_from_cpu1"/><br/>
            /// at index 613 (bit index -1)<br/>
            /// in the underlying memory of size 1608
            /// </summary>
            set => Underlying.Span[BytePtr+613] = value;
        }

        /// <summary>
        /// Occupies byte 614 only. Byte 615 has no accessor, so the following ushort starts at the
        /// even offset 616.
        /// </summary>
        public byte logic_header_ok { 
            /// <summary>
            /// Acessor method for the <see langword="byte"/> field<br/>
            /// <inheritdoc cref="logic_header_ok"/><br/>
            /// at index 614 (bit index -1)<br/>
            /// in the underlying memory of size 1608
            /// </summary>
            get => Underlying.Span[BytePtr+614];
            /// <summary>
            /// Mutator method for the <see langword="byte"/> field<br/>
            /// <inheritdoc cref="logic_header_ok"/><br/>
            /// at index 614 (bit index -1)<br/>
            /// in the underlying memory of size 1608
            /// </summary>
            set => Underlying.Span[BytePtr+614] = value;
        }

        /// <summary>
        /// Spans bytes 616 and 617, ending exactly where _pad begins (byte 618, bit 4944).
        /// </summary>
        public ushort logic_header_check_error { 
            /// <summary>
            /// Acessor method for the <see langword="ushort"/> field<br/>
            /// <inheritdoc cref="logic_header_check_error"/><br/>
            /// at index 616 (bit index -1)<br/>
            /// in the underlying memory of size 1608
            /// </summary>
            get => Underlying.Get<ushort>(BytePtr+616);
            /// <summary>
            /// Mutator method for the <see langword="ushort"/> field<br/>
            /// <inheritdoc cref="logic_header_check_error"/><br/>
            /// at index 616 (bit index -1)<br/>
            /// in the underlying memory of size 1608
            /// </summary>
            set => Underlying.Set<ushort>(BytePtr+616, value);
        }

        /// <summary>
        /// One-element byte array at bit 4944. The next child, _irqTiming, starts at bit 4960, 16
        /// bits later.
        /// </summary>
        private readonly ArrayWrapper<byte> _pad;

        public ArrayWrapper<byte> pad => _pad ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c3.EmulInterface.MemoryMapCPU2::pad()' is null.");

        private readonly IrqTiming _irqTiming;

        public IrqTiming cpu2dbgData_irqTiming => _irqTiming ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.IrqTiming Util.c3.EmulInterface.MemoryMapCPU2::cpu2dbgData_irqTiming()' is null.");

        private readonly C2C_Debug _c2cInfoDbg;

        public C2C_Debug c2c_info_dbg => _c2cInfoDbg ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.C2C_Debug Util.c3.EmulInterface.MemoryMapCPU2::c2c_info_dbg()' is null.");

        private readonly SIOStatusCPU2 _sioStatus;

        public SIOStatusCPU2 sio_status => _sioStatus ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.SIOStatusCPU2 Util.c3.EmulInterface.MemoryMapCPU2::sio_status()' is null.");

        private readonly FollowControlCPU2 _flCtl;

        public FollowControlCPU2 flCtl => _flCtl ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.FollowControlCPU2 Util.c3.EmulInterface.MemoryMapCPU2::flCtl()' is null.");

        /// <summary>
        /// Eight entries of 128 bits each: 6880 + 8 * 128 = 7904, which is where _sioMatch starts,
        /// so the entry size and count together fix the next offset.
        /// </summary>
        private readonly CompoundArrayWrapper<AnlgErrorCPU2> _analogureErrorLog;

        public CompoundArrayWrapper<AnlgErrorCPU2> analogureErrorLog => _analogureErrorLog ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.CompoundArrayWrapper`1<Util.c3.EmulInterface.AnlgErrorCPU2> Util.c3.EmulInterface.MemoryMapCPU2::analogureErrorLog()' is null.");

        private readonly SioMatchCpu2 _sioMatch;

        public SioMatchCpu2 sioMatch => _sioMatch ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.SioMatchCpu2 Util.c3.EmulInterface.MemoryMapCPU2::sioMatch()' is null.");

        private readonly SrStatus _sr;

        public SrStatus sr => _sr ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.SrStatus Util.c3.EmulInterface.MemoryMapCPU2::sr()' is null.");

        private readonly SrStable _srStable;

        public SrStable srStable => _srStable ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.SrStable Util.c3.EmulInterface.MemoryMapCPU2::srStable()' is null.");

        private readonly LowInterrupt _lowIrq;

        public LowInterrupt lowIrq => _lowIrq ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.LowInterrupt Util.c3.EmulInterface.MemoryMapCPU2::lowIrq()' is null.");

        private readonly C2C_Info_CPU2 _c2cInfo;

        public C2C_Info_CPU2 c2cInfo => _c2cInfo ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.C2C_Info_CPU2 Util.c3.EmulInterface.MemoryMapCPU2::c2cInfo()' is null.");

        private readonly RadioDataCPU2 _radioData;

        public RadioDataCPU2 radio_data => _radioData ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.RadioDataCPU2 Util.c3.EmulInterface.MemoryMapCPU2::radio_data()' is null.");

        /// <summary>
        /// 17 ushorts take 272 bits. The raw, min and max arrays sit back to back at bits 10752,
        /// 11024 and 11296, and the last one ends at 11568. Changing the count of one array shifts
        /// all three layouts.
        /// </summary>
        private readonly ArrayWrapper<ushort> _rawAdc;

        public ArrayWrapper<ushort> rawADC => _rawAdc ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.MemoryMapCPU2::rawADC()' is null.");

        private readonly ArrayWrapper<ushort> _rawAdcMin;

        public ArrayWrapper<ushort> rawADC_min => _rawAdcMin ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.MemoryMapCPU2::rawADC_min()' is null.");

        private readonly ArrayWrapper<ushort> _rawAdcMax;

        public ArrayWrapper<ushort> rawADC_max => _rawAdcMax ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.MemoryMapCPU2::rawADC_max()' is null.");

        /// <summary>
        /// Each of the four millivolt arrays holds 14 ushorts (224 bits). They follow each other at
        /// 11568, 11792, 12016 and 12240, and the last ends at bit 12464.
        /// </summary>
        private readonly ArrayWrapper<ushort> _ioAdcMinMv;

        public ArrayWrapper<ushort> ioAdcMin_mV => _ioAdcMinMv ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.MemoryMapCPU2::ioAdcMin_mV()' is null.");

        private readonly ArrayWrapper<ushort> _ioAdcMaxMv;

        public ArrayWrapper<ushort> ioAdcMax_mV => _ioAdcMaxMv ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.MemoryMapCPU2::ioAdcMax_mV()' is null.");

        private readonly ArrayWrapper<ushort> _cpu1IoMinVoltMv;

        public ArrayWrapper<ushort> cpu1IOminVolt_mV => _cpu1IoMinVoltMv ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.MemoryMapCPU2::cpu1IOminVolt_mV()' is null.");

        private readonly ArrayWrapper<ushort> _cpu1IoMaxVoltMv;

        public ArrayWrapper<ushort> cpu1IOmaxVolt_mV => _cpu1IoMaxVoltMv ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.MemoryMapCPU2::cpu1IOmaxVolt_mV()' is null.");

        private readonly SimpleCAN_State_CPU2 _scState;

        public SimpleCAN_State_CPU2 sc_state => _scState ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.SimpleCAN_State_CPU2 Util.c3.EmulInterface.MemoryMapCPU2::sc_state()' is null.");

        /// <summary>
        /// Lets the base class learn this struct's byte size without a separate argument.
        /// </summary>
        protected override int SizeBytesLocal => SizeBytes;

        /// <summary>
        /// bitIdx is the bit position of this whole map inside underlying. Every child offset is
        /// added to it, so the same layout can be embedded inside a larger buffer. Each child only
        /// records its own position, and none reads another during construction, so the order of
        /// these assignments does not affect the result.
        /// </summary>
        public MemoryMapCPU2(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
            // Common block at relative bit 0. The next child starts at bit 64, so this block gets
            // at most 64 bits (8 bytes).
            _common = new MEMMAP_CPU_Common (underlying,      +bitIdx);
            _fatal = new FatalErrorInfoNew (underlying, 64  +bitIdx);
            _c2cToCpu1Payload = new C2C_CPU2DirectPayload (underlying, 480  +bitIdx);
            _transfer = new CPU2MemMapToBeTransferred (underlying, 832  +bitIdx);
            _idCodes = new IDCodes (underlying, 4288  +bitIdx);
            // ArrayWrapper takes (start bit, memory, element count). CompoundArrayWrapper below
            // takes (start bit, element size in bits, memory, count). Mixing up the argument
            // orders would place data at the wrong bits.
            _pad = new ArrayWrapper<byte>(4944  +bitIdx, underlying       , 1   );
            _irqTiming = new IrqTiming (underlying, 4960  +bitIdx);
            _c2cInfoDbg = new C2C_Debug (underlying, 5536  +bitIdx);
            _sioStatus = new SIOStatusCPU2 (underlying, 5568  +bitIdx);
            _flCtl = new FollowControlCPU2 (underlying, 6016  +bitIdx);
            // Element size 128 bits times 8 entries gives 1024 bits, from 6880 to 7904.
            _analogureErrorLog = new CompoundArrayWrapper<AnlgErrorCPU2>(6880  +bitIdx, 128, underlying       , 8   );
            _sioMatch = new SioMatchCpu2 (underlying, 7904  +bitIdx);
            _sr = new SrStatus (underlying, 7968  +bitIdx);
            _srStable = new SrStable (underlying, 8032  +bitIdx);
            _lowIrq = new LowInterrupt (underlying, 8064  +bitIdx);
            _c2cInfo = new C2C_Info_CPU2 (underlying, 8192  +bitIdx);
            _radioData = new RadioDataCPU2 (underlying, 8992  +bitIdx);
            // Arrays of ushort take a count only; the 16-bit element width is implied by the type
            // parameter.
            _rawAdc = new ArrayWrapper<ushort>(10752  +bitIdx, underlying       , 17   );
            _rawAdcMin = new ArrayWrapper<ushort>(11024  +bitIdx, underlying       , 17   );
            _rawAdcMax = new ArrayWrapper<ushort>(11296  +bitIdx, underlying       , 17   );
            _ioAdcMinMv = new ArrayWrapper<ushort>(11568  +bitIdx, underlying       , 14   );
            _ioAdcMaxMv = new ArrayWrapper<ushort>(11792  +bitIdx, underlying       , 14   );
            _cpu1IoMinVoltMv = new ArrayWrapper<ushort>(12016  +bitIdx, underlying       , 14   );
            _cpu1IoMaxVoltMv = new ArrayWrapper<ushort>(12240  +bitIdx, underlying       , 14   );
            // Last child. From bit 12480 to SizeBits it has 384 bits available.
            _scState = new SimpleCAN_State_CPU2 (underlying, 12480  +bitIdx);
        }

        /// <summary>
        /// Allocates a fresh zero-filled array of SizeBytes and maps at bit 0. Every field
        /// therefore starts as zero, and the instance owns storage no one else sees unless it is
        /// handed out through the child wrappers.
        /// </summary>
        public MemoryMapCPU2() : this(new byte[SizeBytes], 0) { }
    }
}
