/*
 * Maps an 8-byte block with the same first four fields as SimpleCAN_CRCData, at the same offsets
 * 0, 1, 2 and 4, each with an _inv suffix, and no cpu2_seed. The properties only store and load
 * raw values at BytePtr plus an offset. Nothing here computes an inversion, so callers must supply
 * the inverted values themselves. PrettyPrint lists the four fields.
 */
namespace ELROLIA.Common.Dsg.Generated._main
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using ELROLIA.Common.Util;
    using ByteArrayExtensions = global::Util.ByteArrayExtensions;

    /// <summary>
    /// Inverted CRC data of a simple CAN packet
    ///  
    ///  sc_id_inv        = 1 byte
    ///  counter_inv      = 5 bytes (upper 8-bit + lower 32-bit)
    ///  safe_mems_inv    = 2 bytes
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class SimpleCAN_CRCData_CPU2 : StructWrapper
    {
        /// <summary>
        /// 8 bytes, which is SimpleCAN_CRCData's 12 bytes without the trailing 4-byte seed.
        /// </summary>
        public const int SizeBits = 64;
        public const int SizeBytes = 8;

        protected override int SizeBytesLocal => 8;

        public byte sc_id_inv
        {
            get => Underlying.Span[BytePtr];
            set => Underlying.Span[BytePtr] = value;
        }

        /// <summary>
        /// The upper 8 bits of the inverted counter; the lower 32 bits are at offset 4.
        /// </summary>
        public byte counter_upper8_inv
        {
            get => Underlying.Span[BytePtr + 1];
            set => Underlying.Span[BytePtr + 1] = value;
        }

        public ushort safe_mems_inv
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 2);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 2, value);
        }

        /// <summary>
        /// Covers bytes 4–7 and ends the block.
        /// </summary>
        public uint counter_lower32_inv
        {
            get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 4);
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 4, value);
        }

        public SimpleCAN_CRCData_CPU2(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            
        }

        public SimpleCAN_CRCData_CPU2(byte[] data) : this(new Memory<byte>(data), 0) { }

        /// <summary>
        /// A fresh zeroed buffer, so the _inv fields read 0 until set.
        /// </summary>
        public SimpleCAN_CRCData_CPU2() : this(new Memory<byte>(new byte[8]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string indentString = new String(' ', indent);
            var sb = new System.Text.StringBuilder();
			
            // Each value is shown in a 30-character column after a 40-character label, with hex
            // widths X2, X4 and X8 matching the field size.
            sb.AppendFormat((indentString + "sc_id_inv:").PadRight(40) + "{0,-30} # u8\n", hex ? "0x" + sc_id_inv.ToString("X2") : sc_id_inv);
			sb.AppendFormat((indentString + "counter_upper8_inv:").PadRight(40) + "{0,-30} # u8\n", hex ? "0x" + counter_upper8_inv.ToString("X2") : counter_upper8_inv);
			sb.AppendFormat((indentString + "safe_mems_inv:").PadRight(40) + "{0,-30} # u16\n", hex ? "0x" + safe_mems_inv.ToString("X4") : safe_mems_inv);
			sb.AppendFormat((indentString + "counter_lower32_inv:").PadRight(40) + "{0,-30} # u32\n", hex ? "0x" + counter_lower32_inv.ToString("X8") : counter_lower32_inv);

            return sb.ToString().Trim('\n');
        }
    }
}
