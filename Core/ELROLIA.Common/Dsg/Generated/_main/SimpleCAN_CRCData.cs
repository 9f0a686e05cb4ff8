/*
 * Lays out 12 bytes of CRC input data: sc_id, the upper 8 bits of a counter, safe_mems, the lower
 * 32 bits of the counter and cpu2_seed. The byte layout differs from the order in the summary:
 * safe_mems sits at offsets 2–3, between the two counter parts. Each property accesses the buffer
 * at BytePtr plus a fixed offset. PrettyPrint lists the fields in layout order.
 */
namespace ELROLIA.Common.Dsg.Generated._main
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using ELROLIA.Common.Util;
    using ByteArrayExtensions = global::Util.ByteArrayExtensions;

    /// <summary>
    /// CRC data of a simple CAN packet
    ///  
    ///  sc_id            = 1 byte
    ///  counter          = 5 bytes (upper 8-bit + lower 32-bit)
    ///  safe_mems        = 2 bytes
    ///  cpu2_seed        = 4 bytes
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class SimpleCAN_CRCData : StructWrapper
    {
        public const int SizeBits = 96;
        public const int SizeBytes = SizeBits / 8;

        protected override int SizeBytesLocal => SizeBytes;

        public byte sc_id
        {
            get => Underlying.Span[BytePtr];
            set => Underlying.Span[BytePtr] = value;
        }

        /// <summary>
        /// The counter is split: combining it means (counter_upper8 &lt;&lt; 32) | counter_lower32.
        /// For example, 0x01 and 0x00000002 give 0x0100000002.
        /// </summary>
        public byte counter_upper8
        {
            get => Underlying.Span[BytePtr + 1];
            set => Underlying.Span[BytePtr + 1] = value;
        }

        /// <summary>
        /// Placing this ushort at offset 2 lets counter_lower32 start on offset 4.
        /// </summary>
        public ushort safe_mems
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 2);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 2, value);
        }

        /// <summary>
        /// Holds only the low 32 bits; this class does not carry into counter_upper8 when the value
        /// wraps.
        /// </summary>
        public uint counter_lower32
        {
            get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 4);
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 4, value);
        }

        /// <summary>
        /// Bytes 8–11 end the 12-byte block.
        /// </summary>
        public uint cpu2_seed
        {
            get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 8);
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 8, value);
        }

        public SimpleCAN_CRCData(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            
        }

        public SimpleCAN_CRCData(byte[] data) : this(new Memory<byte>(data), 0) { }

        /// <summary>
        /// Allocates exactly 12 zeroed bytes, matching SizeBytes.
        /// </summary>
        public SimpleCAN_CRCData() : this(new Memory<byte>(new byte[12]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string indentString = new String(' ', indent);
            var sb = new System.Text.StringBuilder();
			
            // In hex mode, byte fields use X2, so sc_id 5 prints as 0x05.
            sb.AppendFormat((indentString + "sc_id:").PadRight(40) + "{0,-30} # u8\n", hex ? "0x" + sc_id.ToString("X2") : sc_id);
			sb.AppendFormat((indentString + "counter_upper8:").PadRight(40) + "{0,-30} # u8\n", hex ? "0x" + counter_upper8.ToString("X2") : counter_upper8);
			sb.AppendFormat((indentString + "safe_mems:").PadRight(40) + "{0,-30} # u16\n", hex ? "0x" + safe_mems.ToString("X4") : safe_mems);
			sb.AppendFormat((indentString + "counter_lower32:").PadRight(40) + "{0,-30} # u32\n", hex ? "0x" + counter_lower32.ToString("X8") : counter_lower32);
			sb.AppendFormat((indentString + "cpu2_seed:").PadRight(40) + "{0,-30} # u32\n", hex ? "0x" + cpu2_seed.ToString("X8") : cpu2_seed);

            return sb.ToString().Trim('\n');
        }
    }
}
