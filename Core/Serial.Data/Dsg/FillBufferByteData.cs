/*
 * Views a 5-byte record in place: a ushort index at byte 0, a ushort length at byte 2 and a single
 * byte b at byte 4. Each is read or written through Underlying on every access.
 */
using System;
using Util;

namespace Serial.Data.Dsg
{
    public class FillBufferByteData : StructWrapper
    {
        public new const int SizeBits = 40;
        public new const int SizeBytes = 5;

        public ushort index
        {
            get => Underlying.Get<ushort>(BytePtr + 0);
            set => Underlying.Set<ushort>(BytePtr + 0, value);
        }

        public ushort length
        {
            get => Underlying.Get<ushort>(BytePtr + 2);
            set => Underlying.Set<ushort>(BytePtr + 2, value);
        }

        public byte b
        {
            get => Underlying.Span[BytePtr + 4];
            set => Underlying.Span[BytePtr + 4] = value;
        }

        /// <summary>
        /// The literal 5 repeats SizeBytes, so the two must change together.
        /// </summary>
        protected override int SizeBytesLocal => 5;

        public FillBufferByteData(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }

        /// <summary>
        /// Starts from a zeroed buffer, so index, length and b all read zero until set.
        /// </summary>
        public FillBufferByteData() : this(new byte[SizeBytes], 0)
        {
        }
    }
}
