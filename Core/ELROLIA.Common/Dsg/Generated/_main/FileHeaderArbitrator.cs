using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System.Text;

namespace ELROLIA.Common.Dsg.Generated._main
{
    /// <summary>
    /// Data fields of struct FileHeaderArbitrator:
    /// 
    /// struct name  type  array size  bit width  default value
    /// fileName     u8    [8]                  64
    /// startAdr     u32   1                    32
    /// length       u32   1                    32
    /// </summary>
    public class FileHeaderArbitrator : StructWrapper
    {
        // Size in bits
        public const int SizeBits = 128;

        /// <summary>
        /// 128 bits over 8 gives 16 bytes: an 8-byte fileName array, then startAdr and length.
        /// </summary>
        public const int SizeBytes = 16;

        protected override int SizeBytesLocal => SizeBytes;


        /// <summary>
        /// fileName is a raw 8-byte array and is not decoded as text; it prints element by element.
        /// </summary>
        public ArrayWrapper<byte> fileName { get; }


        /// <summary>
        /// Bit width: 32
        /// </summary>
        public uint startAdr
        {
            // startAdr starts at byte 8, after the 8-byte fileName array.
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
        public FileHeaderArbitrator(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            // fileName sits at the start of the record, so its bit offset is just bitIdx with
            // nothing added.
            fileName = new ArrayWrapper<byte>(bitIdx, underlying, new int[] { 8 });
        }
        // Files constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="data"></param>
        public FileHeaderArbitrator(byte[] data) : this(new Memory<byte>(data), 0)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public FileHeaderArbitrator() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }


        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string _i = new string(' ', indent);
            StringBuilder sb = new();
            sb.AppendLine($"{_i}fileName: # byte");
            sb.AppendLine($"{fileName.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((_i + "startAdr:").PadRight(40) + "{0,-30} # u32\n",hex ? $"0x{startAdr:X8}" : $"{startAdr}");
            sb.AppendFormat((_i + "length:").PadRight(40) + "{0,-30} # u32\n",hex ? $"0x{length:X8}" : $"{length}");
            return sb.ToString().Trim('\n');
        }
    }
}
