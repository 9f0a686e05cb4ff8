/*
 * Widened counterpart of STDCRCCalcPacket: a RadioExtraCRC_BB followed by a StdRadioPacket_BB,
 * 5120 bytes in all, 32 times the plain 160.
 */
using Util;
using System;
using System.Diagnostics.CodeAnalysis;
namespace Serial.Data.Dsg
{
    /// <remarks>
    /// 0 (0x0000): extra
    /// 28672 (0x7000): radio
    /// </remarks>
    public class STDCRCCalcPacket_BB : StructWrapper
    {
        public const int SizeBits = 40960;
        public const int SizeBytes = 5120;
        protected override int SizeBytesLocal => SizeBytes;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly RadioExtraCRC_BB _extra;
        [NotNull] public RadioExtraCRC_BB extra => _extra ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.RadioExtraCRC_BB Serial.Data.Dsg.STDCRCCalcPacket_BB::extra()' is null.");
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly StdRadioPacket_BB _radio;
        [NotNull] public StdRadioPacket_BB radio => _radio ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.StdRadioPacket_BB Serial.Data.Dsg.STDCRCCalcPacket_BB::radio()' is null.");
        public STDCRCCalcPacket_BB( Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            this._extra = new RadioExtraCRC_BB(underlying, 0 + bitIdx);
            // 28672 is RadioExtraCRC_BB.SizeBits (3584 bytes, or 112 × 32), which places radio
            // straight after extra. The remaining 12288 bits are 1536 bytes, 32 times the plain
            // packet's 48-byte radio part. This offset must stay equal to the extra block's size.
            this._radio = new StdRadioPacket_BB(underlying, 28672 + bitIdx);
        }
        /// <summary>
        /// Gives the packet a zeroed 5120-byte buffer of its own, mapped at bit 0.
        /// </summary>
        public STDCRCCalcPacket_BB () : this(new System.Memory<byte>(new byte[SizeBytes]), 0)
        {
        }
    }
}
