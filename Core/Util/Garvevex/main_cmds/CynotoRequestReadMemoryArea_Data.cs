using System;
using System.Text;

namespace Util.Garvevex.main_cmds
{
    // Read memory area command request data
    // Total size: 9 bytes
    // Bytes 0-3: cynoto_header_t (cmd_id, seq_num, length)
    // Bytes 4-4: which_area (MEMORY_AREA enum value)
    // Bytes 5-6: offset (address offset)
    // Bytes 7-8: length (bytes to read)
    public class CynotoRequestReadMemoryArea_Data : StructWrapper
    {
        /// <summary>
        /// 72 bits is 9 bytes, matching the literal SizeBytes and SizeBytesLocal.
        /// </summary>
        public const int SizeBits = 72;
        public const int SizeBytes = 9;
        protected override int SizeBytesLocal => 9;

        // Header (4 bytes at offset 0-3)
        public CynotoHeader header { get; }

        // which_area: MEMORY_AREA enum value (u8 at byte 4)
        public MEMORY_AREA which_area
        {
            // The enum is stored as a single byte, so values above 255 are truncated when written.
            get => (MEMORY_AREA)this.Underlying.Get<byte>(BytePtr + 4);
            set => this.Underlying.Set<byte>(BytePtr + 4, (byte)value);
        }

        // offset: Memory address/offset (u16 at bytes 5-6)
        public ushort offset
        {
            // Read at byte 5, with no padding after which_area; unaligned access must be supported
            // by Get/Set.
            get => this.Underlying.Get<ushort>(BytePtr + 5);
            set => this.Underlying.Set<ushort>(BytePtr + 5, value);
        }

        // length: Number of bytes to read (u16 at bytes 7-8)
        public ushort length
        {
            // At bytes 7-8, ending exactly at the 9-byte boundary.
            get => this.Underlying.Get<ushort>(BytePtr + 7);
            set => this.Underlying.Set<ushort>(BytePtr + 7, value);
        }

        public CynotoRequestReadMemoryArea_Data(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            // The header overlays bytes 0-3 of the same buffer.
            header = new CynotoHeader(underlying, bitIdx);
        }

        public CynotoRequestReadMemoryArea_Data()
            : this(new Memory<byte>(new byte[SizeBytes]), 0)
        {
        }

        public override String PrettyPrint(int indent = 0, bool hex = false)
        {
            string padding = new string(' ', indent);
            StringBuilder builder = new StringBuilder();

            builder.AppendLine($"{padding}header: # CynotoHeader");
            builder.AppendLine($"{this.header.PrettyPrint(indent + 2, hex)}");
            // Without hex mode the enum prints by name, or as a number when the byte is not a
            // defined member.
            builder.AppendFormat((padding + "which_area:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)which_area:X2}" : which_area);
            builder.AppendFormat((padding + "offset:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{offset:X4}" : offset);
            builder.AppendFormat((padding + "length:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{length:X4}" : length);

            return builder.ToString().Trim('\n');
        }
    }
}
