/*
 * Maps an eight-byte record made of one signed byte, which holds an INIT_STAGE_C2C_LOGIC stage,
 * followed by seven padding bytes exposed as an array.
 */
using System;

namespace Util.c3.EmulInterface {
    public class MEMMAP_CPU_Common : StructWrapper {
        public const int SizeBits = 64;
        public const int SizeBytes = 8;
        protected override int SizeBytesLocal {
            get {
                return 8;
            }
        }
        /// <summary>
        /// Stored as an sbyte, so only enum values from -128 to 127 round-trip through this field.
        /// </summary>
        public INIT_STAGE_C2C_LOGIC c2c_logic_init_state {
            get {
                return (INIT_STAGE_C2C_LOGIC)Underlying.Get<sbyte>(BytePtr);
            }
            set {
                Underlying.Set<sbyte>(BytePtr, (sbyte)value);
            }
        }
        private readonly ArrayWrapper<byte> pad_Validate;
        public ArrayWrapper<byte> pad {
            get {
                return pad_Validate ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c3.EmulInterface.MEMMAP_CPU_Common::pad()' is null.");
            }
        }
        public MEMMAP_CPU_Common(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
            // Bit 8 is byte 1, right after the stage byte, and the 7 entries fill bytes 1 to 7.
            pad_Validate = new ArrayWrapper<byte>(8 + bitIdx, underlying, 7);
        }
        public MEMMAP_CPU_Common() : this(new byte[SizeBytes], 0) {
        }
    }
}
