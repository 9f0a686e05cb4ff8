/*
 * Lays out an 8-byte record as four consecutive UInt16 properties at byte offsets 0, 2, 4 and 6
 * from BytePtr. Each getter and setter reads or writes those two bytes in Underlying. The two
 * constructors either wrap a caller's buffer at a given bit index or allocate a zeroed 8-byte
 * buffer of their own.
 */
using System;
using Util;

namespace Util.c3.EmulInterface {
    public class CPU1ErrorInfo : StructWrapper {
        public const int SizeBits = 64;
        public const int SizeBytes = 8;

        protected override int SizeBytesLocal => 8;

        public UInt16 gblch_mem_xor_mismatch {
            get { return Underlying.Get<UInt16>(BytePtr); }
            set { Underlying.Set<UInt16>(BytePtr, value); }
        }

        public UInt16 global_mem_xor_mismatch {
            get { return Underlying.Get<UInt16>(BytePtr+2); }
            set { Underlying.Set<UInt16>(BytePtr+2, value); }
        }

        public UInt16 simplecan_mem_xor_mismatch {
            get { return Underlying.Get<UInt16>(BytePtr+4); }
            set { Underlying.Set<UInt16>(BytePtr+4, value); }
        }

        /// <summary>
        /// Offsets 6 and 7 complete the 8 bytes declared by SizeBytes; its setter writes the buffer
        /// like every other field.
        /// </summary>
        public UInt16 pad {
            get { return Underlying.Get<UInt16>(BytePtr+6); }
            set { Underlying.Set<UInt16>(BytePtr+6, value); }
        }

        public CPU1ErrorInfo(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) { }
        public CPU1ErrorInfo() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }
    }
}
