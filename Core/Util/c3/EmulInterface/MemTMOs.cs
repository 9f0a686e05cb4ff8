/*
 * Maps a 12-byte record onto a byte buffer: two ushort values followed by a four-entry ushort
 * array named gbc. All access happens in place at fixed offsets from the record start.
 */
using System;

namespace Util.c3.EmulInterface {
    public class MemTMOs : StructWrapper {
        public const int SizeBits = 96;
        public const int SizeBytes = 12;
        protected override int SizeBytesLocal {
            get {
                return SizeBytes;
            }
        }
        public ushort radio {
            get {
                return Underlying.Get<ushort>(BytePtr);
            }
            set {
                Underlying.Set<ushort>(BytePtr, value);
            }
        }
        public ushort simple_can {
            get {
                return Underlying.Get<ushort>(BytePtr + 2);
            }
            set {
                Underlying.Set<ushort>(BytePtr + 2, value);
            }
        }
        private readonly ArrayWrapper<ushort> gbc_Validate;
        public ArrayWrapper<ushort> gbc {
            get {
                return gbc_Validate ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.MemTMOs::gbc()' is null.");
            }
        }
        public MemTMOs(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
            // Bit 32 is byte 4, after radio and simple_can. The four two-byte entries end at byte
            // 11, which fills the 12 bytes.
            gbc_Validate = new ArrayWrapper<ushort>(32 + bitIdx, underlying, 4);
        }
        public MemTMOs() : this(new byte[SizeBytes], 0) {
        }
    }
}
