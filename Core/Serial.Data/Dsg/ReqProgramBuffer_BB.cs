/*
 * Expanded 384-byte layout of ReqProgramBuffer's fields as ArrayWrapper<uint> views, each offset
 * 32 times its bit position there. type at bit 8 becomes 256, size at byte 4 (bit 32) becomes
 * 1024, and data_crc at byte 8 (bit 64) becomes 2048. Unlike the plain class, cpu and type come
 * back as raw uint wrappers rather than enums.
 */
using System;
using System.Diagnostics;
using Util;

#nullable enable
namespace Serial.Data.Dsg
{
    public class ReqProgramBuffer_BB : StructWrapper
    {
        /// <summary>
        /// 3072-bit number of used bits (384 bytes)
        /// </summary>
        public const int SizeBits = 3072;
        
        /// <summary>
        /// 384-byte number of necessary bytes
        /// </summary>
        public const int SizeBytes = 384;

        protected override int SizeBytesLocal => SizeBytes;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _cpu;
        public ArrayWrapper<uint> cpu => _cpu;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _type;
        public ArrayWrapper<uint> type => _type;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _size;
        public ArrayWrapper<uint> size => _size;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _dataCrc;
        public ArrayWrapper<uint> data_crc => _dataCrc;


        public ReqProgramBuffer_BB(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            _cpu = new ArrayWrapper<uint>(bitIdx, underlying, 8);
            _type = new ArrayWrapper<uint>(256 + bitIdx, underlying, 8);
            // type ends at 256 + 8 × 32 = 512, so bits 512–1023 are covered by no field, matching
            // the untouched bytes 2–3 of ReqProgramBuffer.
            _size = new ArrayWrapper<uint>(1024 + bitIdx, underlying, 32);
            // Ends at 2048 + 32 × 32 = 3072, equal to SizeBits.
            _dataCrc = new ArrayWrapper<uint>(2048 + bitIdx, underlying, 32);
        }

        public ReqProgramBuffer_BB() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}
    }
}
