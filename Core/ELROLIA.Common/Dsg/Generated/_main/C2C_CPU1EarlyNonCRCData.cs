/*
 * Exposes a 4-byte record as two 16-bit fields, read and written in place in a shared byte buffer
 * at byte offsets 0 and 2 from BytePtr. Setters change the underlying memory directly, so other
 * wrappers over the same Memory<byte> see the writes. PrettyPrint renders both fields as aligned
 * text lines.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main
{
    public class C2C_CPU1EarlyNonCRCData : StructWrapper
    {
        /************ Size ************/

        public const int SizeBits = sizeof(ushort) * 8 * 2;
        /// <summary>
        /// Two ushorts give 2 × 2 = 4 bytes, and SizeBits is the same size in bits, 32.
        /// </summary>
        public const int SizeBytes = sizeof(ushort) * 2;
        protected override int SizeBytesLocal => C2C_CPU1EarlyNonCRCData.SizeBytes;

        /************ Fields ************/


        public ushort hw_timer_at_tx
        {
            get => Underlying.Get<ushort>(BytePtr + 0);
            set => Underlying.Set<ushort>(BytePtr + 0, value);
        }

        public ushort pad
        {
            get => Underlying.Get<ushort>(BytePtr + 2);
            set => Underlying.Set<ushort>(BytePtr + 2, value);
        }

        /************ Struct Decoding ************/

        public C2C_CPU1EarlyNonCRCData(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }

        public C2C_CPU1EarlyNonCRCData(byte[] data) : this(new Memory<byte>(data), 0)
        {
        }

        /// <summary>
        /// Starts from a freshly allocated zero-filled 4-byte buffer, so both fields read 0 until
        /// set.
        /// </summary>
        public C2C_CPU1EarlyNonCRCData() : this(new byte[C2C_CPU1EarlyNonCRCData.SizeBytes])
        {
        }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var prefix = new string(' ', indent);
            var sb = new StringBuilder();
            // The (object) cast gives both branches of the conditional a common type. Hex mode
            // pads to four digits, so 10 prints as 0x000A.
            sb.AppendFormat((prefix + "hw_timer_at_tx:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.hw_timer_at_tx:X4}" : (object)this.hw_timer_at_tx);
            sb.AppendFormat((prefix + "pad:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.pad:X4}" : (object)this.pad);
            return sb.ToString().Trim('\n');

        }

    }

}
