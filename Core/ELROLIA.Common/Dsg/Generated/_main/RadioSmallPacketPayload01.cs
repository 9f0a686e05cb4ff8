/*
 * Maps a 5-byte radio payload onto a byte buffer: a one-byte rptDelay followed by two ushort
 * fields at byte offsets 1 and 3. Each property works on the buffer at BytePtr plus a fixed
 * offset, with no field cached in the object. PrettyPrint reads the three properties in layout
 * order and renders one aligned text line per field.
 */
namespace ELROLIA.Common.Dsg.Generated._main
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using ELROLIA.Common.Util;
    using ByteArrayExtensions = global::Util.ByteArrayExtensions;

    /// <summary>
    /// Radio small packet payload 01 (5 bytes).
    /// rptDelay = 1 byte
    /// nonsafeMemRpt_m1 = 2 bytes
    /// nonsafeMemRpt_m2 = 2 bytes
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class RadioSmallPacketPayload01 : StructWrapper
    {
        /// <summary>
        /// SizeBits also serves as the label column width in PrettyPrint, so changing it changes
        /// the printed layout as well as the size.
        /// </summary>
        public const int SizeBits = 40;
        public const int SizeBytes = 5;

        protected override int SizeBytesLocal => 5;

        public byte rptDelay
        {
            get => Underlying.Span[BytePtr];
            set => Underlying.Span[BytePtr] = value;
        }

        public ushort nonsafeMemRpt_m1
        {
            // The ushort starts at odd offset 1 with no padding after rptDelay, so it covers bytes
            // 1–2 and the next field covers bytes 3–4.
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 1);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 1, value);
        }

        public ushort nonsafeMemRpt_m2
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 3);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 3, value);
        }

        public RadioSmallPacketPayload01(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            
        }

        /// <summary>
        /// new Memory&lt;byte&gt;(data) wraps the caller's array without copying it, so setters
        /// write straight into that array.
        /// </summary>
        public RadioSmallPacketPayload01(byte[] data) : this(new Memory<byte>(data), 0) { }

        public RadioSmallPacketPayload01() : this(new Memory<byte>(new byte[5]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string indentString = new String(' ', indent);
            var sb = new System.Text.StringBuilder();
			
            sb.AppendFormat((indentString + "rptDelay:").PadRight(SizeBits) + "{0,-30} # u8\n", hex ? "0x" + rptDelay.ToString("X2") : rptDelay);
			sb.AppendFormat((indentString + "nonsafeMemRpt_m1:").PadRight(SizeBits) + "{0,-30} # u16\n", hex ? "0x" + nonsafeMemRpt_m1.ToString("X4") : nonsafeMemRpt_m1);
			sb.AppendFormat((indentString + "nonsafeMemRpt_m2:").PadRight(SizeBits) + "{0,-30} # u16\n", hex ? "0x" + nonsafeMemRpt_m2.ToString("X4") : nonsafeMemRpt_m2);

            // Trim('\n') drops the newline that ends the last field line.
            return sb.ToString().Trim('\n');
        }
    }
}
