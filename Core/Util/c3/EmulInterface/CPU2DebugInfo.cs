/*
 * Exposes a 4-byte region as a single UInt32 property read and written at BytePtr. It can wrap a
 * caller's buffer at a bit index, or the parameterless constructor can supply a zeroed buffer of
 * its own.
 */
using System;
using Util;

namespace Util.c3.EmulInterface {
    public class CPU2DebugInfo : StructWrapper {
        public const int SizeBits = 32;
        public const int SizeBytes = 4;

        protected override int SizeBytesLocal => 4;

        public UInt32 dummy {
            get { return Underlying.Get<UInt32>(BytePtr); }
            set { Underlying.Set<UInt32>(BytePtr, value); }
        }

        public CPU2DebugInfo(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) { }
        public CPU2DebugInfo() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }
    }
}
