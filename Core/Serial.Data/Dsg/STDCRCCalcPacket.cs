/*
 * Places a RadioExtraCRC block and a StdRadioPacket back to back in one 160-byte region. Both
 * children share the caller's memory, offset by this packet's bitIdx, so together they form one
 * contiguous span.
 */
using Util;
using System;
using System.Diagnostics.CodeAnalysis;
namespace Serial.Data.Dsg
{
    /// <remarks>
    /// 0 (0x00): extra
    /// 112 (0x70): radio
    /// </remarks>
    public class STDCRCCalcPacket : StructWrapper
    {
        public const int SizeBits = 1280;
        public const int SizeBytes = 160;
        protected override int SizeBytesLocal => SizeBytes;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly RadioExtraCRC _extra;
        [NotNull] public RadioExtraCRC extra => _extra ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.RadioExtraCRC Serial.Data.Dsg.STDCRCCalcPacket::extra()' is null.");
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly StdRadioPacket _radio;
        [NotNull] public StdRadioPacket radio => _radio ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.StdRadioPacket Serial.Data.Dsg.STDCRCCalcPacket::radio()' is null.");
        public STDCRCCalcPacket( Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            this._extra = new RadioExtraCRC(underlying, 0 + bitIdx);
            // Bit 896 equals RadioExtraCRC.SizeBits (112 bytes), so radio starts right where extra
            // ends, and SizeBytes 160 leaves 48 bytes for it. If RadioExtraCRC changes size, this
            // offset and SizeBits must change with it, or the two parts overlap or leave a gap.
            this._radio = new StdRadioPacket(underlying, 896 + bitIdx);
        }
        public STDCRCCalcPacket () : this(new System.Memory<byte>(new byte[SizeBytes]), 0)
        {
        }
    }
}
