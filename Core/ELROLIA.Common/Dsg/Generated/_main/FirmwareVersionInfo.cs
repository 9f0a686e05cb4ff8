using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System.Text;

namespace ELROLIA.Common.Dsg.Generated._main
{
    /// <summary>
    /// Data fields of struct FirmwareVersionInfo:
    /// 
    /// struct name       type  array size  bit width  default value
    /// src_id_major      u8    1                     8
    /// src_id_minor      u8    1                     8
    /// src_version_major u8    1                     8
    /// src_version_pre   u8    1                     8
    /// </summary>
    public class FirmwareVersionInfo : StructWrapper
    {
        // Size in bits
        public const int SizeBits = 32;

        /// <summary>
        /// 32 bits over 8 gives 4 bytes, one byte for each of the four fields.
        /// </summary>
        public const int SizeBytes = 4;

        /// <summary>
        /// Must match SizeBytes so the base class spans exactly these 4 bytes.
        /// </summary>
        protected override int SizeBytesLocal => SizeBytes;


        /// <summary>
        /// Bit width: 8
        /// </summary>
        public byte src_id_major
        {
            // The fields occupy bytes 0 to 3 in order, so changing their order changes how
            // existing data is read.
            get => Underlying.Get<byte>(BytePtr);
            set => Underlying.Set<byte>(BytePtr, value);
        }


        /// <summary>
        /// Bit width: 8
        /// </summary>
        public byte src_id_minor
        {
            get => Underlying.Get<byte>(BytePtr + 1);
            set => Underlying.Set<byte>(BytePtr + 1, value);
        }


        /// <summary>
        /// Bit width: 8
        /// </summary>
        public byte src_version_major
        {
            get => Underlying.Get<byte>(BytePtr + 2);
            set => Underlying.Set<byte>(BytePtr + 2, value);
        }


        /// <summary>
        /// Bit width: 8
        /// </summary>
        public byte src_version_pre
        {
            get => Underlying.Get<byte>(BytePtr + 3);
            set => Underlying.Set<byte>(BytePtr + 3, value);
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="underlying">underlying memory</param>
        /// <param name="bitIdx">bit index for memory</param>
        public FirmwareVersionInfo(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
        }
        // Files constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="data"></param>
        public FirmwareVersionInfo(byte[] data) : this(new Memory<byte>(data), 0)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public FirmwareVersionInfo() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }


        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string _i = new string(' ', indent);
            StringBuilder sb = new();
            // Each byte field prints with 2 hex digits in hex mode and as a plain number
            // otherwise.
            sb.AppendFormat((_i + "src_id_major:").PadRight(40) + "{0,-30} # u8\n",hex ? $"0x{src_id_major:X2}" : $"{src_id_major}");
            sb.AppendFormat((_i + "src_id_minor:").PadRight(40) + "{0,-30} # u8\n",hex ? $"0x{src_id_minor:X2}" : $"{src_id_minor}");
            sb.AppendFormat((_i + "src_version_major:").PadRight(40) + "{0,-30} # u8\n",hex ? $"0x{src_version_major:X2}" : $"{src_version_major}");
            sb.AppendFormat((_i + "src_version_pre:").PadRight(40) + "{0,-30} # u8\n",hex ? $"0x{src_version_pre:X2}" : $"{src_version_pre}");
            return sb.ToString().Trim('\n');
        }
    }
}
