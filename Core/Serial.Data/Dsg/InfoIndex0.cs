/*
 * Reads and writes four single-byte fields at byte offsets 0 to 3 from BytePtr, straight through
 * Underlying.Span with no conversion. Every value therefore ranges from 0 to 255.
 */
using System;
using Util;

namespace Serial.Data.Dsg
{
    public class InfoIndex0 : StructWrapper
    {
        public new const int SizeBits = 32;
        public new const int SizeBytes = 4;

        public byte frameNr
        {
            get => Underlying.Span[BytePtr + 0];
            set => Underlying.Span[BytePtr + 0] = value;
        }

        public byte mappingVersion
        {
            get => Underlying.Span[BytePtr + 1];
            set => Underlying.Span[BytePtr + 1] = value;
        }

        public byte frameNrAccuracy
        {
            get => Underlying.Span[BytePtr + 2];
            set => Underlying.Span[BytePtr + 2] = value;
        }

        public byte instantFailedIODetected
        {
            get => Underlying.Span[BytePtr + 3];
            set => Underlying.Span[BytePtr + 3] = value;
        }

        /// <summary>
        /// The literal 4 duplicates SizeBytes, so keep the two equal.
        /// </summary>
        protected override int SizeBytesLocal => 4;

        public InfoIndex0(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }

        /// <summary>
        /// Wraps a fresh zero-filled 4-byte array at bit 0.
        /// </summary>
        public InfoIndex0() : this(new byte[SizeBytes], 0)
        {
        }
    }
}
