using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System.Text;

namespace ELROLIA.Common.Dsg.Generated._main
{
    /// <summary>
    /// Data fields of struct FileHeader:
    /// 
    /// struct name       type         array size  bit width  default value
    /// fileType          u8           1                     8
    /// mainSw_Alter_Index u8           1                     8
    /// subSw_Node_Index  u8           1                     8
    /// version_CPU_Index u8           1                     8
    /// crcFile           u32          1                    32
    /// startAdr          u32          1                    32
    /// length            u32          1                    32
    /// </summary>
    public class FileHeader : StructWrapper
    {
        // Size in bits
        public const int SizeBits = 128;

        /// <summary>
        /// 128 bits over 8 gives 16 bytes: four single-byte fields, then three u32 fields at bytes
        /// 4, 8 and 12.
        /// </summary>
        public const int SizeBytes = 16;

        /// <summary>
        /// Must match SizeBytes so the base class spans this 16-byte header.
        /// </summary>
        protected override int SizeBytesLocal => SizeBytes;


        /// <summary>
        /// Bit width: 8
        /// </summary>
        public byte fileType
        {
            get => Underlying.Get<byte>(BytePtr);
            set => Underlying.Set<byte>(BytePtr, value);
        }


        /// <summary>
        /// Bit width: 8
        /// </summary>
        public byte mainSw_Alter_Index
        {
            get => Underlying.Get<byte>(BytePtr + 1);
            set => Underlying.Set<byte>(BytePtr + 1, value);
        }


        /// <summary>
        /// Bit width: 8
        /// </summary>
        public byte subSw_Node_Index
        {
            get => Underlying.Get<byte>(BytePtr + 2);
            set => Underlying.Set<byte>(BytePtr + 2, value);
        }


        /// <summary>
        /// Bit width: 8
        /// </summary>
        public byte version_CPU_Index
        {
            get => Underlying.Get<byte>(BytePtr + 3);
            set => Underlying.Set<byte>(BytePtr + 3, value);
        }


        /// <summary>
        /// Bit width: 32
        /// </summary>
        public uint crcFile
        {
            // crcFile starts at byte 4, after the four one-byte fields.
            get => Underlying.Get<uint>(BytePtr + 4);
            set => Underlying.Set<uint>(BytePtr + 4, value);
        }


        /// <summary>
        /// Bit width: 32
        /// </summary>
        public uint startAdr
        {
            get => Underlying.Get<uint>(BytePtr + 8);
            set => Underlying.Set<uint>(BytePtr + 8, value);
        }


        /// <summary>
        /// Bit width: 32
        /// </summary>
        public uint length
        {
            get => Underlying.Get<uint>(BytePtr + 12);
            set => Underlying.Set<uint>(BytePtr + 12, value);
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="underlying">underlying memory</param>
        /// <param name="bitIdx">bit index for memory</param>
        public FileHeader(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
        }
        // Files constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="data"></param>
        public FileHeader(byte[] data) : this(new Memory<byte>(data), 0)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public FileHeader() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }


        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string _i = new string(' ', indent);
            StringBuilder sb = new();
            // Byte fields print with 2 hex digits and u32 fields with 8, so every hex value has a
            // fixed width.
            sb.AppendFormat((_i + "fileType:").PadRight(40) + "{0,-30} # u8\n",hex ? $"0x{fileType:X2}" : $"{fileType}");
            sb.AppendFormat((_i + "mainSw_Alter_Index:").PadRight(40) + "{0,-30} # u8\n",hex ? $"0x{mainSw_Alter_Index:X2}" : $"{mainSw_Alter_Index}");
            sb.AppendFormat((_i + "subSw_Node_Index:").PadRight(40) + "{0,-30} # u8\n",hex ? $"0x{subSw_Node_Index:X2}" : $"{subSw_Node_Index}");
            sb.AppendFormat((_i + "version_CPU_Index:").PadRight(40) + "{0,-30} # u8\n",hex ? $"0x{version_CPU_Index:X2}" : $"{version_CPU_Index}");
            sb.AppendFormat((_i + "crcFile:").PadRight(40) + "{0,-30} # u32\n",hex ? $"0x{crcFile:X8}" : $"{crcFile}");
            sb.AppendFormat((_i + "startAdr:").PadRight(40) + "{0,-30} # u32\n",hex ? $"0x{startAdr:X8}" : $"{startAdr}");
            sb.AppendFormat((_i + "length:").PadRight(40) + "{0,-30} # u32\n",hex ? $"0x{length:X8}" : $"{length}");
            return sb.ToString().Trim('\n');
        }
    }
}
