/*
 * Overlays three packet layouts (start, middle and end) on one 30-byte region. Each view is built
 * on the same memory at the same bit offset, so all three read and write the same bytes.
 * PrettyPrint lists each view under its type name, with its contents indented two more spaces.
 */
using System;
using System.Text;
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Util;

#pragma warning disable CS1591

namespace ELROLIA.Common.Dsg.Generated._main
{
    public class C2C_NrmlPktVariant : StructWrapper
    {
        /// <summary>
        /// 240 bits equal 30 bytes, matching the buffer the parameterless constructor allocates.
        /// </summary>
        public const int SizeBits = 240;
        public const int SizeBytes = 30;

        protected override int SizeBytesLocal => SizeBytes;

        public NrmlStartPkt start { get; }

        public NrmlMiddlePkt middle { get; }

        public NrmlEndPkt end { get; }

        public C2C_NrmlPktVariant(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            // No offset is added for any of the three views, so they overlap rather than follow
            // one another.
            start = new NrmlStartPkt(underlying, bitIdx);
            middle = new NrmlMiddlePkt(underlying, bitIdx);
            end = new NrmlEndPkt(underlying, bitIdx);
        }

        public C2C_NrmlPktVariant(byte[] data) : this(new Memory<byte>(data), 0) { }
        /// <summary>
        /// A fresh zero-filled 30-byte array, so every view reads zeros until something is written.
        /// </summary>
        public C2C_NrmlPktVariant() : this(new Memory<byte>(new byte[30]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string pad    = new string(' ', indent);
            var    sb     = new StringBuilder();
            sb.AppendLine($"{pad}start: # NrmlStartPkt");
            sb.AppendLine($"{start.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}middle: # NrmlMiddlePkt");
            sb.AppendLine($"{middle.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}end: # NrmlEndPkt");
            sb.AppendLine($"{end.PrettyPrint(indent + 2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }
}
