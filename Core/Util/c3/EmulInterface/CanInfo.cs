/*
 * Exposes a 1-byte region as a single Byte property that indexes Underlying's span at BytePtr. The
 * parameterless constructor supplies its own zeroed 1-byte buffer.
 */
using System;
using Util;

namespace Util.c3.EmulInterface {
    public class CanInfo : StructWrapper {
        public const int SizeBits = 8;
        public const int SizeBytes = 1;

        protected override int SizeBytesLocal => 1;

        public Byte dummy {
            get { return Underlying.Span[BytePtr]; }
            set { Underlying.Span[BytePtr] = value; }
        }

        public CanInfo(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) { }
        public CanInfo() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }
    }
}
