/*
 * Maps a 10-byte record of five consecutive 16-bit fields onto a shared buffer, at even byte
 * offsets 0 to 8 from BytePtr. Each getter reads and each setter writes the underlying memory
 * directly, so changes appear in any other view of the same bytes. The constructors wrap existing
 * memory at a bit offset, wrap a whole array from offset 0, or allocate a fresh zeroed buffer.
 * PrettyPrint renders every field as an aligned line with a u16 type tag.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main
{
    public class C2C_CPU2NonCRCDataInEnd1 : StructWrapper
    {
        /************ Size ************/

        public const int SizeBits = sizeof(ushort) * 8 * 5;
        /// <summary>
        /// Five ushorts: 5 × 2 = 10 bytes, or 80 bits.
        /// </summary>
        public const int SizeBytes = sizeof(ushort) * 5;
        protected override int SizeBytesLocal => C2C_CPU2NonCRCDataInEnd1.SizeBytes;

        /************ Fields ************/


        public ushort gbc_safe_mem_dbg
        {
            get => Underlying.Get<ushort>(BytePtr + 0);
            set => Underlying.Set<ushort>(BytePtr + 0, value);
        }

        public ushort gbc_timestamp
        {
            get => Underlying.Get<ushort>(BytePtr + 2);
            set => Underlying.Set<ushort>(BytePtr + 2, value);
        }

        public ushort age
        {
            get => Underlying.Get<ushort>(BytePtr + 4);
            set => Underlying.Set<ushort>(BytePtr + 4, value);
        }

        /// <summary>
        /// Offset 6 sits between age and gbc_tx_chaskey. Its value is stored and printed like any
        /// other field.
        /// </summary>
        public ushort pad1
        {
            get => Underlying.Get<ushort>(BytePtr + 6);
            set => Underlying.Set<ushort>(BytePtr + 6, value);
        }

        /// <summary>
        /// The last field takes bytes 8–9 and ends exactly at SizeBytes.
        /// </summary>
        public ushort gbc_tx_chaskey
        {
            get => Underlying.Get<ushort>(BytePtr + 8);
            set => Underlying.Set<ushort>(BytePtr + 8, value);
        }

        /************ Struct Decoding ************/

        public C2C_CPU2NonCRCDataInEnd1(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }

        public C2C_CPU2NonCRCDataInEnd1(byte[] data) : this(new Memory<byte>(data), 0)
        {
        }

        public C2C_CPU2NonCRCDataInEnd1() : this(new byte[C2C_CPU2NonCRCDataInEnd1.SizeBytes])
        {
        }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var prefix = new string(' ', indent);
            var sb = new StringBuilder();
            // The indent plus label is padded to 40 characters and the value to 30, so fields line
            // up in columns. Hex uses four digits to match u16.
            sb.AppendFormat((prefix + "gbc_safe_mem_dbg:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.gbc_safe_mem_dbg:X4}" : (object)this.gbc_safe_mem_dbg);
            sb.AppendFormat((prefix + "gbc_timestamp:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.gbc_timestamp:X4}" : (object)this.gbc_timestamp);
            sb.AppendFormat((prefix + "age:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.age:X4}" : (object)this.age);
            sb.AppendFormat((prefix + "pad1:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.pad1:X4}" : (object)this.pad1);
            sb.AppendFormat((prefix + "gbc_tx_chaskey:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.gbc_tx_chaskey:X4}" : (object)this.gbc_tx_chaskey);
            // Trimming removes the newline after the last field line, so the result ends with that
            // line's type tag.
            return sb.ToString().Trim('\n');

        }

    }

}
