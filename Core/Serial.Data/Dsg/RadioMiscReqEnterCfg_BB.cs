/*
 * Lays out the same four fields as RadioMiscReqEnterCfg over a 384-byte buffer, each as an
 * ArrayWrapper<uint>. Every bit offset is 32 times the one used there: parameters at bit 8 becomes
 * 256, password at bit 16 becomes 512, and networkID at byte 8 (bit 64) becomes 2048.
 */
using System;
using System.Diagnostics;
using Util;

#nullable enable
namespace Serial.Data.Dsg
{
    public class RadioMiscReqEnterCfg_BB : StructWrapper
    {
        /// <summary>
        /// 32 × 96, the plain record's bit size. networkID at 2048 spans 32 × 32 = 1024 bits and
        /// ends exactly here.
        /// </summary>
        public const int SizeBits = 3072;

        public const int SizeBytes = 384;

        protected override int SizeBytesLocal => SizeBytes;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _flags;
        public ArrayWrapper<uint> flags => _flags;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _parameters;
        public ArrayWrapper<uint> parameters => _parameters;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _password;
        public ArrayWrapper<uint> password => _password;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _networkID;
        public ArrayWrapper<uint> networkID => _networkID;


        public RadioMiscReqEnterCfg_BB(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            _flags = new ArrayWrapper<uint>(bitIdx, underlying, 8);
            _parameters = new ArrayWrapper<uint>(256 + bitIdx, underlying, 8);
            // Six elements of 8 span 6 × 8 × 32 = 1536 bits, so networkID follows at 512 + 1536 =
            // 2048.
            _password = new ArrayWrapper<uint>(512 + bitIdx, underlying, 6, 8);
            _networkID = new ArrayWrapper<uint>(2048 + bitIdx, underlying, 32);
        }

        public RadioMiscReqEnterCfg_BB() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}
    }
}
