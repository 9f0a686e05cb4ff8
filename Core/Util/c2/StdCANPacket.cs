/*
 * Maps an 8-byte CAN payload onto a shared Memory<byte>: memory1 in bytes 0–1, memory2 in bytes
 * 2–3, info in byte 4 and a three-byte crc in bytes 5–7. These are the same offsets
 * SimpleCANPacket uses under other names. Properties go straight to the buffer, so a change is
 * seen by anything else that holds the same memory.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Util.c2
{
    public class StdCANPacket : StructWrapper
    {
        public UInt16 memory1
        {
            get
            {
                return Underlying.Get<UInt16>(BytePtr);
            }
            set => Underlying.Set(BytePtr, value);
        }
        public UInt16 memory2
        {
            get
            {
                return Underlying.Get<UInt16>(BytePtr + 2);
            }
            set => Underlying.Set(BytePtr + 2, value);
        }
        public byte info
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
                    throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c2.StdCANPacket::crc()' is null.");
                }
                return NullGuard_ReturnValue();
            }
        }
        public const int SizeBits = 64;
        public const int SizeBytes = SizeBits / 8;
        protected override int SizeBytesLocal => 8;
        /// <summary>
        /// crc starts 40 bits (5 bytes) past bitIdx. For bitIdx 64 it would cover bits 104–127,
        /// which are bytes 13–15 of underlying.
        /// </summary>
        public StdCANPacket(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            _crc = new ArrayWrapper<byte>(40 + bitIdx, underlying, 3);
        }
        /// <summary>
        /// A standalone instance backed by its own zeroed 8-byte array.
        /// </summary>
        public StdCANPacket() : this(new Memory<byte>(new Byte[StdCANPacket.SizeBytes]), 0) { }
    }
}
