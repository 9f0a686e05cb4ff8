/*
 * Exposes a 4-byte region of a byte buffer as one signed 32-bit property. The property reads and
 * writes at BytePtr with no added offset.
 */
using System;
using Util;

namespace Util.c3.EmulInterface {
    public class CAN_States : StructWrapper {
        public const int SizeBits = 32;
        public const int SizeBytes = 4;

        protected override int SizeBytesLocal => 4;

        public Int32 dummy {
            get { return Underlying.Get<Int32>(BytePtr); }
            set { Underlying.Set<Int32>(BytePtr, value); }
        }

        public CAN_States(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) { }
        /// <summary>
        /// Gives a standalone instance over its own zeroed 4-byte buffer, starting at bit 0.
        /// </summary>
        public CAN_States() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }
    }
}
