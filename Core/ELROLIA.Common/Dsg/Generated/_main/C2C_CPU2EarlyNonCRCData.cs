/*
 * Wraps a 4-byte record holding one 32-bit field, radio_chaskey, read and written in place at
 * BytePtr in a shared buffer. PrettyPrint shows it as one aligned line, in decimal or eight-digit
 * hex.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main
{
    public class C2C_CPU2EarlyNonCRCData : StructWrapper
    {
        /************ Size ************/

        public const int SizeBits = sizeof(uint) * 8;
        /// <summary>
        /// One uint, so 4 bytes and 32 bits.
        /// </summary>
        public const int SizeBytes = sizeof(uint);
        protected override int SizeBytesLocal => C2C_CPU2EarlyNonCRCData.SizeBytes;

        /************ Fields ************/


        public uint radio_chaskey
        {
            get => Underlying.Get<uint>(BytePtr + 0);
            set => Underlying.Set<uint>(BytePtr + 0, value);
        }

        /************ Struct Decoding ************/

        public C2C_CPU2EarlyNonCRCData(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }

        public C2C_CPU2EarlyNonCRCData(byte[] data) : this(new Memory<byte>(data), 0)
        {
        }

        /// <summary>
        /// Allocates a zeroed 4-byte buffer, so radio_chaskey reads 0 until set.
        /// </summary>
        public C2C_CPU2EarlyNonCRCData() : this(new byte[C2C_CPU2EarlyNonCRCData.SizeBytes])
        {
        }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var prefix = new string(' ', indent);
            var sb = new StringBuilder();
            // Hex mode pads to eight digits, so 255 becomes 0x000000FF.
            sb.AppendFormat((prefix + "radio_chaskey:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.radio_chaskey:X8}" : (object)this.radio_chaskey);
            return sb.ToString().Trim('\n');

        }

    }

}
