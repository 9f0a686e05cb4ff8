/*
 * Reads and writes a 12-byte request in place. cpu and type are enums stored as single bytes at
 * BytePtr and BytePtr + 1. size and data_crc are 32-bit values at offsets 4 and 8, and bytes 2 and
 * 3 are left untouched by these accessors.
 */
using System;
using Util;

#nullable enable
namespace Serial.Data.Dsg
{
    public class ReqProgramBuffer : StructWrapper
    {
        /// <summary>
        /// 96-bit number of used bits (12 bytes)
        /// </summary>
        public const int SizeBits = 96;
        
        /// <summary>
        /// 12-byte number of necessary bytes
        /// </summary>
        public const int SizeBytes = 12;

        protected override int SizeBytesLocal => SizeBytes;

        public PRG_CPU cpu
        {
            get => (PRG_CPU)Underlying.Get<byte>(BytePtr);
            // Only one byte is stored, so PRG_CPU values must fit in 0–255. The getter casts
            // whatever byte is present, including values with no named member.
            set => Underlying.Set(BytePtr, (byte)value);
        }

        /// <summary>
        /// program type
        /// </summary>
        public PRG_TYPE type
        {
            get => (PRG_TYPE)Underlying.Get<byte>(BytePtr + 1);
            // Same single-byte storage rule as cpu, at the next byte.
            set => Underlying.Set(BytePtr + 1, (byte)value);
        }

        public uint size
        {
            get => Underlying.Get<uint>(BytePtr + 4);
            set => Underlying.Set(BytePtr + 4, value);
        }

        public uint data_crc
        {
            get => Underlying.Get<uint>(BytePtr + 8);
            set => Underlying.Set(BytePtr + 8, value);
        }


        public ReqProgramBuffer(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx) {}

        public ReqProgramBuffer() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}
    }
}
