// Generated file for structure RadioSmallPacketPayload00 from namespace RadioMisc
using System;
using System.Linq;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main {
    /// <summary>
    /// A 5-byte layout: one byte at offset 0, followed immediately by a 32-bit unsigned value at
    /// offsets 1–4, with no padding in between.
    /// </summary>
    public class RadioSmallPacketPayload00 : StructWrapper
    {
        public const int SizeBits = 40;
        public const int SizeBytes = 5;

        protected override int SizeBytesLocal => SizeBytes;
        
        public byte dbgIndex
        {
            get => Underlying.Span[BytePtr];
            set => Underlying.Span[BytePtr] = value;
        }
        public uint dbgData
        {
            // dbgData starts at BytePtr + 1, which is not on a 4-byte boundary, and 1 + 4 = 5 =
            // SizeBytes.
            get => Underlying.Get<uint>(BytePtr + 1);
            set => Underlying.Set<uint>(BytePtr + 1, value);
        }

        public RadioSmallPacketPayload00(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {}
        public RadioSmallPacketPayload00(byte[] data) : this(new Memory<byte>(data), 0) {}
        public RadioSmallPacketPayload00() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string ind = new string(' ', indent);
            StringBuilder sb = new StringBuilder();
            // The label is padded to SizeBits, which is 40 here, giving the same 40-character
            // label column that the other structures' PrettyPrint methods produce.
            sb.AppendFormat((ind + "dbgIndex:").PadRight(SizeBits) + "{0,-30} # u8\n", hex ? $"0x{dbgIndex:X2}" : (object)dbgIndex );
            // X8 gives eight hex digits, so dbgData = 255 prints as 0x000000FF.
            sb.AppendFormat((ind + "dbgData:").PadRight(SizeBits) + "{0,-30} # u32\n", hex ? $"0x{dbgData:X8}" : (object)dbgData );
            return sb.ToString().Trim('\n');
        }
    }
}
