/*
 * Maps an 8-byte CAN payload onto a shared Memory<byte>: memory3 in bytes 0–1, info1 in bytes 2–3,
 * info2 in byte 4 and a three-byte crc array in bytes 5–7. Scalar properties read and write the
 * buffer directly at offsets from BytePtr. The crc view is an ArrayWrapper built once in the
 * constructor and returned by its getter.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Util.c2
{
    public class SimpleCANPacket : StructWrapper
    {
        public UInt16 memory3
        {
            get
            {
                return Underlying.Get<UInt16>(BytePtr);
            }
            set => Underlying.Set(BytePtr, value);
        }
        public UInt16 info1
        {
            get
            {
                return Underlying.Get<UInt16>(BytePtr + 2);
            }
            set => Underlying.Set(BytePtr + 2, value);
        }
        public byte info2
        {
            get
            {
                return Underlying.Span[BytePtr + 4];
            }
            set
            {
                Underlying.Span[BytePtr + 4] = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<byte> _crc;
        public ArrayWrapper<byte> crc
        {
            get
            {
                [return: NotNull]
                ArrayWrapper<byte> NullGuard_ReturnValue()
                {
                    var returnValue = this._crc;
                    if (returnValue is not null) return returnValue;
                    throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c2.SimpleCANPacket::crc()' is null.");
                }
                return NullGuard_ReturnValue();
            }
        }
        public const int SizeBits = 64;
        public const int SizeBytes = SizeBits / 8;
        protected override int SizeBytesLocal => 8;
        /// <summary>
        /// The crc offset of 40 is in bits, which is byte 5, directly after info2. Its 3 bytes end
        /// at byte 7, the last byte of SizeBytes.
        /// </summary>
        public SimpleCANPacket(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            _crc = new ArrayWrapper<byte>(40 + bitIdx, underlying, 3);
        }
        /// <summary>
        /// The parameterless form allocates its own zeroed 8-byte buffer and starts at bit 0.
        /// </summary>
        public SimpleCANPacket() : this(new Memory<byte>(new Byte[SimpleCANPacket.SizeBytes]), 0) { }
    }
}
