/*
 * Maps a packed 31-byte firmware update request onto a byte buffer: a 12-byte extended header,
 * then three single bytes and four 32-bit values with no alignment padding. The scalar properties
 * read and write the buffer at fixed byte offsets from BytePtr on every access, so nothing is
 * cached and the buffer is the only state. Two fields are exposed as enums over their raw
 * integers. PrettyPrint prints the header block and then one aligned line per field.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;

namespace Util.Garvevex.main_cmds
{
    /// <summary>
    /// Represents a CPP struct:
    /// <code>
    /// struct CynotoRequestBBLUpdateFirmware_Data
    /// {
    ///     CynotoHeaderReqExtended header; //sizeof(header) == 12 bytes
    ///     uint8_t cpu; //sizeof(cpu) == 1 bytes
    ///     uint8_t flags; //sizeof(flags) == 1 bytes
    ///     uint8_t pad_val; //sizeof(pad_val) == 1 bytes
    ///     uint32_t reset_magic; //sizeof(reset_magic) == 4 bytes
    ///     uint32_t flash_addr; //sizeof(flash_addr) == 4 bytes
    ///     uint32_t length; //sizeof(length) == 4 bytes
    ///     uint32_t data_crc; //sizeof(data_crc) == 4 bytes
    /// };
    /// </code>
    /// </summary>
    public class CynotoRequestBBLUpdateFirmware_Data : StructWrapper
    {
        /// <summary>
        /// The offsets are tight: 12 + 1 + 1 + 1 + 4 × 4 = 31 bytes, or 248 bits, with data_crc
        /// taking bytes 27 to 30.
        /// </summary>
        public const int SizeBits = 248;
        public const int SizeBytes = 31;
        protected override int SizeBytesLocal => SizeBytes;

        private readonly CynotoHeaderReqExtended?                           _header; //header

        //CynotoHeaderReqExtended header; sizeof(header) == 12 bytes
        public CynotoHeaderReqExtended header => _header!;  
        //uint8_t cpu; sizeof(cpu) == 1 bytes
        public byte cpu
        {
            get => Underlying.Span[BytePtr + 12];
            set => Underlying.Span[BytePtr + 12] = value;
        }
        //uint8_t flags; sizeof(flags) == 1 bytes
        public BBL_UF_FLAGS flags
        {
            // Any byte converts to BBL_UF_FLAGS without a range check, so values the enum does not
            // name still round-trip unchanged.
            get => (BBL_UF_FLAGS)Underlying.Span[BytePtr + 13];
            set => Underlying.Span[BytePtr + 13] = (byte)value;
        }
        //uint8_t pad_val; sizeof(pad_val) == 1 bytes
        public byte pad_val
        {
            get => Underlying.Span[BytePtr + 14];
            set => Underlying.Span[BytePtr + 14] = value;
        }
        //uint32_t reset_magic; sizeof(reset_magic) == 4 bytes
        public RESET_MAGIC_TYPE reset_magic
        {
            // reset_magic begins at byte 15, directly after the three single bytes, so the four
            // uint fields start at odd offsets: 15, 19, 23 and 27.
            get => (RESET_MAGIC_TYPE)ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 15);
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 15, (uint)value);
        }
        //uint32_t flash_addr; sizeof(flash_addr) == 4 bytes
        public uint flash_addr
        {
            get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 19);
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 19, value);
        }
        //uint32_t length; sizeof(length) == 4 bytes
        public uint length
        {
            get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 23);
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 23, value);
        }
        //uint32_t data_crc; sizeof(data_crc) == 4 bytes
        public uint data_crc
        {
            get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 27);
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 27, value);
        }

        public CynotoRequestBBLUpdateFirmware_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {            
            // The header starts at the same bit as this struct, so it covers bytes 0 to 11. Its
            // own length field is separate from the length property at byte 23.
            _header = new CynotoHeaderReqExtended(underlying, bitIdx);
        }

        public CynotoRequestBBLUpdateFirmware_Data() : this(new byte[SizeBytes], 0) {}

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var pad = new string(' ', indent);
            var builder = new StringBuilder();
            builder.AppendLine($"{pad}header: # CynotoHeaderReqExtended");
            builder.AppendLine($"{header.PrettyPrint(indent+2, hex)}");
            // Each line pads the label to 40 columns, left-aligns the value in 30 columns and ends
            // with the field's C type tag.
            builder.AppendFormat((pad + "cpu:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{cpu:X2}" : cpu);
            // In hex mode the enum is cast back to its integer so that X2 formats the raw byte.
            // Otherwise the enum's own string form is printed.
            builder.AppendFormat((pad + "flags:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)flags:X2}" : flags);
            builder.AppendFormat((pad + "pad_val:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{pad_val:X2}" : pad_val);
            // As with flags, hex mode casts back to uint so that X8 shows all four bytes of the
            // raw value.
            builder.AppendFormat((pad + "reset_magic:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{(uint)reset_magic:X8}" : reset_magic);
            builder.AppendFormat((pad + "flash_addr:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{flash_addr:X8}" : flash_addr);
            builder.AppendFormat((pad + "length:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{length:X8}" : length);
            builder.AppendFormat((pad + "data_crc:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{data_crc:X8}" : data_crc);
            return builder.ToString().Trim('\n')!;
        }

    }

}
