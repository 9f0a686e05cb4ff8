/*
 * Presents a 28-byte input region as one array of 14 UInt16 values. The constructor builds it at
 * bitIdx over the same buffer passed to the base class.
 */
using System;
using Util;

namespace Util.c3.EmulInterface {
    public class EmulMemoryMapInputsCPU2 : StructWrapper {
        public const int SizeBits = 224;
        public const int SizeBytes = 28;

        protected override int SizeBytesLocal => SizeBytes;

        public ArrayWrapper<UInt16> adc_pin {
            get { return field ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.EmulMemoryMapInputsCPU2::adc_pin()' is null."); }
        }

        public EmulMemoryMapInputsCPU2(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
            // 14 elements × 2 bytes = 28 bytes, so the array is the entire struct.
            adc_pin = new ArrayWrapper<UInt16>(bitIdx, underlying, new int[] { 14 });
        }
        public EmulMemoryMapInputsCPU2() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }
    }
}
