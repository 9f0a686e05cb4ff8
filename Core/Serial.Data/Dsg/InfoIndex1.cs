/*
 * Exposes the 4-byte region as one uint, serialNr, read and written through Underlying at BytePtr
 * on every access.
 */
using System;
using Util;

namespace Serial.Data.Dsg
{
    public class InfoIndex1 : StructWrapper
    {
        public new const int SizeBits = 32;
        public new const int SizeBytes = 4;

        public uint serialNr
        {
            get => Underlying.Get<uint>(BytePtr + 0);
            set => Underlying.Set<uint>(BytePtr + 0, value);
        }

        /// <summary>
        /// The literal 4 duplicates SizeBytes and must track it.
        /// </summary>
        protected override int SizeBytesLocal => 4;

        public InfoIndex1(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }

        public InfoIndex1() : this(new byte[SizeBytes], 0)
        {
        }
    }
}
