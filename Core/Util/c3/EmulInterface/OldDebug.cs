// ReSharper disable All

#nullable enable

namespace Util.c3.EmulInterface {

    /// <summary>
    /// Typed view over a 1048-byte block. Plain numeric and enum fields are read at byte offsets
    /// from BytePtr. Nested structures and arrays are wrapper objects created once in the
    /// constructor at bit offsets, and all of them share the same Memory&lt;byte&gt;, so writes
    /// through any view change the same underlying bytes.
    /// </summary>
    public class OldDebug : StructWrapper {

        /// <summary>
        /// Equals SizeBytes * 8 (1048 * 8 = 8384). The last child, _ioLogData at bit 8352, leaves
        /// 32 bits up to this total.
        /// </summary>
        public const int SizeBits = 8384;

        /// <summary>
        /// Also the size of the zeroed array allocated by the parameterless constructor.
        /// </summary>
        public const int SizeBytes = 1048;

        private readonly SIOStatusCPU1 _sioStatus;

        /// <summary>
        /// Each wrapper property returns its backing field or throws if it is null. The constructor
        /// fills every backing field with new, so the throw cannot trigger on a constructed
        /// instance.
        /// </summary>
        public SIOStatusCPU1 sioStatus => _sioStatus ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.SIOStatusCPU1 Util.c3.EmulInterface.OldDebug::sioStatus()' is null.");

        private readonly CPUVersions _cpuVersions;

        public CPUVersions cpuVersions => _cpuVersions ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.CPUVersions Util.c3.EmulInterface.OldDebug::cpuVersions()' is null.");

        /// <summary>
        /// The getter casts the stored ushort straight to the enum. A C# enum cast does not check
        /// membership, so a value with no named member comes back unchanged rather than failing.
        /// Byte 368 is bit 2944, which lies between _cpuVersions (bit 2752) and _btns (bit 2976).
        /// </summary>
        public USB_CURRENT_STATUS usbCurrentStatus { 
            /// <summary>
            /// Acessor method for the <see cref="USB_CURRENT_STATUS"/> field<br/>
            /// <inheritdoc cref="usbCurrentStatus"/><br/>
            /// at index 368 (bit index -1)<br/>
            /// in the underlying memory of size 1048
            /// </summary>
            get => (USB_CURRENT_STATUS)Underlying.Get<ushort>(BytePtr+368);
            /// <summary>
            /// Mutator method for the <see langword="System.UInt16"/> field<br/>
            /// <inheritdoc cref="usbCurrentStatus"/><br/>
            /// at index 368 (bit index -1)<br/>
            /// in the underlying memory of size 1048
            /// </summary>
            set => Underlying.Set<ushort>(BytePtr+368, (ushort)value);
        }

        private readonly StateOfButtons _btns;

        public StateOfButtons btns => _btns ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.StateOfButtons Util.c3.EmulInterface.OldDebug::btns()' is null.");

        private readonly LedAndUINormalOP _ledAndUINormalOP;

        public LedAndUINormalOP ledAndUINormalOP => _ledAndUINormalOP ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.LedAndUINormalOP Util.c3.EmulInterface.OldDebug::ledAndUINormalOP()' is null.");

        private readonly MainPowerStateMachine _mainPwrSM;

        public MainPowerStateMachine mainPwrSM => _mainPwrSM ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.MainPowerStateMachine Util.c3.EmulInterface.OldDebug::mainPwrSM()' is null.");

        private readonly RadioMainStateOld _radioMainState;

        public RadioMainStateOld radioMainState => _radioMainState ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.RadioMainStateOld Util.c3.EmulInterface.OldDebug::radioMainState()' is null.");

        private readonly RadioDMA _radioDMA;

        public RadioDMA radioDMA => _radioDMA ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.RadioDMA Util.c3.EmulInterface.OldDebug::radioDMA()' is null.");

        private readonly SafeRelayStatus _safeRelay;

        public SafeRelayStatus safeRelay => _safeRelay ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.SafeRelayStatus Util.c3.EmulInterface.OldDebug::safeRelay()' is null.");

        private readonly AuxSignals _auxSignals;

        public AuxSignals auxSignals => _auxSignals ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.AuxSignals Util.c3.EmulInterface.OldDebug::auxSignals()' is null.");

        private readonly CanInfo _canInfo;

        public CanInfo canInfo => _canInfo ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.CanInfo Util.c3.EmulInterface.OldDebug::canInfo()' is null.");

        private readonly FileHeaderVersion _fileHV;

        public FileHeaderVersion fileHV => _fileHV ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.FileHeaderVersion Util.c3.EmulInterface.OldDebug::fileHV()' is null.");

        private readonly FileHeader _fileSwHeader;

        public FileHeader fileSwHeader => _fileSwHeader ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.FileHeader Util.c3.EmulInterface.OldDebug::fileSwHeader()' is null.");

        private readonly MemoryCard _card;

        public MemoryCard card => _card ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.MemoryCard Util.c3.EmulInterface.OldDebug::card()' is null.");

        private readonly LogFifo _logFifo;

        public LogFifo logFifo => _logFifo ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.LogFifo Util.c3.EmulInterface.OldDebug::logFifo()' is null.");

        private readonly LogBkp _logBkp;

        public LogBkp logBkp => _logBkp ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.LogBkp Util.c3.EmulInterface.OldDebug::logBkp()' is null.");

        /// <summary>
        /// 32 entries of 96 bits each: 3872 + 32 * 96 = 6944, the start of _cpu2SioMatch.
        /// </summary>
        private readonly CompoundArrayWrapper<AnlgErrorCPU1> _analogureErrorLog;

        public CompoundArrayWrapper<AnlgErrorCPU1> analogureErrorLog => _analogureErrorLog ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.CompoundArrayWrapper`1<Util.c3.EmulInterface.AnlgErrorCPU1> Util.c3.EmulInterface.OldDebug::analogureErrorLog()' is null.");

        /// <summary>
        /// Occupies bits 6944 to 7008, 64 bits.
        /// </summary>
        private readonly SioMatchCpu2 _cpu2SioMatch;

        public SioMatchCpu2 cpu2SioMatch => _cpu2SioMatch ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.SioMatchCpu2 Util.c3.EmulInterface.OldDebug::cpu2SioMatch()' is null.");

        /// <summary>
        /// Eight entries with a 96-bit stride (7008 + 8 * 96 = 7776, where _flCtl begins). The
        /// element size given here, not the element type, decides where each entry is read.
        /// </summary>
        private readonly CompoundArrayWrapper<AnlgErrorCPU1> _cpu2AnalogureErrorLog;

        public CompoundArrayWrapper<AnlgErrorCPU1> cpu2AnalogureErrorLog => _cpu2AnalogureErrorLog ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.CompoundArrayWrapper`1<Util.c3.EmulInterface.AnlgErrorCPU1> Util.c3.EmulInterface.OldDebug::cpu2AnalogureErrorLog()' is null.");

        private readonly FollowControl _flCtl;

        public FollowControl flCtl => _flCtl ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.FollowControl Util.c3.EmulInterface.OldDebug::flCtl()' is null.");

        private readonly MemTest _memTest;

        public MemTest memTest => _memTest ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.MemTest Util.c3.EmulInterface.OldDebug::memTest()' is null.");

        /// <summary>
        /// Byte 976 is bit 7808. _memTest starts at bit 7784, leaving it at most 24 bits before
        /// this field.
        /// </summary>
        public uint rndValue { 
            /// <summary>
            /// Acessor method for the <see langword="uint"/> field<br/>
            /// <inheritdoc cref="rndValue"/><br/>
            /// at index 976 (bit index -1)<br/>
            /// in the underlying memory of size 1048
            /// </summary>
            get => Underlying.Get<uint>(BytePtr+976);
            /// <summary>
            /// Mutator method for the <see langword="uint"/> field<br/>
            /// <inheritdoc cref="rndValue"/><br/>
            /// at index 976 (bit index -1)<br/>
            /// in the underlying memory of size 1048
            /// </summary>
            set => Underlying.Set<uint>(BytePtr+976, value);
        }

        /// <summary>
        /// Bytes 980 to 983, immediately after rndValue.
        /// </summary>
        public uint missedNrmPackets { 
            /// <summary>
            /// Acessor method for the <see langword="uint"/> field<br/>
            /// <inheritdoc cref="missedNrmPackets"/><br/>
            /// at index 980 (bit index -1)<br/>
            /// in the underlying memory of size 1048
            /// </summary>
            get => Underlying.Get<uint>(BytePtr+980);
            /// <summary>
            /// Mutator method for the <see langword="uint"/> field<br/>
            /// <inheritdoc cref="missedNrmPackets"/><br/>
            /// at index 980 (bit index -1)<br/>
            /// in the underlying memory of size 1048
            /// </summary>
            set => Underlying.Set<uint>(BytePtr+980, value);
        }

        /// <summary>
        /// Signed 16-bit value, so negative readings are kept. It spans bytes 984 and 985, ending
        /// at bit 7888, where the min-voltage array starts.
        /// </summary>
        public short temperature { 
            /// <summary>
            /// Acessor method for the <see langword="short"/> field<br/>
            /// <inheritdoc cref="temperature"/><br/>
            /// at index 984 (bit index -1)<br/>
            /// in the underlying memory of size 1048
            /// </summary>
            get => Underlying.Get<short>(BytePtr+984);
            /// <summary>
            /// Mutator method for the <see langword="short"/> field<br/>
            /// <inheritdoc cref="temperature"/><br/>
            /// at index 984 (bit index -1)<br/>
            /// in the underlying memory of size 1048
            /// </summary>
            set => Underlying.Set<short>(BytePtr+984, value);
        }

        /// <summary>
        /// 14 ushorts (224 bits) from bit 7888. The max array follows at 8112 and ends at 8336.
        /// </summary>
        private readonly ArrayWrapper<ushort> _cpu2SIOMinVoltages;

        public ArrayWrapper<ushort> cpu2SIOMinVoltages => _cpu2SIOMinVoltages ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.OldDebug::cpu2SIOMinVoltages()' is null.");

        private readonly ArrayWrapper<ushort> _cpu2SIOMaxVoltages;

        public ArrayWrapper<ushort> cpu2SIOMaxVoltages => _cpu2SIOMaxVoltages ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.OldDebug::cpu2SIOMaxVoltages()' is null.");

        /// <summary>
        /// Byte 1042 is bit 8336, directly after the max-voltage array (8112 + 224). It ends at bit
        /// 8352, where _ioLogData starts.
        /// </summary>
        public ushort temperatureAdcValue { 
            /// <summary>
            /// Acessor method for the <see langword="ushort"/> field<br/>
            /// <inheritdoc cref="temperatureAdcValue"/><br/>
            /// at index 1042 (bit index -1)<br/>
            /// in the underlying memory of size 1048
            /// </summary>
            get => Underlying.Get<ushort>(BytePtr+1042);
            /// <summary>
            /// Mutator method for the <see langword="ushort"/> field<br/>
            /// <inheritdoc cref="temperatureAdcValue"/><br/>
            /// at index 1042 (bit index -1)<br/>
            /// in the underlying memory of size 1048
            /// </summary>
            set => Underlying.Set<ushort>(BytePtr+1042, value);
        }

        /// <summary>
        /// Final child, covering the 32 bits from 8352 to 8384.
        /// </summary>
        private readonly IOandLogicData _ioLogData;

        public IOandLogicData ioLogData => _ioLogData ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.IOandLogicData Util.c3.EmulInterface.OldDebug::ioLogData()' is null.");

        /// <summary>
        /// Hands SizeBytes to the base class.
        /// </summary>
        protected override int SizeBytesLocal => SizeBytes;

        /// <summary>
        /// bitIdx positions this whole block inside underlying, and every child offset is relative
        /// to it. The constructor only records positions and reads no data, so a zeroed or
        /// unrelated buffer constructs without error.
        /// </summary>
        public OldDebug(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
            // First child, at relative bit 0. It may use up to 2752 bits (344 bytes), where
            // _cpuVersions begins.
            _sioStatus = new SIOStatusCPU1 (underlying,                  +bitIdx);
            _cpuVersions = new CPUVersions (underlying, 2752  +bitIdx);
            _btns = new StateOfButtons (underlying, 2976  +bitIdx);
            _ledAndUINormalOP = new LedAndUINormalOP (underlying, 3168  +bitIdx);
            _mainPwrSM = new MainPowerStateMachine (underlying, 3456  +bitIdx);
            _radioMainState = new RadioMainStateOld (underlying, 3648  +bitIdx);
            _radioDMA = new RadioDMA (underlying, 3712  +bitIdx);
            // Starts at 3720, 8 bits after _radioDMA. It has 24 bits before _auxSignals at 3744.
            _safeRelay = new SafeRelayStatus (underlying, 3720  +bitIdx);
            _auxSignals = new AuxSignals (underlying, 3744  +bitIdx);
            _canInfo = new CanInfo (underlying, 3808  +bitIdx);
            // From here the children sit 8 bits apart up to _logFifo at 3840, so each of them may
            // occupy at most one byte.
            _fileHV = new FileHeaderVersion (underlying, 3816  +bitIdx);
            _fileSwHeader = new FileHeader (underlying, 3824  +bitIdx);
            _card = new MemoryCard (underlying, 3832  +bitIdx);
            _logFifo = new LogFifo (underlying, 3840  +bitIdx);
            _logBkp = new LogBkp (underlying, 3848  +bitIdx);
            // Arguments are start bit, element size in bits, memory and count.
            _analogureErrorLog = new CompoundArrayWrapper<AnlgErrorCPU1>(3872  +bitIdx, 96, underlying       , 32   );
            _cpu2SioMatch = new SioMatchCpu2 (underlying, 6944  +bitIdx);
            _cpu2AnalogureErrorLog = new CompoundArrayWrapper<AnlgErrorCPU1>(7008  +bitIdx, 96, underlying       , 8   );
            _flCtl = new FollowControl (underlying, 7776  +bitIdx);
            _memTest = new MemTest (underlying, 7784  +bitIdx);
            // ArrayWrapper takes start bit, memory and element count, a different order from
            // CompoundArrayWrapper.
            _cpu2SIOMinVoltages = new ArrayWrapper<ushort>(7888  +bitIdx, underlying       , 14   );
            _cpu2SIOMaxVoltages = new ArrayWrapper<ushort>(8112  +bitIdx, underlying       , 14   );
            _ioLogData = new IOandLogicData (underlying, 8352  +bitIdx);
        }

        /// <summary>
        /// Creates a standalone zero-filled instance mapped at bit 0.
        /// </summary>
        public OldDebug() : this(new byte[SizeBytes], 0) { }
    }
}
