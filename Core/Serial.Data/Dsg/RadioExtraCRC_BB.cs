/*
 * Widened counterpart of RadioExtraCRC, 32 times its size (3584 versus 112 bytes). Every field
 * becomes an array of uints with one element per bit of the plain field's width: a byte becomes 8
 * uints and a uint becomes 32. Plain arrays gain that width as their last dimension. All members
 * are wrappers created in the constructor over the shared buffer at bitIdx plus a bit offset, and
 * serialNrs uses IdCollection_BB.
 */
using Util;
using System;
using System.Diagnostics.CodeAnalysis;
namespace Serial.Data.Dsg
{
    /// <remarks>
    /// 0 (0x0000): frqChannel[8]
    /// 256 (0x0100): nodeId[8]
    /// 512 (0x0200): _pad1[8]
    /// 768 (0x0300): frameNr[8]
    /// 1024 (0x0400): invMemory[16][16]
    /// 9216 (0x2400): invRptDelay[8][8]
    /// 11264 (0x2c00): cfgID[32]
    /// 12288 (0x3000): serialNrs
    /// </remarks>
    public class RadioExtraCRC_BB : StructWrapper
    {
        public const int SizeBits = 28672;
        public const int SizeBytes = 3584;
        protected override int SizeBytesLocal => SizeBytes;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _frqChannel;
        [NotNull] public ArrayWrapper<uint> frqChannel => _frqChannel ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.RadioExtraCRC_BB::frqChannel()' is null.");
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _nodeId;
        [NotNull] public ArrayWrapper<uint> nodeId => _nodeId ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.RadioExtraCRC_BB::nodeId()' is null.");
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> __pad1;
        [NotNull] public ArrayWrapper<uint> _pad1 => __pad1 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.RadioExtraCRC_BB::_pad1()' is null.");
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _frameNr;
        [NotNull] public ArrayWrapper<uint> frameNr => _frameNr ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.RadioExtraCRC_BB::frameNr()' is null.");
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _invMemory;
        [NotNull] public ArrayWrapper<uint> invMemory => _invMemory ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.RadioExtraCRC_BB::invMemory()' is null.");
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _invRptDelay;
        [NotNull] public ArrayWrapper<uint> invRptDelay => _invRptDelay ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.RadioExtraCRC_BB::invRptDelay()' is null.");
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _cfgID;
        [NotNull] public ArrayWrapper<uint> cfgID => _cfgID ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Dsg.RadioExtraCRC_BB::cfgID()' is null.");
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly IdCollection_BB _serialNrs;
        [NotNull] public IdCollection_BB serialNrs => _serialNrs ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.IdCollection_BB Serial.Data.Dsg.RadioExtraCRC_BB::serialNrs()' is null.");
        public RadioExtraCRC_BB( Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // Bit offsets here are the plain layout's byte offsets times 256 (8 bits per byte,
            // each bit widened to a 32-bit uint). frqChannel's 8 uints take 32 bytes, so nodeId,
            // at plain byte 1, lands on bit 256.
            this._frqChannel = new ArrayWrapper<uint>(bitIdx + 0, underlying, new int[]{8});
            this._nodeId = new ArrayWrapper<uint>(bitIdx + 256, underlying, new int[]{8});
            this.__pad1 = new ArrayWrapper<uint>(bitIdx + 512, underlying, new int[]{8});
            this._frameNr = new ArrayWrapper<uint>(bitIdx + 768, underlying, new int[]{8});
            // Plain invMemory at byte 4 gives bit 1024. 16 ushorts × 16 uints each = 256 uints =
            // 8192 bits, so the next field starts at 9216.
            this._invMemory = new ArrayWrapper<uint>(bitIdx + 1024, underlying, new int[]{16, 16});
            // 8 delay bytes × 8 uints = 64 uints, or 2048 bits. The array ends at 11264, where
            // cfgID begins; that is plain byte 44 × 256.
            this._invRptDelay = new ArrayWrapper<uint>(bitIdx + 9216, underlying, new int[]{8, 8});
            // One plain uint becomes 32 uints, or 1024 bits, which reaches 12288 (plain byte 48 ×
            // 256).
            this._cfgID = new ArrayWrapper<uint>(bitIdx + 11264, underlying, new int[]{32});
            // The remaining 16384 bits (2048 bytes) up to SizeBits 28672 hold the widened
            // collection. That is 32 times the 64 bytes RadioExtraCRC leaves for its plain
            // IdCollection.
            this._serialNrs = new IdCollection_BB(underlying, 12288 + bitIdx);
        }
        public RadioExtraCRC_BB () : this(new System.Memory<byte>(new byte[SizeBytes]), 0)
        {
        }
    }
}
