/*
 * Maps a 48-byte record onto named properties of mixed width. The layout is a 32-bit word, two
 * 16-bit values, a four-entry ERROR array, four 32-bit args, two 16-bit values, two single bytes,
 * a 16-bit length and two closing 32-bit words. Enum-typed properties store the raw integer and
 * cast it on every access, so a stored number passes through unchanged even when the enum has no
 * member for it. Scalars use byte offsets from BytePtr, while the array is given to ArrayWrapper
 * as a bit position. Every read and write goes straight to the shared underlying memory.
 * PrettyPrint walks the fields in layout order.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System.Text;

namespace ELROLIA.Common.Dsg.Generated._main
{
    /// <summary>
    /// Data fields of struct FatalErrorInfoNew:
    /// 
    /// struct name       type            array size  bit width  default value
    /// magic             u32             1                    32
    /// error_code        ERROR           1                    16
    /// same_counter      u16             1                    16
    /// fatal_errors_prev ERROR           [4]                  64
    /// arg0              u32             1                    32
    /// arg1              u32             1                    32
    /// arg2              u32             1                    32
    /// arg3              u32             1                    32
    /// line              u16             1                    16
    /// reentrant_check   u16             1                    16
    /// isr_number        u8              1                     8
    /// extdata_type      FATAL_EXTRA_DATA_TYPE 1                     8
    /// extdata_len       u16             1                    16
    /// ptr_to_extdata    u32             1                    32
    /// extdata_crc32     u32             1                    32
    /// </summary>
    public class FatalErrorInfoNew : StructWrapper
    {
        // Size in bits
        public const int SizeBits = 384;

        /// <summary>
        /// 4+2+2+8+16+2+2+1+1+2+4+4 = 48 bytes, the same as SizeBits 384 divided by 8. The last
        /// field ends exactly at byte 48, so the parameterless constructor's buffer has no spare
        /// room.
        /// </summary>
        public const int SizeBytes = 48;

        /// <summary>
        /// Supplies this struct's byte count to the StructWrapper base through the override.
        /// </summary>
        protected override int SizeBytesLocal => SizeBytes;


        /// <summary>
        /// Bit width: 32
        /// </summary>
        public uint magic
        {
            // Offset 0, read and written in place on each access with nothing cached.
            get => Underlying.Get<uint>(BytePtr);
            set => Underlying.Set<uint>(BytePtr, value);
        }


        /// <summary>
        /// Bit width: 16
        /// </summary>
        public ERROR error_code
        {
            // Stored as a 16-bit value at offset 4. The getter casts the raw number to ERROR and
            // the setter casts it back to ushort.
            get => (ERROR)Underlying.Get<ushort>(BytePtr + 4);
            set => Underlying.Set<ushort>(BytePtr + 4, (ushort)value);
        }


        /// <summary>
        /// Bit width: 16
        /// </summary>
        public ushort same_counter
        {
            // Offsets 6 and 7, which completes the first 8 bytes before the array.
            get => Underlying.Get<ushort>(BytePtr + 6);
            set => Underlying.Set<ushort>(BytePtr + 6, value);
        }


        /// <summary>
        /// Built in the constructor at byte 8. The type table lists 64 bits for four entries, so it
        /// fills bytes 8 to 15, and arg0 starts at 16 for that reason.
        /// </summary>
        public ArrayWrapper<ERROR> fatal_errors_prev { get; }


        /// <summary>
        /// Bit width: 32
        /// </summary>
        public uint arg0
        {
            // arg0 to arg3 are contiguous 32-bit words at 16, 20, 24 and 28.
            get => Underlying.Get<uint>(BytePtr + 16);
            set => Underlying.Set<uint>(BytePtr + 16, value);
        }


        /// <summary>
        /// Bit width: 32
        /// </summary>
        public uint arg1
        {
            get => Underlying.Get<uint>(BytePtr + 20);
            set => Underlying.Set<uint>(BytePtr + 20, value);
        }


        /// <summary>
        /// Bit width: 32
        /// </summary>
        public uint arg2
        {
            get => Underlying.Get<uint>(BytePtr + 24);
            set => Underlying.Set<uint>(BytePtr + 24, value);
        }


        /// <summary>
        /// Bit width: 32
        /// </summary>
        public uint arg3
        {
            get => Underlying.Get<uint>(BytePtr + 28);
            set => Underlying.Set<uint>(BytePtr + 28, value);
        }


        /// <summary>
        /// Bit width: 16
        /// </summary>
        public ushort line
        {
            // 16 bits at offset 32, so values range from 0 to 65535.
            get => Underlying.Get<ushort>(BytePtr + 32);
            set => Underlying.Set<ushort>(BytePtr + 32, value);
        }


        /// <summary>
        /// Bit width: 16
        /// </summary>
        public ushort reentrant_check
        {
            // Offsets 34 and 35, which keeps the following single bytes at 36 and 37.
            get => Underlying.Get<ushort>(BytePtr + 34);
            set => Underlying.Set<ushort>(BytePtr + 34, value);
        }


        /// <summary>
        /// Bit width: 8
        /// </summary>
        public byte isr_number
        {
            // A single byte at offset 36, so values range from 0 to 255.
            get => Underlying.Get<byte>(BytePtr + 36);
            set => Underlying.Set<byte>(BytePtr + 36, value);
        }


        /// <summary>
        /// Bit width: 8
        /// </summary>
        public FATAL_EXTRA_DATA_TYPE extdata_type
        {
            // Stored as one byte at 37 and cast to and from FATAL_EXTRA_DATA_TYPE. The setter
            // keeps only what the byte cast yields.
            get => (FATAL_EXTRA_DATA_TYPE)Underlying.Get<byte>(BytePtr + 37);
            set => Underlying.Set<byte>(BytePtr + 37, (byte)value);
        }


        /// <summary>
        /// Bit width: 16
        /// </summary>
        public ushort extdata_len
        {
            // Offset 38 keeps this 16-bit value on a 2-byte boundary after the two single bytes.
            get => Underlying.Get<ushort>(BytePtr + 38);
            set => Underlying.Set<ushort>(BytePtr + 38, value);
        }


        /// <summary>
        /// Bit width: 32
        /// </summary>
        public uint ptr_to_extdata
        {
            // Offset 40. The value is handled as a plain uint and nothing is dereferenced here.
            get => Underlying.Get<uint>(BytePtr + 40);
            set => Underlying.Set<uint>(BytePtr + 40, value);
        }


        /// <summary>
        /// Bit width: 32
        /// </summary>
        public uint extdata_crc32
        {
            // Final field, at bytes 44 to 47, ending at SizeBytes.
            get => Underlying.Get<uint>(BytePtr + 44);
            set => Underlying.Set<uint>(BytePtr + 44, value);
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="underlying">underlying memory</param>
        /// <param name="bitIdx">bit index for memory</param>
        public FatalErrorInfoNew(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            // Bit 64 is byte 8. Adding bitIdx keeps the array aligned with the scalars when the
            // struct is embedded at a nonzero position: bitIdx 32 puts it at bit 96, which is byte
            // 12.
            fatal_errors_prev = new ArrayWrapper<ERROR>(64 + bitIdx, underlying, new int[] { 4 });
        }
        // Files constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="data"></param>
        public FatalErrorInfoNew(byte[] data) : this(new Memory<byte>(data), 0)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public FatalErrorInfoNew() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }


        /// <summary>
        /// Emits fields in the same order as the memory layout, with the array as a nested block
        /// between same_counter and arg0.
        /// </summary>
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string _i = new string(' ', indent);
            StringBuilder sb = new();
            // The indent plus label is padded to 40 columns and the value left-aligned in 30. With
            // hex, X8 zero-fills to eight digits.
            sb.AppendFormat((_i + "magic:").PadRight(40) + "{0,-30} # u32\n",hex ? $"0x{magic:X8}" : $"{magic}");
            // Without hex, an enum prints by its member name, or as its number when no member
            // matches. With hex it is cast to ushort first, so 5 prints as 0x0005.
            sb.AppendFormat((_i + "error_code:").PadRight(40) + "{0,-30} # u16\n",hex ? $"0x{(ushort)error_code:X4}" : $"{error_code}");
            sb.AppendFormat((_i + "same_counter:").PadRight(40) + "{0,-30} # u16\n",hex ? $"0x{same_counter:X4}" : $"{same_counter}");
            // The header names the element type ERROR, then the array prints its own lines two
            // spaces deeper.
            sb.AppendLine($"{_i}fatal_errors_prev: # ERROR");
            sb.AppendLine($"{fatal_errors_prev.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((_i + "arg0:").PadRight(40) + "{0,-30} # u32\n",hex ? $"0x{arg0:X8}" : $"{arg0}");
            sb.AppendFormat((_i + "arg1:").PadRight(40) + "{0,-30} # u32\n",hex ? $"0x{arg1:X8}" : $"{arg1}");
            sb.AppendFormat((_i + "arg2:").PadRight(40) + "{0,-30} # u32\n",hex ? $"0x{arg2:X8}" : $"{arg2}");
            sb.AppendFormat((_i + "arg3:").PadRight(40) + "{0,-30} # u32\n",hex ? $"0x{arg3:X8}" : $"{arg3}");
            sb.AppendFormat((_i + "line:").PadRight(40) + "{0,-30} # u16\n",hex ? $"0x{line:X4}" : $"{line}");
            sb.AppendFormat((_i + "reentrant_check:").PadRight(40) + "{0,-30} # u16\n",hex ? $"0x{reentrant_check:X4}" : $"{reentrant_check}");
            // Byte fields use X2, so 7 prints as 0x07.
            sb.AppendFormat((_i + "isr_number:").PadRight(40) + "{0,-30} # u8\n",hex ? $"0x{isr_number:X2}" : $"{isr_number}");
            // Cast to byte before formatting because X2 is applied to the raw number, not the enum
            // name.
            sb.AppendFormat((_i + "extdata_type:").PadRight(40) + "{0,-30} # u8\n",hex ? $"0x{(byte)extdata_type:X2}" : $"{extdata_type}");
            sb.AppendFormat((_i + "extdata_len:").PadRight(40) + "{0,-30} # u16\n",hex ? $"0x{extdata_len:X4}" : $"{extdata_len}");
            sb.AppendFormat((_i + "ptr_to_extdata:").PadRight(40) + "{0,-30} # u32\n",hex ? $"0x{ptr_to_extdata:X8}" : $"{ptr_to_extdata}");
            sb.AppendFormat((_i + "extdata_crc32:").PadRight(40) + "{0,-30} # u32\n",hex ? $"0x{extdata_crc32:X8}" : $"{extdata_crc32}");
            // Trim('\n') strips '\n' characters from both ends of the assembled text.
            return sb.ToString().Trim('\n');
        }
    }
}
