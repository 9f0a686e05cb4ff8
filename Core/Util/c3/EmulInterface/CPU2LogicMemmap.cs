/*
 * Presents a 128-byte region as one array of 32 UInt32 values. The constructor builds the array
 * wrapper from the same buffer and bit index it passes to the base class.
 */
using System;
using Util;

namespace Util.c3.EmulInterface {
    public class CPU2LogicMemmap : StructWrapper {
        public const int SizeBits = 1024;
        public const int SizeBytes = 128;

        protected override int SizeBytesLocal => SizeBytes;

        public ArrayWrapper<UInt32> variables {
            get { return field ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Util.c3.EmulInterface.CPU2LogicMemmap::variables()' is null."); }
        }

        public CPU2LogicMemmap(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
            // 32 elements × 4 bytes = 128 bytes, so the array starts at bitIdx itself and spans
            // the whole struct.
            variables = new ArrayWrapper<UInt32>(bitIdx, underlying, new int[] { 32 });
        }
        public CPU2LogicMemmap() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }
    }
}
