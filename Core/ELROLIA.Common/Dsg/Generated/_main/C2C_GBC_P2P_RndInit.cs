/*
 * Maps a 16-byte record of four 32-bit fields onto a shared buffer, each read and written in
 * place. Two identifiers sit at offsets 0 and 4 from BytePtr, then two random values at 8 and 12.
 * PrettyPrint renders the four fields as aligned u32 lines, in decimal or eight-digit hex.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main
{
    public class C2C_GBC_P2P_RndInit : StructWrapper
    {
        /************ Size ************/

        public const int SizeBits = sizeof(byte) * 8 * 16;
        /// <summary>
        /// Four uints: 16 bytes, or 128 bits.
        /// </summary>
        public const int SizeBytes = sizeof(byte) * 16;
        protected override int SizeBytesLocal => C2C_GBC_P2P_RndInit.SizeBytes;

        /************ Fields ************/

        public uint senders_id_code
        {
            get => Underlying.Get<uint>(BytePtr + 0);
            set => Underlying.Set<uint>(BytePtr + 0, value);
        }

        /// <summary>
        /// Offset 4 comes directly after senders_id_code. Both identifiers come first, then the
        /// sender's and receiver's random values.
        /// </summary>
        public uint receivers_id_code
        {
            get => Underlying.Get<uint>(BytePtr + 4);
            set => Underlying.Set<uint>(BytePtr + 4, value);
        }

        public uint senders_rnd
        {
            get => Underlying.Get<uint>(BytePtr + 8);
            set => Underlying.Set<uint>(BytePtr + 8, value);
        }

        public uint receivers_rnd
        {
            get => Underlying.Get<uint>(BytePtr + 12);
            set => Underlying.Set<uint>(BytePtr + 12, value);
        }

        /************ Struct Decoding ************/

        public C2C_GBC_P2P_RndInit(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }

        /// <summary>
        /// Wraps the caller's array without copying, starting at bit 0.
        /// </summary>
        public C2C_GBC_P2P_RndInit(byte[] data) : this(new Memory<byte>(data), 0)
        {
        }

        /// <summary>
        /// Uses a zeroed 16-byte buffer, so all four fields start at 0.
        /// </summary>
        public C2C_GBC_P2P_RndInit() : this(new byte[C2C_GBC_P2P_RndInit.SizeBytes])
        {
        }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var prefix = new string(' ', indent);
            var sb = new StringBuilder();
            // The indent plus label is padded to 40 characters and the value to 30. With indent 2,
            // two spaces and "senders_id_code:" fill the first 40 columns before the value.
            sb.AppendFormat((prefix + "senders_id_code:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.senders_id_code:X8}" : (object)this.senders_id_code);
            sb.AppendFormat((prefix + "receivers_id_code:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.receivers_id_code:X8}" : (object)this.receivers_id_code);
            sb.AppendFormat((prefix + "senders_rnd:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.senders_rnd:X8}" : (object)this.senders_rnd);
            sb.AppendFormat((prefix + "receivers_rnd:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.receivers_rnd:X8}" : (object)this.receivers_rnd);
            // Trim('\n') drops the newline after the final line.
            return sb.ToString().Trim('\n');

        }

    }

}
