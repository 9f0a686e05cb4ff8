/*
 * Overlays a 34-byte record onto a byte buffer: four parallel four-entry ushort arrays named
 * raw_rx, rx, tx and age, plus a link_ok byte. All four arrays are ArrayWrappers created in the
 * constructor over the same memory, so writes through them land in the buffer immediately. The
 * default constructor builds a zeroed standalone record.
 */
using System;

namespace Util.c3.EmulInterface {
    public class MemgroupSetBlackChannel : StructWrapper {
        public const int SizeBits = 272;
        public const int SizeBytes = 34;
        protected override int SizeBytesLocal {
            get {
                return SizeBytes;
            }
        }
        private readonly ArrayWrapper<ushort> raw_rx_Validate;
        public ArrayWrapper<ushort> raw_rx {
            get {
                return raw_rx_Validate ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.MemgroupSetBlackChannel::raw_rx()' is null.");
            }
        }
        private readonly ArrayWrapper<ushort> rx_Validate;
        public ArrayWrapper<ushort> rx {
            get {
                return rx_Validate ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.MemgroupSetBlackChannel::rx()' is null.");
            }
        }
        private readonly ArrayWrapper<ushort> tx_Validate;
        public ArrayWrapper<ushort> tx {
            get {
                return tx_Validate ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.MemgroupSetBlackChannel::tx()' is null.");
            }
        }
        private readonly ArrayWrapper<ushort> age_Validate;
        public ArrayWrapper<ushort> age {
            get {
                return age_Validate ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.MemgroupSetBlackChannel::age()' is null.");
            }
        }
        /// <summary>
        /// Byte 32 comes right after the four arrays, which take 8 bytes each. Byte 33 rounds the
        /// record up to 34 bytes and has no property.
        /// </summary>
        public byte link_ok {
            get {
                return Underlying.Span[BytePtr + 32];
            }
            set {
                Underlying.Span[BytePtr + 32] = value;
            }
        }
        public MemgroupSetBlackChannel(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
            // The bit offsets step by 64, the eight bytes of one four-entry ushort array. This
            // places raw_rx at byte 0, rx at byte 8, tx at byte 16 and age at byte 24.
            raw_rx_Validate = new ArrayWrapper<ushort>(bitIdx, underlying, 4);
            rx_Validate = new ArrayWrapper<ushort>(64 + bitIdx, underlying, 4);
            tx_Validate = new ArrayWrapper<ushort>(128 + bitIdx, underlying, 4);
            age_Validate = new ArrayWrapper<ushort>(192 + bitIdx, underlying, 4);
        }
        public MemgroupSetBlackChannel() : this(new byte[SizeBytes], 0) {
        }
    }
}
