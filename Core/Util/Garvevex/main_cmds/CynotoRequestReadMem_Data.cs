/*
 * Lays out the 10-byte read memory request over a byte buffer: a 4-byte header, then the address
 * and the length to read, each accessed in place through the buffer.
 */
using System;
using System.Linq;
using System.Text;

namespace Util.Garvevex.main_cmds
{
    /* Structure documentation from Dalsavel.0.doc:
     *   +0 (4 bytes): Address to read
     *   +4 (2 bytes): Length to read
     *   Total: 6 bytes per command
     */
    public class CynotoRequestReadMem_Data : StructWrapper
    {
        public CynotoHeader header { get; }
        
        public uint addr
        {
            // addr fills bytes 4-7, directly after the header.
            get => this.Underlying.Get<uint>(BytePtr + 4);
            set => this.Underlying.Set<uint>(BytePtr + 4, value);
        }

        public ushort length
        {
            // length follows addr at bytes 8-9, so the layout ends at byte 10.
            get => this.Underlying.Get<ushort>(BytePtr + 8);
            set => this.Underlying.Set<ushort>(BytePtr + 8, value);
        }

        // Size: 4 header + 4 addr + 2 len = 10 bytes = 80 bits
        public const int SizeBits = 80;
        /// <summary>
        /// 80 bits is 10 bytes, matching the end of length.
        /// </summary>
        public const int SizeBytes = SizeBits / 8;
        protected override int SizeBytesLocal => SizeBytes;
        public CynotoRequestReadMem_Data(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            header = new CynotoHeader(underlying, bitIdx);
        }
        /// <summary>
        /// The parameterless form owns a fresh zeroed 10-byte buffer starting at bit 0.
        /// </summary>
        public CynotoRequestReadMem_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

        public override String PrettyPrint(int indent = 0, bool hex = false)
        {
            string padding = new string(' ', indent);
            StringBuilder builder = new StringBuilder();

            builder.AppendLine($"{padding}header: # CynotoHeader");
            builder.AppendLine($"{this.header.PrettyPrint(indent + 2, hex)}");
            // Hex widths match the field sizes: an address of 4096 prints as 0x00001000.
            builder.AppendFormat((padding + "addr:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{addr:X8}" : addr);
            builder.AppendFormat((padding + "length:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{length:X4}" : length);

            // Trimming drops the newline left by the final AppendFormat.
            return builder.ToString().Trim('\n');
        }
    }
}
