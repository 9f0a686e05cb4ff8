/*
 * Maps an 18-byte record in a shared buffer. It holds a type byte, a where byte, a nested
 * RadioMisc_Header, and then an unsigned and a signed 32-bit argument. All fields are read and
 * written in place. PrettyPrint prints them in that order, with the header two spaces deeper.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
namespace ELROLIA.Common.Dsg.Generated._main
{
    public class RadioMisc_NOK : StructWrapper
    {
        public const int SizeBits = 144;
        public const int SizeBytes = 18;
        protected override int SizeBytesLocal => SizeBytes;
        public RADIO_MISC_NOK_TYPE type
        {
            get => (RADIO_MISC_NOK_TYPE)Underlying.Get<byte>(BytePtr);
            set => Underlying.Set<byte>(BytePtr, (byte)value);
        }
        public byte where
        {
            get => Underlying.Span[BytePtr + 1];
            set => Underlying.Span[BytePtr + 1] = value;
        }
        public RadioMisc_Header header_of_bad_cmd { get; }
        /// <summary>
        /// header_of_bad_cmd starts at bit 16 (byte 2) and this field at byte 10, so the header
        /// spans 8 bytes. arg_unsigned (bytes 10–13) and arg_signed (bytes 14–17) do not sit on
        /// 4-byte boundaries, and they end exactly at SizeBytes 18.
        /// </summary>
        public uint arg_unsigned
        {
            get => Underlying.Get<uint>(BytePtr + 10);
            set => Underlying.Set<uint>(BytePtr + 10, value);
        }
        public int arg_signed
        {
            get => Underlying.Get<int>(BytePtr + 14);
            set => Underlying.Set<int>(BytePtr + 14, value);
        }
        public RadioMisc_NOK(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            header_of_bad_cmd = new RadioMisc_Header(underlying, 16 + bitIdx);
        }
        public RadioMisc_NOK(byte[] data) : this(new Memory<byte>(data), 0) { }
        public RadioMisc_NOK() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var sIndt = new string(' ', indent);
            var sb = new StringBuilder();
            sb.AppendFormat((sIndt + "type:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)this.type:X2}" : this.type);
            sb.AppendFormat((sIndt + "where:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.where:X2}" : this.where);
            sb.AppendLine($"{sIndt}header_of_bad_cmd: # RadioMisc_Header");
            sb.AppendLine($"{this.header_of_bad_cmd.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((sIndt + "arg_unsigned:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.arg_unsigned:X8}" : this.arg_unsigned);
            // Hex mode writes the signed value with X8 as its 32-bit two's complement, so -1
            // prints as 0xFFFFFFFF.
            sb.AppendFormat((sIndt + "arg_signed:").PadRight(40) + "{0,-30} # i32\n", hex ? $"0x{this.arg_signed:X8}" : this.arg_signed);
            return sb.ToString().Trim('\n');
        }
    }
}
