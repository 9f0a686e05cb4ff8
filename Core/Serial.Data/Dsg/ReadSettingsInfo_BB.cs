/*
 * Gives the fields of ReadSettingsInfo an expanded 256-byte layout, one ArrayWrapper<uint> each,
 * at 32 times their bit offsets there. num_settings stays at 0, total_bytes at byte 2 (bit 16)
 * moves to 512, and crc at byte 4 (bit 32) moves to 1024.
 */
using System;
using System.Diagnostics;
using Util;

#nullable enable
namespace Serial.Data.Dsg
{
    public class ReadSettingsInfo_BB : StructWrapper
    {
        /// <summary>
        /// 2048-bit number of used bits (256 bytes)
        /// </summary>
        public const int SizeBits = 2048;
        
        /// <summary>
        /// 256-byte number of necessary bytes
        /// </summary>
        public const int SizeBytes = 256;

        protected override int SizeBytesLocal => SizeBytes;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _numSettings;
        public ArrayWrapper<uint> num_settings => _numSettings;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _totalBytes;
        public ArrayWrapper<uint> total_bytes => _totalBytes;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<uint> _crc;
        public ArrayWrapper<uint> crc => _crc;


        public ReadSettingsInfo_BB(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            _numSettings = new ArrayWrapper<uint>(bitIdx, underlying, 8);
            // Spans 16 × 32 = 512 bits, ending at 1024 where crc begins.
            _totalBytes = new ArrayWrapper<uint>(512 + bitIdx, underlying, 16);
            // Spans 32 × 32 = 1024 bits, ending at 2048, which is SizeBits. num_settings only
            // reaches bit 256, so bits 256–511 belong to no field, mirroring the untouched byte 1
            // of ReadSettingsInfo.
            _crc = new ArrayWrapper<uint>(1024 + bitIdx, underlying, 32);
        }

        public ReadSettingsInfo_BB() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}
    }
}
