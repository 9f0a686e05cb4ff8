/*
 * Lays out a 68-byte record. Thirteen UInt32 properties sit back to back at byte offsets 0 through
 * 48, each 4 bytes after the last. An array of four UInt32 values follows them. Each scalar reads
 * or writes 4 bytes of Underlying at BytePtr plus its offset. The only work the constructor does
 * beyond the base call is to create the array wrapper. The parameterless form allocates a zeroed
 * 68-byte buffer for a standalone record.
 */
using System;
using Util;

namespace Util.c3.EmulInterface {
    public class Crash : StructWrapper {
        public const int SizeBits = 544;
        public const int SizeBytes = 68;

        protected override int SizeBytesLocal => SizeBytes;

        /// <summary>
        /// First of the thirteen 4-byte scalars; the next field's offset is always this one plus 4.
        /// </summary>
        public UInt32 scbShcsr {
            get { return Underlying.Get<UInt32>(BytePtr); }
            set { Underlying.Set<UInt32>(BytePtr, value); }
        }

        public UInt32 scbCfsr {
            get { return Underlying.Get<UInt32>(BytePtr+4); }
            set { Underlying.Set<UInt32>(BytePtr+4, value); }
        }

        public UInt32 scbMmfar {
            get { return Underlying.Get<UInt32>(BytePtr+8); }
            set { Underlying.Set<UInt32>(BytePtr+8, value); }
        }

        public UInt32 scbBfar {
            get { return Underlying.Get<UInt32>(BytePtr+12); }
            set { Underlying.Set<UInt32>(BytePtr+12, value); }
        }

        public UInt32 r0 {
            get { return Underlying.Get<UInt32>(BytePtr+16); }
            set { Underlying.Set<UInt32>(BytePtr+16, value); }
        }

        public UInt32 r1 {
            get { return Underlying.Get<UInt32>(BytePtr+20); }
            set { Underlying.Set<UInt32>(BytePtr+20, value); }
        }

        public UInt32 r2 {
            get { return Underlying.Get<UInt32>(BytePtr+24); }
            set { Underlying.Set<UInt32>(BytePtr+24, value); }
        }

        public UInt32 r3 {
            get { return Underlying.Get<UInt32>(BytePtr+28); }
            set { Underlying.Set<UInt32>(BytePtr+28, value); }
        }

        public UInt32 r12 {
            get { return Underlying.Get<UInt32>(BytePtr+32); }
            set { Underlying.Set<UInt32>(BytePtr+32, value); }
        }

        public UInt32 lr {
            get { return Underlying.Get<UInt32>(BytePtr+36); }
            set { Underlying.Set<UInt32>(BytePtr+36, value); }
        }

        public UInt32 pc {
            get { return Underlying.Get<UInt32>(BytePtr+40); }
            set { Underlying.Set<UInt32>(BytePtr+40, value); }
        }

        public UInt32 psr {
            get { return Underlying.Get<UInt32>(BytePtr+44); }
            set { Underlying.Set<UInt32>(BytePtr+44, value); }
        }

        /// <summary>
        /// The last scalar sits at offsets 48 to 51, so the array begins at byte 52.
        /// </summary>
        public UInt32 wwdCnt {
            get { return Underlying.Get<UInt32>(BytePtr+48); }
            set { Underlying.Set<UInt32>(BytePtr+48, value); }
        }

        public ArrayWrapper<UInt32> test {
            get { return field ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Util.c3.EmulInterface.Crash::test()' is null."); }
        }

        public Crash(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
            // Bit 416 is byte 52, and 4 elements × 4 bytes = 16 bytes, ending at 68. That equals
            // SizeBytes.
            test = new ArrayWrapper<UInt32>(bitIdx + 416, underlying, new int[] { 4 });
        }
        public Crash() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }
    }
}
