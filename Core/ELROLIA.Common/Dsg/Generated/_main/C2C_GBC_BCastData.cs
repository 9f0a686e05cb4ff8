/*
 * Maps a 16-byte record onto a shared buffer: a 32-bit field first, then six 16-bit fields packed
 * at even offsets 4 through 14 from BytePtr. Getters and setters work on the underlying memory in
 * place. The three constructors decide whether that memory is supplied by the caller at a bit
 * offset, is a whole caller array, or is a new zeroed buffer. PrettyPrint emits one aligned line
 * per field, with a width tag and optional hex of matching digit count.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main
{
    public class C2C_GBC_BCastData : StructWrapper
    {
        /************ Size ************/

        public const int SizeBits = sizeof(byte) * 8 * 16;
        /// <summary>
        /// 4 bytes for id_code plus six ushorts of 2 bytes each: 4 + 12 = 16.
        /// </summary>
        public const int SizeBytes = sizeof(byte) * 16;
        protected override int SizeBytesLocal => C2C_GBC_BCastData.SizeBytes;

        /************ Fields ************/


        public uint id_code
        {
            get => Underlying.Get<uint>(BytePtr + 0);
            set => Underlying.Set<uint>(BytePtr + 0, value);
        }

        /// <summary>
        /// Starts at offset 4, right after the 4-byte id_code.
        /// </summary>
        public ushort time_ref_tx
        {
            get => Underlying.Get<ushort>(BytePtr + 4);
            set => Underlying.Set<ushort>(BytePtr + 4, value);
        }

        public ushort safe_data
        {
            get => Underlying.Get<ushort>(BytePtr + 6);
            set => Underlying.Set<ushort>(BytePtr + 6, value);
        }

        /// <summary>
        /// Stored at offset 8 as its own u16, separate from safe_data at offset 6. Nothing here
        /// ties the two values together.
        /// </summary>
        public ushort safe_data_invalid
        {
            get => Underlying.Get<ushort>(BytePtr + 8);
            set => Underlying.Set<ushort>(BytePtr + 8, value);
        }

        public ushort safe_data_age
        {
            get => Underlying.Get<ushort>(BytePtr + 10);
            set => Underlying.Set<ushort>(BytePtr + 10, value);
        }

        public ushort chaskey
        {
            get => Underlying.Get<ushort>(BytePtr + 12);
            set => Underlying.Set<ushort>(BytePtr + 12, value);
        }

        /// <summary>
        /// The last field takes bytes 14–15 and ends at SizeBytes.
        /// </summary>
        public ushort estimated_delay
        {
            get => Underlying.Get<ushort>(BytePtr + 14);
            set => Underlying.Set<ushort>(BytePtr + 14, value);
        }

        /************ Struct Decoding ************/

        public C2C_GBC_BCastData(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }

        public C2C_GBC_BCastData(byte[] data) : this(new Memory<byte>(data), 0)
        {
        }

        /// <summary>
        /// Uses a zeroed 16-byte buffer, so every field reads 0 until set.
        /// </summary>
        public C2C_GBC_BCastData() : this(new byte[C2C_GBC_BCastData.SizeBytes])
        {
        }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var prefix = new string(' ', indent);
            var sb = new StringBuilder();
            // id_code uses eight hex digits and the 16-bit fields use four, matching their sizes.
            sb.AppendFormat((prefix + "id_code:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.id_code:X8}" : (object)this.id_code);
            sb.AppendFormat((prefix + "time_ref_tx:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.time_ref_tx:X4}" : (object)this.time_ref_tx);
            sb.AppendFormat((prefix + "safe_data:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.safe_data:X4}" : (object)this.safe_data);
            sb.AppendFormat((prefix + "safe_data_invalid:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.safe_data_invalid:X4}" : (object)this.safe_data_invalid);
            sb.AppendFormat((prefix + "safe_data_age:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.safe_data_age:X4}" : (object)this.safe_data_age);
            sb.AppendFormat((prefix + "chaskey:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.chaskey:X4}" : (object)this.chaskey);
            sb.AppendFormat((prefix + "estimated_delay:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.estimated_delay:X4}" : (object)this.estimated_delay);
            // Removes the newline after the last line.
            return sb.ToString().Trim('\n');

        }

    }

}
