using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System.Text;

namespace ELROLIA.Common.Dsg.Generated._main
{
    /// <summary>
    /// Data fields of struct DsgSettingsHeader:
    /// 
    /// struct name  type  array size  bit width  default value
    /// magic        u16   1                    16
    /// block_idx    u8    1                     8
    /// block_len    u8    1                     8
    /// </summary>
    public class DsgSettingsHeader : StructWrapper
    {
        // Size in bits
        public const int SizeBits = 32;

        /// <summary>
        /// 32 bits over 8 gives 4 bytes: a 2-byte magic followed by two single-byte fields.
        /// </summary>
        public const int SizeBytes = 4;

        /// <summary>
        /// Must match SizeBytes so the base class spans exactly this 4-byte header.
        /// </summary>
        protected override int SizeBytesLocal => SizeBytes;


        /// <summary>
        /// Bit width: 16
        /// </summary>
        public ushort magic
        {
            // magic takes bytes 0 and 1, so block_idx and block_len start at byte 2 and byte 3.
            get => Underlying.Get<ushort>(BytePtr);
            set => Underlying.Set<ushort>(BytePtr, value);
        }


        /// <summary>
        /// Bit width: 8
        /// </summary>
        public byte block_idx
        {
            get => Underlying.Get<byte>(BytePtr + 2);
            set => Underlying.Set<byte>(BytePtr + 2, value);
        }


        /// <summary>
        /// Bit width: 8
        /// </summary>
        public byte block_len
        {
            get => Underlying.Get<byte>(BytePtr + 3);
            set => Underlying.Set<byte>(BytePtr + 3, value);
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="underlying">underlying memory</param>
        /// <param name="bitIdx">bit index for memory</param>
        public DsgSettingsHeader(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
        }
        // Files constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="data"></param>
        public DsgSettingsHeader(byte[] data) : this(new Memory<byte>(data), 0)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public DsgSettingsHeader() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }


        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string _i = new string(' ', indent);
            StringBuilder sb = new();
            // The 16-bit magic prints as 4 hex digits and the 8-bit fields as 2, so each hex value
            // shows the field's full width.
            sb.AppendFormat((_i + "magic:").PadRight(40) + "{0,-30} # u16\n",hex ? $"0x{magic:X4}" : $"{magic}");
            sb.AppendFormat((_i + "block_idx:").PadRight(40) + "{0,-30} # u8\n",hex ? $"0x{block_idx:X2}" : $"{block_idx}");
            sb.AppendFormat((_i + "block_len:").PadRight(40) + "{0,-30} # u8\n",hex ? $"0x{block_len:X2}" : $"{block_len}");
            return sb.ToString().Trim('\n');
        }
    }
}
