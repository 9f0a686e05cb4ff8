using System;

namespace Util.c3.EmulInterface {
    /// <summary>
    /// Twelve-byte analogue error record: four single bytes followed by two 32-bit info words (the
    /// layout of the other generated copy, ELROLIA.Common.Garvevex.Generated._main.AnlgErrorCPU1).
    /// </summary>
    public class AnlgErrorCPU1 : StructWrapper {
        public const int SizeBits = 96;
        public const int SizeBytes = 12;
        protected override int SizeBytesLocal => SizeBytes;
        public byte pin {
            get => Underlying.Span[BytePtr + 0];
            set => Underlying.Span[BytePtr + 0] = value;
        }
        public byte src {
            get => Underlying.Span[BytePtr + 1];
            set => Underlying.Span[BytePtr + 1] = value;
        }
        public byte extra1 {
            get => Underlying.Span[BytePtr + 2];
            set => Underlying.Span[BytePtr + 2] = value;
        }
        public byte extra2 {
            get => Underlying.Span[BytePtr + 3];
            set => Underlying.Span[BytePtr + 3] = value;
        }
        public uint info1 {
            get => Underlying.Get<uint>(BytePtr + 4);
            set => Underlying.Set<uint>(BytePtr + 4, value);
        }
        public uint info2 {
            get => Underlying.Get<uint>(BytePtr + 8);
            set => Underlying.Set<uint>(BytePtr + 8, value);
        }
        public AnlgErrorCPU1(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
        }
        public AnlgErrorCPU1() : this(new byte[SizeBytes], 0) {
        }
    }
}
