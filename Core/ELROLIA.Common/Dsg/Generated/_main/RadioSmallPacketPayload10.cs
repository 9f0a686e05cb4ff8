/*
 * Views 5 bytes of a buffer as a radio payload: a one-byte rptDelay, then safe_m2 and safe_m3 as
 * ushorts at byte offsets 1 and 3. The properties read and write the buffer at BytePtr plus their
 * offset and keep no copies of the values. PrettyPrint turns the three fields into aligned text in
 * layout order.
 */
namespace ELROLIA.Common.Dsg.Generated._main
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using ELROLIA.Common.Util;
    using ByteArrayExtensions = global::Util.ByteArrayExtensions;

    /// <summary>
    /// Radio small packet payload 10 (5 bytes).
    /// rptDelay = 1 byte
    /// safe_m2 = 2 bytes
    /// safe_m3 = 2 bytes
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class RadioSmallPacketPayload10 : StructWrapper
    {
        public const int SizeBits = 40;
        public const int SizeBytes = 5;

        /// <summary>
        /// This must agree with SizeBytes and with the last field, which ends at offset 3 + 2 = 5.
        /// </summary>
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

        public ushort safe_m3
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 3);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 3, value);
        }

        public RadioSmallPacketPayload10(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            
        }

        public RadioSmallPacketPayload10(byte[] data) : this(new Memory<byte>(data), 0) { }

        /// <summary>
        /// Allocates a fresh zero-filled 5-byte array, so every field reads 0 until it is set.
        /// </summary>
        public RadioSmallPacketPayload10() : this(new Memory<byte>(new byte[5]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string indentString = new String(' ', indent);
            var sb = new System.Text.StringBuilder();
			
            // Example: with hex set and rptDelay 10, the value column shows 0x0A. Without hex it
            // shows 10, left-aligned in a 30-character column after the label, which is padded to
            // 40.
            sb.AppendFormat((indentString + "rptDelay:").PadRight(SizeBits) + "{0,-30} # u8\n", hex ? "0x" + rptDelay.ToString("X2") : rptDelay);
			sb.AppendFormat((indentString + "safe_m2:").PadRight(SizeBits) + "{0,-30} # u16\n", hex ? "0x" + safe_m2.ToString("X4") : safe_m2);
			sb.AppendFormat((indentString + "safe_m3:").PadRight(SizeBits) + "{0,-30} # u16\n", hex ? "0x" + safe_m3.ToString("X4") : safe_m3);

            return sb.ToString().Trim('\n');
        }
    }
}
