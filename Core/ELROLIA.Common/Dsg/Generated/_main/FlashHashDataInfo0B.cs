using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System.Text;

namespace ELROLIA.Common.Dsg.Generated._main
{
    /// <summary>
    /// Data fields of struct FlashHashDataInfo0B:
    /// 
    /// struct name  type            array size  bit width  default value
    /// cpu          u8              1                     8
    /// typ           FLASH_HASH_TYPE 1                     8
    /// </summary>
    public class FlashHashDataInfo0B : StructWrapper
    {
        // Size in bits
        public const int SizeBits = 16;

        /// <summary>
        /// 16 bits over 8 gives 2 bytes: cpu at byte 0 and typ at byte 1.
        /// </summary>
        public const int SizeBytes = 2;

        protected override int SizeBytesLocal => SizeBytes;


        /// <summary>
        /// Bit width: 8
        /// </summary>
        public byte cpu
        {
            get => Underlying.Get<byte>(BytePtr);
            set => Underlying.Set<byte>(BytePtr, value);
        }


        /// <summary>
        /// Bit width: 8
        /// </summary>
        public FLASH_HASH_TYPE typ
        {
            // typ is stored as a raw byte, so a value with no named FLASH_HASH_TYPE member still
            // reads back as its number.
            get => (FLASH_HASH_TYPE)Underlying.Get<byte>(BytePtr + 1);
            set => Underlying.Set<byte>(BytePtr + 1, (byte)value);
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="underlying">underlying memory</param>
        /// <param name="bitIdx">bit index for memory</param>
        public FlashHashDataInfo0B(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
        }
        // Files constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="data"></param>
        public FlashHashDataInfo0B(byte[] data) : this(new Memory<byte>(data), 0)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public FlashHashDataInfo0B() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }


        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string _i = new string(' ', indent);
            StringBuilder sb = new();
            sb.AppendFormat((_i + "cpu:").PadRight(40) + "{0,-30} # u8\n",hex ? $"0x{cpu:X2}" : $"{cpu}");
            // typ is cast to byte for hex output so it prints as 2 digits; in decimal mode it
            // prints the enum name.
            sb.AppendFormat((_i + "typ:").PadRight(40) + "{0,-30} # u8\n",hex ? $"0x{(byte)typ:X2}" : $"{typ}");
            return sb.ToString().Trim('\n');
        }
    }
}
