/*
 * Reads and writes a 12-byte record in place over a caller's Memory<byte>. flags and parameters
 * are single bytes at BytePtr and BytePtr + 1. password is a six-element byte wrapper starting at
 * bit 16, and networkID is read and written as a SerialNumber at BytePtr + 8.
 */
using System;
using System.Diagnostics;
using Util;

#nullable enable
namespace Serial.Data.Dsg
{
    public class RadioMiscReqEnterCfg : StructWrapper
    {
        public const int SizeBits = 96;

        public const int SizeBytes = 12;

        protected override int SizeBytesLocal => SizeBytes;

        public byte flags
        {
            get => Underlying.Span[BytePtr];
            set => Underlying.Span[BytePtr] = value;
        }

        public byte parameters
        {
            get => Underlying.Span[BytePtr + 1];
            set => Underlying.Span[BytePtr + 1] = value;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ArrayWrapper<byte> _password;
        public ArrayWrapper<byte> password => _password;

        public SerialNumber networkID
        {
            get => Underlying.Get<SerialNumber>(BytePtr + 8);
            set => Underlying.Set(BytePtr + 8, value);
        }


        public RadioMiscReqEnterCfg(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            // Unlike the properties, password is placed by bit offset: 16 bits is two bytes in,
            // just after parameters. Its six byte elements end at byte 8, where networkID begins.
            _password = new ArrayWrapper<byte>(16 + bitIdx, underlying, 6);
        }

        public RadioMiscReqEnterCfg() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}
    }
}
