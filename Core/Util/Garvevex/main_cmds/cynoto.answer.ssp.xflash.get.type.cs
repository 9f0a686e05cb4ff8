/*
 * Maps a 48-byte answer layout onto a byte buffer. Its properties read and write the buffer
 * directly: external-flash size, sector size and type, a big buffer's address and size, log-sector
 * counters and a reserved array. The header and the reserved array are wrapper objects built over
 * the same memory passed to the constructor, at fixed bit offsets, so they and the scalar
 * properties address one block of bytes. PrettyPrint writes the header first, then each scalar
 * field in layout order, then the reserved array, each nested part indented two spaces deeper.
 */
using System;
using System.Text;

namespace Util.Garvevex.main_cmds
{
    using static Util.ByteArrayExtensions;

    public class CynotoAnswerSSP_XFlashGetType_Data : Util.StructWrapper
    {
        /// <summary>
        /// SizeBits is SizeBytes times eight: 0x30 bytes is 0x180 bits. The scalar fields below end
        /// at 0x20, and the four-element reserved array fills 0x20 to 0x30.
        /// </summary>
        public const Int32 SizeBits = 0x00000180;
        public const Int32 SizeBytes = 0x00000030;

        /// <summary>
        /// Both wrappers are created once in the constructor over the caller's memory and bit
        /// index, so they cannot be swapped afterwards.
        /// </summary>
        readonly CynotoHeader header_;
        readonly Util.ArrayWrapper<UInt32> reserved_;
        protected override Int32 SizeBytesLocal { get { return SizeBytes; } }

        public CynotoHeader header { get { return header_ ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoAnswerSSP_XFlashGetType_Data::header()' is null."); } }
        /// <summary>
        /// Offsets are counted from BytePtr. The header takes the bytes before 0x4, the same four
        /// bytes that make up the whole of the header-only data types in this namespace.
        /// </summary>
        public UInt32 xmem_total_size { get { return Underlying.Get<UInt32>(BytePtr + 0x00000004); } set { Underlying.Set<UInt32>(BytePtr + 0x00000004, value); } }
        public UInt32 xmem_sector_size { get { return Underlying.Get<UInt32>(BytePtr + 0x00000008); } set { Underlying.Set<UInt32>(BytePtr + 0x00000008, value); } }
        public UInt16 xmem_flash_type { get { return Underlying.Get<UInt16>(BytePtr + 0x0000000C); } set { Underlying.Set<UInt16>(BytePtr + 0x0000000C, value); } }
        /// <summary>
        /// The layout is packed with no padding. The 16-bit flash type at 0xC is followed directly
        /// by this 32-bit value at 0xE, so it does not start on a four-byte boundary, and every
        /// later field keeps that shift.
        /// </summary>
        public UInt32 big_buffer_addr { get { return Underlying.Get<UInt32>(BytePtr + 0x0000000E); } set { Underlying.Set<UInt32>(BytePtr + 0x0000000E, value); } }
        public UInt32 big_buffer_size { get { return Underlying.Get<UInt32>(BytePtr + 0x00000012); } set { Underlying.Set<UInt32>(BytePtr + 0x00000012, value); } }
        public UInt16 log_flash_first_rawsector { get { return Underlying.Get<UInt16>(BytePtr + 0x00000016); } set { Underlying.Set<UInt16>(BytePtr + 0x00000016, value); } }
        public UInt16 log_flash_num_sectors { get { return Underlying.Get<UInt16>(BytePtr + 0x00000018); } set { Underlying.Set<UInt16>(BytePtr + 0x00000018, value); } }
        public UInt16 log_flash_latest_logsector { get { return Underlying.Get<UInt16>(BytePtr + 0x0000001A); } set { Underlying.Set<UInt16>(BytePtr + 0x0000001A, value); } }
        public UInt32 log_flash_latest_sector_count { get { return Underlying.Get<UInt32>(BytePtr + 0x0000001C); } set { Underlying.Set<UInt32>(BytePtr + 0x0000001C, value); } }
        public Util.ArrayWrapper<UInt32> reserved { get { return reserved_ ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Util.Garvevex.main_cmds.CynotoAnswerSSP_XFlashGetType_Data::reserved()' is null."); } }

        public CynotoAnswerSSP_XFlashGetType_Data(Memory<Byte> underlying, Int32 bitIdx)
            : base(underlying, bitIdx)
        {
            this.header_ = new CynotoHeader(underlying, bitIdx);
            // 0x100 bits is 32 bytes, so the array starts at byte 0x20 from the structure's start,
            // right after log_flash_latest_sector_count (0x1C plus 4). Four UInt32 entries then
            // reach 0x30, which equals SizeBytes. The structure's own bitIdx is added so the array
            // moves with it.
            this.reserved_ = new ArrayWrapper<UInt32>(0x00000100 + bitIdx, underlying, 4);
        }

        /// <summary>
        /// Allocates a zeroed buffer of exactly SizeBytes at bit index 0, so every field reads as
        /// zero until it is set.
        /// </summary>
        public CynotoAnswerSSP_XFlashGetType_Data() : this(new byte[SizeBytes], 0) { }

        #region Object
        public override String PrettyPrint(Int32 indent = 0, Boolean hex = false)
        {
            String indt = new String(' ', indent);
            StringBuilder sb = new StringBuilder();

            sb.AppendLine(@$"{indt}header: # CynotoHeader");
            sb.AppendLine(@$"{header.PrettyPrint(indent + 2, hex)}");
            // Each label is padded to 40 columns and the value is left-aligned in 30, followed by
            // a type tag. With hex, u32 values print as eight hex digits (3000 gives 0x00000BB8)
            // and u16 values as four. The cast to Object lets the conditional choose between a
            // string and a number.
            sb.AppendFormat((indt + "xmem_total_size:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{xmem_total_size:X8}" : (Object) xmem_total_size);
            sb.AppendFormat((indt + "xmem_sector_size:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{xmem_sector_size:X8}" : (Object) xmem_sector_size);
            sb.AppendFormat((indt + "xmem_flash_type:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{xmem_flash_type:X4}" : (Object) xmem_flash_type);
            sb.AppendFormat((indt + "big_buffer_addr:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{big_buffer_addr:X8}" : (Object) big_buffer_addr);
            sb.AppendFormat((indt + "big_buffer_size:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{big_buffer_size:X8}" : (Object) big_buffer_size);
            sb.AppendFormat((indt + "log_flash_first_rawsector:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{log_flash_first_rawsector:X4}" : (Object) log_flash_first_rawsector);
            sb.AppendFormat((indt + "log_flash_num_sectors:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{log_flash_num_sectors:X4}" : (Object) log_flash_num_sectors);
            sb.AppendFormat((indt + "log_flash_latest_logsector:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{log_flash_latest_logsector:X4}" : (Object) log_flash_latest_logsector);
            sb.AppendFormat((indt + "log_flash_latest_sector_count:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{log_flash_latest_sector_count:X8}" : (Object) log_flash_latest_sector_count);
            sb.AppendLine(@$"{indt}reserved: # uint");
            sb.AppendLine(@$"{reserved.PrettyPrint(indent + 2, hex)}");

            // Trim('\n') removes newline characters from both ends of the built text. The nested
            // header and reserved text is trimmed the same way before this method appends it with
            // AppendLine.
            return sb.ToString().Trim('\n');
        }
        #endregion
    }
}
