/*
 * Maps a 52-byte radio state record over a shared Memory<byte>. It holds two CAN frame index
 * bytes, three UInt32 lock values, sixteen master_distances entries and my_master_distance.
 * Scalars are read and written through Underlying at BytePtr plus a byte offset. master_distances
 * is an ArrayWrapper placed by bit offset in the constructor and returned as the same instance on
 * each get.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Util.c2
{
    public class old_StateInfoRadioHandler : StructWrapper
    {
        public byte index_in_can1_frame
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
        public byte index_in_can2_frame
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
        /// <summary>
        /// Starts at byte 4, so bytes 2–3 after index_in_can2_frame have no property.
        /// </summary>
        public UInt32 has_locked_to_channel
        {
            get
            {
                return Underlying.Get<UInt32>(BytePtr + 4);
            }
            set => Underlying.Set(BytePtr + 4, value);
        }
        public UInt32 has_locked_to_timing
        {
            get
            {
                return Underlying.Get<UInt32>(BytePtr + 8);
            }
            set => Underlying.Set(BytePtr + 8, value);
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt16> _masterDistances;
        /// <summary>
        /// Sixteen UInt16 values in bytes 12–43, directly after has_locked_to_timing.
        /// </summary>
        public ArrayWrapper<UInt16> master_distances
        {
            get
            {
                [return: NotNull]
                ArrayWrapper<UInt16> NullGuard_ReturnValue()
                {
                    var returnValue = this._masterDistances;
                    if (returnValue is not null) return returnValue;
                    throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c2.old_StateInfoRadioHandler::master_distances()' is null.");
                }
                return NullGuard_ReturnValue();
            }
        }
        public UInt16 my_master_distance
        {
            get
            {
                return Underlying.Get<UInt16>(BytePtr + 44);
            }
            set => Underlying.Set(BytePtr + 44, value);
        }
        /// <summary>
        /// Sits at byte 48, which leaves bytes 46–47 after my_master_distance without a property.
        /// It ends at byte 51, the last byte of SizeBytes (416 / 8 = 52).
        /// </summary>
        public UInt32 has_locked_to_can
        {
            get
            {
                return Underlying.Get<UInt32>(BytePtr + 48);
            }
            set => Underlying.Set(BytePtr + 48, value);
        }
        public const int SizeBits = 416;
        public const int SizeBytes = SizeBits / 8;
        protected override int SizeBytesLocal => SizeBytes;
        /// <summary>
        /// 96 bits past bitIdx is byte 12. Sixteen 2-byte elements then run to byte 43, just before
        /// my_master_distance at 44.
        /// </summary>
        public old_StateInfoRadioHandler(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            _masterDistances = new ArrayWrapper<UInt16>(96 + bitIdx, underlying, 16);
        }
        /// <summary>
        /// A standalone record on a zeroed 52-byte array.
        /// </summary>
        public old_StateInfoRadioHandler() : this(new Memory<byte>(new Byte[old_StateInfoRadioHandler.SizeBytes]), 0) { }
    }
}
