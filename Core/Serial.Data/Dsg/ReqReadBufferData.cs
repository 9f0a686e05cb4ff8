/*
 * Views a 4-byte read request as a 16-bit offset at BytePtr followed by a 16-bit length at BytePtr
 * + 2.
 */
using System;
using Util;

#nullable enable
namespace Serial.Data.Dsg
{
    public class ReqReadBufferData : StructWrapper
    {
        /// <summary>
        /// 32-bit number of used bits (4 bytes)
        /// </summary>
        public const int SizeBits = 32;
        
        /// <summary>
        /// 4-byte number of necessary bytes
        /// </summary>
        public const int SizeBytes = 4;

        /// <summary>
        /// Hard-coded 4, which must stay equal to SizeBytes.
        /// </summary>
        protected override int SizeBytesLocal => 4;

        public ushort offset
        {
            get => Underlying.Get<ushort>(BytePtr);
            set => Underlying.Set(BytePtr, value);
        }

        public ushort length
        {
            get => Underlying.Get<ushort>(BytePtr + 2);
            set => Underlying.Set(BytePtr + 2, value);
        }


        public ReqReadBufferData(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx) {}

        /// <summary>
        /// Supplies a zeroed 4-byte buffer at bit 0, so offset and length both start at 0.
        /// </summary>
        public ReqReadBufferData() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}
    }
}
