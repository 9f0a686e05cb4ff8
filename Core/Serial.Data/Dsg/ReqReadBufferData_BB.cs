/*
 * Expanded 128-byte layout of ReqReadBufferData. offset and length become ArrayWrapper<uint> views
 * at bits 0 and 512, which are 32 times their positions (0 and 16) in the 4-byte form.
 */
using System;
using System.Diagnostics;
using Util;

#nullable enable
namespace Serial.Data.Dsg
{
    public class ReqReadBufferData_BB : StructWrapper
    {
        /// <summary>
        /// 1024-bit number of used bits (128 bytes)
        /// </summary>
        public const int SizeBits = 1024;
        
        /// <summary>
        /// 128-byte number of necessary bytes
        /// </summary>
        public const int SizeBytes = 128;

        protected override int SizeBytesLocal => SizeBytes;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _offset;
        public ArrayWrapper<uint> offset => _offset;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _length;
        public ArrayWrapper<uint> length => _length;


        public ReqReadBufferData_BB(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            _offset = new ArrayWrapper<uint>(bitIdx, underlying, 16);
            // A field with argument 16 spans 16 × 32 = 512 bits, so length ends at 1024, which is
            // SizeBits.
            _length = new ArrayWrapper<uint>(512 + bitIdx, underlying, 16);
        }

        /// <summary>
        /// Allocates a zero-filled 128-byte array and places the layout at bit 0.
        /// </summary>
        public ReqReadBufferData_BB() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}
    }
}
