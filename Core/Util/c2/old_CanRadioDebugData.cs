/*
 * Lays out a 48-byte debug record over a shared Memory<byte>. It holds four single-byte status
 * fields, a serial number, temperature and voltage, two status words, a network ID, an eight-entry
 * internalSignals array, four version bytes, and LED and IO words near the end. Each scalar
 * property reads or writes Underlying at BytePtr plus a fixed byte offset. internalSignals is an
 * ArrayWrapper fixed in the constructor at a bit offset from bitIdx. Nothing is copied, so the
 * object is only a view and every change goes straight into the caller's buffer.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Util.c2
{
    public class old_CanRadioDebugData : StructWrapper
    {
        public byte frameNr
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
        public byte mappingVersion
        {
            get
            {
                return Underlying.Span[BytePtr + 1];
            }
            set
            {
                Underlying.Span[BytePtr + 1] = value;
            }
        }
        public byte u8FrameNrAccuracy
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
        public byte instantFailedIODetected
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
        /// Four bytes at offsets 4–7, after the single-byte fields at 0–3.
        /// </summary>
        public UInt32 serialNr
        {
            get
            {
                return Underlying.Get<UInt32>(BytePtr + 4);
            }
            set => Underlying.Set(BytePtr + 4, value);
        }
        /// <summary>
        /// An unsigned single byte here, whereas very_old_InfoFromOtherNode stores its temperature
        /// as an Int16.
        /// </summary>
        public byte temperature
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
        public byte voltage
        {
            get
            {
                return Underlying.Span[BytePtr + 9];
            }
            set
            {
                Underlying.Span[BytePtr + 9] = value;
            }
        }
        /// <summary>
        /// Bytes 10–11. io_status at byte 40 is a separate field, not this one.
        /// </summary>
        public UInt16 old_ioStatus
        {
            get
            {
                return Underlying.Get<UInt16>(BytePtr + 10);
            }
            set => Underlying.Set(BytePtr + 10, value);
        }
        /// <summary>
        /// Bytes 12–15, ending just before internalSignals starts at byte 16.
        /// </summary>
        public UInt32 networkID
        {
            get
            {
                return Underlying.Get<UInt32>(BytePtr + 12);
            }
            set => Underlying.Set(BytePtr + 12, value);
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt16> _internalSignals;
        /// <summary>
        /// Eight UInt16 values in bytes 16–31, with cpu1majorVersion directly after at byte 32.
        /// </summary>
        public ArrayWrapper<UInt16> internalSignals
        {
            get
            {
                [return: NotNull]
                ArrayWrapper<UInt16> NullGuard_ReturnValue()
                {
                    var returnValue = this._internalSignals;
                    if (returnValue is not null) return returnValue;
                    throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c2.old_CanRadioDebugData::internalSignals()' is null.");
                }
                return NullGuard_ReturnValue();
            }
        }
        /// <summary>
        /// The four version bytes fill offsets 32–35.
        /// </summary>
        public byte cpu1majorVersion
        {
            get
            {
                return Underlying.Span[BytePtr + 32];
            }
            set
            {
                Underlying.Span[BytePtr + 32] = value;
            }
        }
        public byte cpu1preVersion
        {
            get
            {
                return Underlying.Span[BytePtr + 33];
            }
            set
            {
                Underlying.Span[BytePtr + 33] = value;
            }
        }
        public byte cpu2majorVersion
        {
            get
            {
                return Underlying.Span[BytePtr + 34];
            }
            set
            {
                Underlying.Span[BytePtr + 34] = value;
            }
        }
        public byte cpu2preVersion
        {
            get
            {
                return Underlying.Span[BytePtr + 35];
            }
            set
            {
                Underlying.Span[BytePtr + 35] = value;
            }
        }
        /// <summary>
        /// led_grn and led_red are 16-bit words at bytes 36–37 and 38–39.
        /// </summary>
        public UInt16 led_grn
        {
            get
            {
                return Underlying.Get<UInt16>(BytePtr + 36);
            }
            set => Underlying.Set(BytePtr + 36, value);
        }
        public UInt16 led_red
        {
            get
            {
                return Underlying.Get<UInt16>(BytePtr + 38);
            }
            set => Underlying.Set(BytePtr + 38, value);
        }
        public UInt16 io_status
        {
            get
            {
                return Underlying.Get<UInt16>(BytePtr + 40);
            }
            set => Underlying.Set(BytePtr + 40, value);
        }
        public UInt16 io_is_valid
        {
            get
            {
                return Underlying.Get<UInt16>(BytePtr + 42);
            }
            set => Underlying.Set(BytePtr + 42, value);
        }
        /// <summary>
        /// The last mapped field, at bytes 44–45. SizeBytes is 48, so bytes 46–47 count toward the
        /// size but have no property.
        /// </summary>
        public UInt16 not_long_tmo
        {
            get
            {
                return Underlying.Get<UInt16>(BytePtr + 44);
            }
            set => Underlying.Set(BytePtr + 44, value);
        }
        public const int SizeBits = 384;
        public const int SizeBytes = SizeBits / 8;
        protected override int SizeBytesLocal => SizeBytes;
        /// <summary>
        /// internalSignals starts 128 bits past bitIdx, which is byte 16 of the record. With bitIdx
        /// 0, its 8 two-byte elements end at byte 31.
        /// </summary>
        public old_CanRadioDebugData(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            _internalSignals = new ArrayWrapper<UInt16>(128 + bitIdx, underlying, 8);
        }
        /// <summary>
        /// Owns a fresh zeroed 48-byte array and starts at bit 0.
        /// </summary>
        public old_CanRadioDebugData() : this(new Memory<byte>(new Byte[old_CanRadioDebugData.SizeBytes]), 0) { }
    }
}
