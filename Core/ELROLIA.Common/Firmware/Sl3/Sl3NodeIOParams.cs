/*
 * Optional per-IO tuning values: relative and absolute millivolt input thresholds at several
 * levels, the Short2vplus thresholds, test pulse length and phase. Every field is nullable, so
 * each can be left unset.
 */
namespace ELROLIA.Common.Firmware.Sl3
{
    public class Sl3NodeIOParams
    {
        public double? InpThresholdRel { get; set; }

        public double? InpThresholdRelLo { get; set; }

        public double? InpThresholdRelMid { get; set; }

        public double? InpThresholdRelHi { get; set; }

        public double? InpThresholdAbsMvLo { get; set; }

        public double? InpThresholdAbsMvMid { get; set; }

        public double? InpThresholdAbsMvHi { get; set; }

        public double? InpThresholdRelShort2vplus { get; set; }

        public double? InpThresholdAbsMvShort2vplus { get; set; }

        public int? TestPulseLength { get; set; }

        public int? Phase { get; set; }
    }
}
