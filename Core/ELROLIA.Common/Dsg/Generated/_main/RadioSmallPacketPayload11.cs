/*
 * Lays a 5-byte radio payload over a byte buffer: rptDelay in byte 0, safe_m2 in bytes 1–2 and
 * nonsafeMemRpt_m1 in bytes 3–4. The accessors go straight to the buffer at BytePtr plus a fixed
 * offset. PrettyPrint lists the fields as padded label–value lines tagged with their wire type.
 */
namespace ELROLIA.Common.Dsg.Generated._main
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using ELROLIA.Common.Util;
    using ByteArrayExtensions = global::Util.ByteArrayExtensions;

    /// <summary>
    /// Radio small packet payload 11 (5 bytes).
    /// rptDelay = 1 byte
    /// safe_m2 = 2 bytes
    /// nonsafeMemRpt_m1 = 2 bytes
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class RadioSmallPacketPayload11 : StructWrapper
    {
        public const int SizeBits = 40;
        public const int SizeBytes = 5;

        protected override int SizeBytesLocal => 5;

        public byte rptDelay
        {
            get => Underlying.Span[BytePtr];
            set => Underlying.Span[BytePtr] = value;
        }

        public ushort safe_m2
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 1);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 1, value);
        }

        public ushort nonsafeMemRpt_m1
        {
            // Offset 3 places this field after rptDelay (1 byte) and safe_m2 (2 bytes).
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 3);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 3, value);
        }

        public RadioSmallPacketPayload11(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            
        }

        /// <summary>
        /// The array is wrapped in place, not copied, and its length is not checked here.
        /// </summary>
        public RadioSmallPacketPayload11(byte[] data) : this(new Memory<byte>(data), 0) { }

        public RadioSmallPacketPayload11() : this(new Memory<byte>(new byte[5]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string indentString = new String(' ', indent);
            var sb = new System.Text.StringBuilder();
			
            sb.AppendFormat((indentString + "rptDelay:").PadRight(SizeBits) + "{0,-30} # u8\n", hex ? "0x" + rptDelay.ToString("X2") : rptDelay);
			sb.AppendFormat((indentString + "safe_m2:").PadRight(SizeBits) + "{0,-30} # u16\n", hex ? "0x" + safe_m2.ToString("X4") : safe_m2);
			sb.AppendFormat((indentString + "nonsafeMemRpt_m1:").PadRight(SizeBits) + "{0,-30} # u16\n", hex ? "0x" + nonsafeMemRpt_m1.ToString("X4") : nonsafeMemRpt_m1);

            // Each AppendFormat line ends in \n, and Trim removes the last one so that callers
            // nesting this output decide on the line breaks.
            return sb.ToString().Trim('\n');
        }
    }
}
