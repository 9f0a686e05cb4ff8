/*
 * Wraps a 44-byte record whose only accessor is a UnitInfoHeader view at its start, and
 * PrettyPrint prints just that header.
 */
using System;
using System.Text;
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Util;

#pragma warning disable CS1591

namespace ELROLIA.Common.Dsg.Generated._main
{
    // Struct wrapper for: UnitInfoType1
    public class UnitInfoType1 : StructWrapper
    {
        /// <summary>
        /// 352 bits = 44 bytes; the byte count comes from SizeBytes even though only the header is
        /// exposed.
        /// </summary>
        public const int SizeBits = 352;
        public const int SizeBytes = 44;

        protected override int SizeBytesLocal => SizeBytes;

        public UnitInfoHeader header { get; }

        public UnitInfoType1(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            // Placed at bitIdx itself, with no added offset.
            header = new UnitInfoHeader(underlying, bitIdx);
        }

        public UnitInfoType1(byte[] data) : this(new Memory<byte>(data), 0) { }
        /// <summary>
        /// Allocates a zero-filled 44-byte buffer.
        /// </summary>
        public UnitInfoType1() : this(new Memory<byte>(new byte[44]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string pad    = new string(' ', indent);
            var    sb     = new StringBuilder();
            sb.AppendLine($"{pad}header: # UnitInfoHeader");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }
}
