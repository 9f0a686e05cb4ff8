/*
 * Lays out a 4-byte record as two UInt16 properties at byte offsets 0 and 2 from BytePtr. Values
 * are read from and written to Underlying on every access.
 */
using System;
using Util;

namespace Util.c3.EmulInterface {
    public class CPU2ErrorInfo : StructWrapper {
        public const int SizeBits = 32;
        public const int SizeBytes = 4;

        protected override int SizeBytesLocal => 4;

        public UInt16 gen_bl_ch_bad_chaskey {
            get { return Underlying.Get<UInt16>(BytePtr); }
            set { Underlying.Set<UInt16>(BytePtr, value); }
        }

        /// <summary>
        /// Covers bytes 2 and 3, so the two fields together fill the 4 bytes given by SizeBytes.
        /// </summary>
        public UInt16 pad {
            get { return Underlying.Get<UInt16>(BytePtr+2); }
            set { Underlying.Set<UInt16>(BytePtr+2, value); }
        }

        public CPU2ErrorInfo(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) { }
        public CPU2ErrorInfo() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }
    }
}
