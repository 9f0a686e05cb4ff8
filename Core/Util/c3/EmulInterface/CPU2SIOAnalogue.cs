/*
 * Lays out a 4-byte record as two UInt16 properties, min_mv at offset 0 and max_mv at offset 2,
 * read and written in Underlying on each access.
 */
using System;
using Util;

namespace Util.c3.EmulInterface {
    public class CPU2SIOAnalogue : StructWrapper {
        public const int SizeBits = 32;
        public const int SizeBytes = 4;

        protected override int SizeBytesLocal => 4;

        public UInt16 min_mv {
            get { return Underlying.Get<UInt16>(BytePtr); }
            set { Underlying.Set<UInt16>(BytePtr, value); }
        }

        /// <summary>
        /// Starts 2 bytes after min_mv and ends at byte 4, the struct's full size.
        /// </summary>
        public UInt16 max_mv {
            get { return Underlying.Get<UInt16>(BytePtr+2); }
            set { Underlying.Set<UInt16>(BytePtr+2, value); }
        }

        public CPU2SIOAnalogue(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) { }
        public CPU2SIOAnalogue() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }
    }
}
