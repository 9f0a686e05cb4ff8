/*
 * Views a 44-byte record as named fields: a 32-bit word, four single bytes, an 8-byte array, a
 * two-element uint array, a 32-bit size and a 16-byte array. Scalars are read and written at byte
 * offsets from BytePtr. The three arrays are handed to ArrayWrapper at bit positions 64, 128 and
 * 224, which land at bytes 8, 16 and 28. Nothing is cached, so every access touches the shared
 * underlying memory. PrettyPrint lists the fields in layout order, nesting each array's own
 * output.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System.Text;

namespace ELROLIA.Common.Dsg.Generated._main
{
    /// <summary>
    /// Data fields of struct FirmwareInfo:
    /// 
    /// struct name     type  array size  bit width  default value
    /// magic           u32   1                    32
    /// fw_info_type    u8    1                     8
    /// version_major   u8    1                     8
    /// version_pre     u8    1                     8
    /// pad             u8    1                     8
    /// commit_hash     u8    [8]                  64
    /// fw_hash         u32   [2]                  64
    /// fw_size         u32   1                    32
    /// swd_hash        u8    [16]                128
    /// </summary>
    public class FirmwareInfo : StructWrapper
    {
        // Size in bits
        public const int SizeBits = 352;

        /// <summary>
        /// 4 + 4×1 + 8 + 2×4 + 4 + 16 = 44 bytes, which matches SizeBits 352 divided by 8. The
        /// parameterless constructor allocates exactly this size.
        /// </summary>
        public const int SizeBytes = 44;

        /// <summary>
        /// Supplies this struct's byte count to the StructWrapper base through the override.
        /// </summary>
        protected override int SizeBytesLocal => SizeBytes;


        /// <summary>
        /// Bit width: 32
        /// </summary>
        public uint magic
        {
            get => Underlying.Get<uint>(BytePtr);
            set => Underlying.Set<uint>(BytePtr, value);
        }


        /// <summary>
        /// Bit width: 8
        /// </summary>
        public byte fw_info_type
        {
            // The four single bytes occupy offsets 4 to 7, which brings commit_hash to an 8-byte
            // offset.
            get => Underlying.Get<byte>(BytePtr + 4);
            set => Underlying.Set<byte>(BytePtr + 4, value);
        }


        /// <summary>
        /// Bit width: 8
        /// </summary>
        public byte version_major
        {
            get => Underlying.Get<byte>(BytePtr + 5);
            set => Underlying.Set<byte>(BytePtr + 5, value);
        }


        /// <summary>
        /// Bit width: 8
        /// </summary>
        public byte version_pre
        {
            get => Underlying.Get<byte>(BytePtr + 6);
            set => Underlying.Set<byte>(BytePtr + 6, value);
        }


        /// <summary>
        /// Bit width: 8
        /// </summary>
        public byte pad
        {
            // Occupies offset 7 like any other field and is read, written and printed normally.
            get => Underlying.Get<byte>(BytePtr + 7);
            set => Underlying.Set<byte>(BytePtr + 7, value);
        }


        /// <summary>
        /// Bytes 8 to 15, set once in the constructor over the shared memory.
        /// </summary>
        public ArrayWrapper<byte> commit_hash { get; }

        /// <summary>
        /// Two 32-bit elements at bytes 16 to 23.
        /// </summary>
        public ArrayWrapper<uint> fw_hash { get; }


        /// <summary>
        /// Bit width: 32
        /// </summary>
        public uint fw_size
        {
            // Offset 24 follows fw_hash's 8 bytes directly.
            get => Underlying.Get<uint>(BytePtr + 24);
            set => Underlying.Set<uint>(BytePtr + 24, value);
        }


        /// <summary>
        /// The last 16 bytes of the record, 28 to 43.
        /// </summary>
        public ArrayWrapper<byte> swd_hash { get; }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="underlying">underlying memory</param>
        /// <param name="bitIdx">bit index for memory</param>
        public FirmwareInfo(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            // Bit positions divided by 8 give the byte starts: 64 is 8, 128 is 16 and 224 is 28.
            // Adding bitIdx shifts all three together with the scalars when the struct is
            // embedded.
            commit_hash = new ArrayWrapper<byte>(64 + bitIdx, underlying, new int[] { 8 });
            fw_hash = new ArrayWrapper<uint>(128 + bitIdx, underlying, new int[] { 2 });
            swd_hash = new ArrayWrapper<byte>(224 + bitIdx, underlying, new int[] { 16 });
        }
        // Files constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="data"></param>
        public FirmwareInfo(byte[] data) : this(new Memory<byte>(data), 0)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public FirmwareInfo() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }


        /// <summary>
        /// Follows the memory layout, so arrays appear between the scalars they sit between.
        /// </summary>
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string _i = new string(' ', indent);
            StringBuilder sb = new();
            sb.AppendFormat((_i + "magic:").PadRight(40) + "{0,-30} # u32\n",hex ? $"0x{magic:X8}" : $"{magic}");
            sb.AppendFormat((_i + "fw_info_type:").PadRight(40) + "{0,-30} # u8\n",hex ? $"0x{fw_info_type:X2}" : $"{fw_info_type}");
            sb.AppendFormat((_i + "version_major:").PadRight(40) + "{0,-30} # u8\n",hex ? $"0x{version_major:X2}" : $"{version_major}");
            sb.AppendFormat((_i + "version_pre:").PadRight(40) + "{0,-30} # u8\n",hex ? $"0x{version_pre:X2}" : $"{version_pre}");
            // Byte fields use X2, so 0 prints as 0x00.
            sb.AppendFormat((_i + "pad:").PadRight(40) + "{0,-30} # u8\n",hex ? $"0x{pad:X2}" : $"{pad}");
            sb.AppendLine($"{_i}commit_hash: # byte");
            sb.AppendLine($"{commit_hash.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{_i}fw_hash: # uint");
            sb.AppendLine($"{fw_hash.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((_i + "fw_size:").PadRight(40) + "{0,-30} # u32\n",hex ? $"0x{fw_size:X8}" : $"{fw_size}");
            sb.AppendLine($"{_i}swd_hash: # byte");
            sb.AppendLine($"{swd_hash.PrettyPrint(indent + 2, hex)}");
            // Trim('\n') strips '\n' characters from both ends, including the break after the last
            // array block.
            return sb.ToString().Trim('\n');
        }
    }
}
