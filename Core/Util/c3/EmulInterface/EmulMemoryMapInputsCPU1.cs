/*
 * Lays out a 32-byte input record. An array of 14 UInt16 values is followed by two UInt16 fields
 * at offsets 28 and 30. The constructor creates the array wrapper at bitIdx itself, and the
 * scalars read and write Underlying at BytePtr plus a fixed offset.
 */
using System;
using Util;

namespace Util.c3.EmulInterface {
    public class EmulMemoryMapInputsCPU1 : StructWrapper {
        public const int SizeBits = 256;
        public const int SizeBytes = 32;

        protected override int SizeBytesLocal => SizeBytes;

        public ArrayWrapper<UInt16> adc_pin {
            get { return field ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.EmulMemoryMapInputsCPU1::adc_pin()' is null."); }
        }

        /// <summary>
        /// 14 array elements × 2 bytes = 28 bytes, so this field starts at offset 28.
        /// </summary>
        public UInt16 adc_temperature {
            get { return Underlying.Get<UInt16>(BytePtr+28); }
            set { Underlying.Set<UInt16>(BytePtr+28, value); }
        }

        public UInt16 adc_input_voltage {
            get { return Underlying.Get<UInt16>(BytePtr+30); }
            set { Underlying.Set<UInt16>(BytePtr+30, value); }
        }

        public EmulMemoryMapInputsCPU1(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
            // The array starts at offset 0 and spans bits 0 to 223, leaving the last 4 bytes for
            // the two scalars.
            adc_pin = new ArrayWrapper<UInt16>(bitIdx, underlying, new int[] { 14 });
        }
        public EmulMemoryMapInputsCPU1() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }
    }
}
