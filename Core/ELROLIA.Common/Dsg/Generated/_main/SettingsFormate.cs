/*
 * Reads and writes a 4-byte settings header in a buffer: two single-byte fields, length and
 * blockIndex, followed by the ushort reserver at offset 2. The properties index the buffer at
 * BytePtr plus their offset. PrettyPrint lists the three fields.
 */
namespace ELROLIA.Common.Dsg.Generated._main
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using ELROLIA.Common.Util;
    using ByteArrayExtensions = global::Util.ByteArrayExtensions;

    [ExcludeFromCodeCoverage]
    public class SettingsFormate : StructWrapper
    {
        public const int SizeBits = 32;
        public const int SizeBytes = 4;

        protected override int SizeBytesLocal => 4;

        /// <summary>
        /// A single byte, so length can only hold 0–255.
        /// </summary>
        public byte length
        {
            get => Underlying.Span[BytePtr];
            set => Underlying.Span[BytePtr] = value;
        }

        public byte blockIndex
        {
            get => Underlying.Span[BytePtr + 1];
            set => Underlying.Span[BytePtr + 1] = value;
        }

        /// <summary>
        /// Covers bytes 2–3 and fills out the 4-byte size.
        /// </summary>
        public ushort reserver
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 2);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 2, value);
        }

        public SettingsFormate(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            
        }

        public SettingsFormate(byte[] data) : this(new Memory<byte>(data), 0) { }

        /// <summary>
        /// Zero-filled 4-byte buffer, so length, blockIndex and reserver all read 0 until set.
        /// </summary>
        public SettingsFormate() : this(new Memory<byte>(new byte[4]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string indentString = new String(' ', indent);
            var sb = new System.Text.StringBuilder();
			
            sb.AppendFormat((indentString + "length:").PadRight(40) + "{0,-30} # u8\n", hex ? "0x" + length.ToString("X2") : length);
			sb.AppendFormat((indentString + "blockIndex:").PadRight(40) + "{0,-30} # u8\n", hex ? "0x" + blockIndex.ToString("X2") : blockIndex);
			sb.AppendFormat((indentString + "reserver:").PadRight(40) + "{0,-30} # u16\n", hex ? "0x" + reserver.ToString("X4") : reserver);

            return sb.ToString().Trim('\n');
        }
    }
}
