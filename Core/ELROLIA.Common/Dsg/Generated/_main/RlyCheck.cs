/*
 * Overlays 8 bytes of a buffer with four ushort relay-check counters at offsets 0, 2, 4 and 6.
 * Each property reads and writes its two bytes at BytePtr plus its offset, so the object holds no
 * values of its own. PrettyPrint formats all four fields, pad included, as aligned lines.
 */
namespace ELROLIA.Common.Dsg.Generated._main
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using ELROLIA.Common.Util;
    using ByteArrayExtensions = global::Util.ByteArrayExtensions;

    /// <summary>
    /// Holds counters of the relay checks.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class RlyCheck : StructWrapper
    {
        /// <summary>
        /// Four ushorts at 2 bytes each fill exactly 8 bytes; SizeBytesLocal repeats the same value
        /// as a literal.
        /// </summary>
        public const int SizeBits = 8 * 8;
        public const int SizeBytes = SizeBits / 8;

        protected override int SizeBytesLocal => 8;

        public ushort count_since_change
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr, value);
        }

        public ushort error_counter
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 2);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 2, value);
        }

        public ushort nocheck_counter
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 4);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 4, value);
        }

        /// <summary>
        /// pad is part of the 8-byte size and is exposed and printed like the counters.
        /// </summary>
        public ushort pad
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 6);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 6, value);
        }

        public RlyCheck(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            
        }

        /// <summary>
        /// Wraps the caller's array directly, with field 0 at array index 0.
        /// </summary>
        public RlyCheck(byte[] data) : this(new Memory<byte>(data), 0) { }

        public RlyCheck() : this(new Memory<byte>(new byte[8]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string indentString = new String(' ', indent);
            var sb = new System.Text.StringBuilder();
			
            // The label is padded to 40 characters and the value to 30, then the type tag # u16 is
            // appended.
            sb.AppendFormat((indentString + "count_since_change:").PadRight(40) + "{0,-30} # u16\n", hex ? "0x" + count_since_change.ToString("X4") : count_since_change);
			sb.AppendFormat((indentString + "error_counter:").PadRight(40) + "{0,-30} # u16\n", hex ? "0x" + error_counter.ToString("X4") : error_counter);
			sb.AppendFormat((indentString + "nocheck_counter:").PadRight(40) + "{0,-30} # u16\n", hex ? "0x" + nocheck_counter.ToString("X4") : nocheck_counter);
			sb.AppendFormat((indentString + "pad:").PadRight(40) + "{0,-30} # u16\n", hex ? "0x" + pad.ToString("X4") : pad);

            return sb.ToString().Trim('\n');
        }
    }
}
