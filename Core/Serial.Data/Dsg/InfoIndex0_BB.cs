/*
 * Holds the four InfoIndex0 fields as arrays in a 128-byte region. Each gets the same memory and
 * starts 256 bits after the previous one.
 */
using System;
using Util;

namespace Serial.Data.Dsg
{
    public class InfoIndex0_BB : StructWrapper
    {
        public new const int SizeBits = 1024;
        public new const int SizeBytes = 128;

        public ArrayWrapper<uint> frameNr { get; }

        public ArrayWrapper<uint> mappingVersion { get; }

        public ArrayWrapper<uint> frameNrAccuracy { get; }

        public ArrayWrapper<uint> instantFailedIODetected { get; }

        protected override int SizeBytesLocal => SizeBytes;

        public InfoIndex0_BB(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            frameNr = new ArrayWrapper<uint>(bitIdx + 0 * 8, underlying, 8);
            mappingVersion = new ArrayWrapper<uint>(bitIdx + 256, underlying, 8);
            frameNrAccuracy = new ArrayWrapper<uint>(bitIdx + 512, underlying, 8);
            // A 256-bit spacing fits 32 entries of 8 bits each, so the last array ends at 1024.
            // That is SizeBits and 32 times the 32 bits of InfoIndex0.
            instantFailedIODetected = new ArrayWrapper<uint>(bitIdx + 768, underlying, 8);
        }

        public InfoIndex0_BB() : this(new byte[SizeBytes], 0)
        {
        }
    }
}
