using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System.Text;

namespace ELROLIA.Common.Dsg.Generated._main
{
    /// <summary>
    /// Data fields of struct FatalErrorInfo:
    /// 
    /// struct name   type   array size  bit width  default value
    /// sequence      u16    1                    16
    /// error         ERROR  1                    16
    /// args          u32    [4]                 128
    /// </summary>
    public class FatalErrorInfo : StructWrapper
    {
        // Size in bits
        public const int SizeBits = 160;

        /// <summary>
        /// 160 bits over 8 gives 20 bytes: sequence and error take 4 bytes and the four-element
        /// args array takes 16.
        /// </summary>
        public const int SizeBytes = 20;

        protected override int SizeBytesLocal => SizeBytes;


        /// <summary>
        /// Bit width: 16
        /// </summary>
        public ushort sequence
        {
            get => Underlying.Get<ushort>(BytePtr);
            set => Underlying.Set<ushort>(BytePtr, value);
        }


        /// <summary>
        /// Bit width: 16
        /// </summary>
        public ERROR error
        {
            // The enum is stored as a raw 16-bit value, so a code with no named ERROR member still
            // reads back as its number.
            get => (ERROR)Underlying.Get<ushort>(BytePtr + 2);
            set => Underlying.Set<ushort>(BytePtr + 2, (ushort)value);
        }


        public ArrayWrapper<uint> args { get; }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="underlying">underlying memory</param>
        /// <param name="bitIdx">bit index for memory</param>
        public FatalErrorInfo(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            // args starts at bit 32, which is byte 4, right after the two 16-bit fields; bitIdx is
            // added for records nested inside a larger buffer.
            args = new ArrayWrapper<uint>(32 + bitIdx, underlying, new int[] { 4 });
        }
        // Files constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="data"></param>
        public FatalErrorInfo(byte[] data) : this(new Memory<byte>(data), 0)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public FatalErrorInfo() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }


        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string _i = new string(' ', indent);
            StringBuilder sb = new();
            sb.AppendFormat((_i + "sequence:").PadRight(40) + "{0,-30} # u16\n",hex ? $"0x{sequence:X4}" : $"{sequence}");
            // In hex mode the enum is cast back to ushort so it prints as a 4-digit number; in
            // decimal mode it prints as the enum's name.
            sb.AppendFormat((_i + "error:").PadRight(40) + "{0,-30} # u16\n",hex ? $"0x{(ushort)error:X4}" : $"{error}");
            sb.AppendLine($"{_i}args: # uint");
            sb.AppendLine($"{args.PrettyPrint(indent + 2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }
}
