/*
 * Views four consecutive bytes of a shared buffer as four byte properties, each read or written in
 * place at BytePtr plus 0 to 3. The constructors wrap existing memory at a bit position, wrap a
 * whole byte array from its start, or allocate a fresh zeroed 4-byte buffer. PrettyPrint lists the
 * four values in order, in decimal or as two-digit hex.
 */
using System.Text;

using ELROLIA.Common;
using ELROLIA.Common.Dsg;

namespace ELROLIA.Common.Dsg.Generated._main
{
    public class MemMapCPUCommon1 : StructWrapper
    {
        public const int SizeBits = 32;
        public const int SizeBytes = 4;
        protected override int SizeBytesLocal => MemMapCPUCommon1.SizeBytes;

        public byte hw_version
        {
            get => Underlying.Span[BytePtr + 0];
            set => Underlying.Span[BytePtr + 0] = value;
        }
        public byte hw_index
        {
            get => Underlying.Span[BytePtr + 1];
            set => Underlying.Span[BytePtr + 1] = value;
        }
        public byte hw_variant
        {
            get => Underlying.Span[BytePtr + 2];
            set => Underlying.Span[BytePtr + 2] = value;
        }
        /// <summary>
        /// Here pad is an ordinary read-write byte, so it can be set and is printed like the other
        /// three.
        /// </summary>
        public byte pad
        {
            get => Underlying.Span[BytePtr + 3];
            set => Underlying.Span[BytePtr + 3] = value;
        }

        public MemMapCPUCommon1(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) { }
        public MemMapCPUCommon1(byte[] data) : this(new Memory<byte>(data), 0) { }
        public MemMapCPUCommon1() : this(new Memory<byte>(new byte[MemMapCPUCommon1.SizeBytes]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var padStr = new string(' ', indent);
            StringBuilder sb = new();
            // For example, an hw_version of 10 prints as 10, or as 0x0A with hex, inside the
            // 30-column value slot.
            sb.AppendFormat((padStr + "hw_version:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.hw_version:X2}" : this.hw_version);
            sb.AppendFormat((padStr + "hw_index:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.hw_index:X2}" : this.hw_index);
            sb.AppendFormat((padStr + "hw_variant:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.hw_variant:X2}" : this.hw_variant);
            sb.AppendFormat((padStr + "pad:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.pad:X2}" : this.pad);
            return sb.ToString().Trim('\n');
        }
    }
}
