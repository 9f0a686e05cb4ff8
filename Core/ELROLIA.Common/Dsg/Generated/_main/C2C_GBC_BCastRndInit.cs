/*
 * Maps a 16-byte record of four 32-bit fields onto a shared buffer, at byte offsets 0, 4, 8 and 12
 * from BytePtr, and reads and writes them in place. PrettyPrint prints each field as an aligned
 * line tagged u32, in decimal or eight-digit hex.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main
{
    public class C2C_GBC_BCastRndInit : StructWrapper
    {
        /************ Size ************/

        public const int SizeBits = sizeof(byte) * 8 * 16;
        /// <summary>
        /// Four uints: 4 × 4 = 16 bytes, or 128 bits.
        /// </summary>
        public const int SizeBytes = sizeof(byte) * 16;
        protected override int SizeBytesLocal => C2C_GBC_BCastRndInit.SizeBytes;

        /************ Fields ************/


        public uint id_code
        {
            get => Underlying.Get<uint>(BytePtr + 0);
            set => Underlying.Set<uint>(BytePtr + 0, value);
        }

        public uint session_random
        {
            get => Underlying.Get<uint>(BytePtr + 4);
            set => Underlying.Set<uint>(BytePtr + 4, value);
        }

        public uint session_counter
        {
            get => Underlying.Get<uint>(BytePtr + 8);
            set => Underlying.Set<uint>(BytePtr + 8, value);
        }

        /// <summary>
        /// This field is 32 bits wide at offset 12, while C2C_GBC_BCastData stores a field of the
        /// same name in 16 bits.
        /// </summary>
        public uint time_ref_tx
        {
            get => Underlying.Get<uint>(BytePtr + 12);
            set => Underlying.Set<uint>(BytePtr + 12, value);
        }

        /************ Struct Decoding ************/

        public C2C_GBC_BCastRndInit(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }

        /// <summary>
        /// Wraps the caller's array from bit 0 without copying, so reads see the array's current
        /// bytes.
        /// </summary>
        public C2C_GBC_BCastRndInit(byte[] data) : this(new Memory<byte>(data), 0)
        {
        }

        public C2C_GBC_BCastRndInit() : this(new byte[C2C_GBC_BCastRndInit.SizeBytes])
        {
        }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var prefix = new string(' ', indent);
            var sb = new StringBuilder();
            // Hex mode uses eight digits, so 1 prints as 0x00000001.
            sb.AppendFormat((prefix + "id_code:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.id_code:X8}" : (object)this.id_code);
            sb.AppendFormat((prefix + "session_random:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.session_random:X8}" : (object)this.session_random);
            sb.AppendFormat((prefix + "session_counter:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.session_counter:X8}" : (object)this.session_counter);
            sb.AppendFormat((prefix + "time_ref_tx:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.time_ref_tx:X8}" : (object)this.time_ref_tx);
            return sb.ToString().Trim('\n');

        }

    }

}
