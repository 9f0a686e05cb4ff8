/*
 * Splits a 16-byte status block into four SrOneChannel views laid end to end at bit offsets 0, 32,
 * 64 and 96, which are bytes 0, 4, 8 and 12. All four read and write the caller's memory directly.
 * PrettyPrint prints them in that order with two extra spaces of indent.
 */
using System;
using System.Text;
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Util;

#pragma warning disable CS1591

namespace ELROLIA.Common.Dsg.Generated._main
{
    // Struct wrapper for: SrRawStatus
    public class SrRawStatus : StructWrapper
    {
        /// <summary>
        /// 128 bits = 16 bytes, leaving exactly 4 bytes per channel.
        /// </summary>
        public const int SizeBits = 128;
        public const int SizeBytes = 16;

        protected override int SizeBytesLocal => SizeBytes;

        public SrOneChannel sr1A { get; }

        public SrOneChannel sr1B { get; }

        public SrOneChannel sr2A { get; }

        public SrOneChannel sr2B { get; }

        public SrRawStatus(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            sr1A = new SrOneChannel(underlying, bitIdx);
            // Offsets step by 32 bits; changing one without the others would make neighbouring
            // channels overlap.
            sr1B = new SrOneChannel(underlying, 32 + bitIdx);
            sr2A = new SrOneChannel(underlying, 64 + bitIdx);
            sr2B = new SrOneChannel(underlying, 96 + bitIdx);
        }

        public SrRawStatus(byte[] data) : this(new Memory<byte>(data), 0) { }
        /// <summary>
        /// Allocates a zero-filled 16-byte array.
        /// </summary>
        public SrRawStatus() : this(new Memory<byte>(new byte[16]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string pad    = new string(' ', indent);
            var    sb     = new StringBuilder();
            sb.AppendLine($"{pad}sr1A: # SrOneChannel");
            sb.AppendLine($"{sr1A.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}sr1B: # SrOneChannel");
            sb.AppendLine($"{sr1B.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}sr2A: # SrOneChannel");
            sb.AppendLine($"{sr2A.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}sr2B: # SrOneChannel");
            sb.AppendLine($"{sr2B.PrettyPrint(indent + 2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }
}
