/*
 * Gives typed read and write access to a 55-byte radio packet record inside a shared Memory<byte>,
 * starting at a bit index the caller chooses. Each scalar property reads or writes Underlying at a
 * fixed byte offset from BytePtr, so every set goes straight into the caller's buffer and nothing
 * is cached. The three array fields are ArrayWrapper views over the same memory, built once in the
 * constructor at bit offsets relative to bitIdx. The fields sit back to back: header bytes 0–8,
 * glb_memories in bytes 9–40, rpt_delay in 41–48, crc in 49–52, then two radio info bytes at 53
 * and 54.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Util.c2
{
    public class RadioNormalPacket : StructWrapper
    {
        public byte pkt_length
        {
            get
            {
                return Underlying.Span[BytePtr];
            }
            set
            {
                Underlying.Span[BytePtr] = value;
            }
        }
        /// <summary>
        /// The enum is stored as one byte. The getter widens byte 1 into RADIO_PKT_MAIN_TYPE and
        /// the setter casts back to byte, so a value survives a round trip only if it fits in
        /// 0–255.
        /// </summary>
        public RADIO_PKT_MAIN_TYPE pkt_type
        {
            get
            {
                return (RADIO_PKT_MAIN_TYPE)Underlying.Get<byte>(BytePtr + 1);
            }
            set => Underlying.Set(BytePtr + 1, (byte)value);
        }
        public byte node_idx
        {
            get
            {
                return Underlying.Span[BytePtr + 2];
            }
            set
            {
                Underlying.Span[BytePtr + 2] = value;
            }
        }
        public byte dbg_index
        {
            get
            {
                return Underlying.Span[BytePtr + 3];
            }
            set
            {
                Underlying.Span[BytePtr + 3] = value;
            }
        }
        /// <summary>
        /// Bytes 4–7 are read and written whole through Underlying.Get and Set, so the byte order
        /// is whatever those helpers use.
        /// </summary>
        public uint dbg_data
        {
            get
            {
                return Underlying.Get<uint>(BytePtr + 4);
            }
            set => Underlying.Set(BytePtr + 4, value);
        }
        public byte radio_frame
        {
            get
            {
                return Underlying.Span[BytePtr + 8];
            }
            set
            {
                Underlying.Span[BytePtr + 8] = value;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt16> _glbMemories;
        /// <summary>
        /// Returns the wrapper made in the constructor, the same instance on every call. The local
        /// function throws InvalidOperationException only if the backing field is null.
        /// </summary>
        public ArrayWrapper<UInt16> glb_memories
        {
            get
            {
                [return: NotNull]
                ArrayWrapper<UInt16> NullGuard_ReturnValue()
                {
                    var returnValue = this._glbMemories;
                    if (returnValue is not null) return returnValue;
                    throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c2.RadioNormalPacket::glb_memories()' is null.");
                }
                return NullGuard_ReturnValue();
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<byte> _rptDelay;
        public ArrayWrapper<byte> rpt_delay
        {
            get
            {
                [return: NotNull]
                ArrayWrapper<byte> NullGuard_ReturnValue()
                {
                    var returnValue = this._rptDelay;
                    if (returnValue is not null) return returnValue;
                    throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c2.RadioNormalPacket::rpt_delay()' is null.");
                }
                return NullGuard_ReturnValue();
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<byte> _crc;
        /// <summary>
        /// crc covers bytes 49–52, and radio_info_rssi at byte 53 comes right after it.
        /// </summary>
        public ArrayWrapper<byte> crc
        {
            get
            {
                [return: NotNull]
                ArrayWrapper<byte> NullGuard_ReturnValue()
                {
                    var returnValue = this._crc;
                    if (returnValue is not null) return returnValue;
                    throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c2.RadioNormalPacket::crc()' is null.");
                }
                return NullGuard_ReturnValue();
            }
        }
        public byte radio_info_rssi
        {
            get
            {
                return Underlying.Span[BytePtr + 53];
            }
            set
            {
                Underlying.Span[BytePtr + 53] = value;
            }
        }
        public byte radio_info_crc_correlation
        {
            get
            {
                return Underlying.Span[BytePtr + 54];
            }
            set
            {
                Underlying.Span[BytePtr + 54] = value;
            }
        }
        /// <summary>
        /// 440 bits is 55 bytes, which is the last field's offset of 54 plus one, so SizeBytesLocal
        /// covers radio_info_crc_correlation.
        /// </summary>
        public const int SizeBits = 440;
        public const int SizeBytes = SizeBits / 8;
        protected override int SizeBytesLocal => SizeBytes;
        /// <summary>
        /// bitIdx places the record inside underlying, and each ArrayWrapper gets bitIdx plus a
        /// fixed bit offset. For bitIdx 0, glb_memories at bit 72 is byte 9, just after radio_frame
        /// at byte 8. Its 16 UInt16 values fill 32 bytes up to byte 40, so rpt_delay starts at bit
        /// 328, which is byte 41.
        /// </summary>
        public RadioNormalPacket(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            _glbMemories = new ArrayWrapper<UInt16>(72 + bitIdx, underlying, 16);
            _rptDelay = new ArrayWrapper<byte>(328 + bitIdx, underlying, 8);
            _crc = new ArrayWrapper<byte>(392 + bitIdx, underlying, 4);
        }
        /// <summary>
        /// Allocates a fresh zeroed buffer of SizeBytes and places the record at bit 0, so a new
        /// packet starts with every field at zero.
        /// </summary>
        public RadioNormalPacket() : this(new Memory<byte>(new Byte[RadioNormalPacket.SizeBytes]), 0) { }
    }
}
