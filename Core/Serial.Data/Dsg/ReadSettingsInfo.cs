/*
 * Views an 8-byte block at BytePtr as a settings count in byte 0, a 16-bit total_bytes at byte 2
 * and a 32-bit crc at byte 4. Byte 1 is not read or written by any accessor here.
 */
using System;
using Util;

#nullable enable
namespace Serial.Data.Dsg
{
    public class ReadSettingsInfo : StructWrapper
    {
        /// <summary>
        /// 64-bit number of used bits (8 bytes)
        /// </summary>
        public const int SizeBits = 64;
        
        /// <summary>
        /// 8-byte number of necessary bytes
        /// </summary>
        public const int SizeBytes = 8;

        /// <summary>
        /// Literal 8 rather than SizeBytes, so the two must be changed together.
        /// </summary>
        protected override int SizeBytesLocal => 8;

        public byte num_settings
        {
            get => Underlying.Span[BytePtr];
            set => Underlying.Span[BytePtr] = value;
        }

        public ushort total_bytes
        {
            get => Underlying.Get<ushort>(BytePtr + 2);
            set => Underlying.Set(BytePtr + 2, value);
        }

        public uint crc
        {
            get => Underlying.Get<uint>(BytePtr + 4);
            set => Underlying.Set(BytePtr + 4, value);
        }


        /// <summary>
        /// bitIdx defaults to 0 here, unlike the sibling classes, so a wrapper can be built from
        /// memory alone.
        /// </summary>
        public ReadSettingsInfo(Memory<byte> underlying, int bitIdx = 0)
            : base(underlying, bitIdx) {}

        public ReadSettingsInfo() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}
    }
}
