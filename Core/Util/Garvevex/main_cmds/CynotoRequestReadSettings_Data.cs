using System;
using System.Text;

namespace Util.Garvevex.main_cmds
{
    // Read settings command request data
    // Note: block_index is repeated at offset 5 (last byte) in order for the answer
    // to know what block just arrived.
    // Total size: 6 bytes
    // Bytes 0-3: cynoto_header_t (cmd_id, seq_num, length, checksum)
    // Byte 4: settings_collection_idx - Index of the settings collection to read
    // Byte 5: block_index - Index of the settings block to read (also repeated in answer)
    public class CynotoRequestReadSettings_Data : StructWrapper
    {
        /// <summary>
        /// 48 bits is 6 bytes: a 4-byte header and two single-byte indexes.
        /// </summary>
        public const int SizeBits = 48;
        public const int SizeBytes = 6;
        protected override int SizeBytesLocal => 6;

        // Header (4 bytes at offset 0-3)
        public CynotoHeader header { get; }

        // settings_collection_idx: Index of the settings collection (u8 at byte 4)
        public byte settings_collection_idx
        {
            // Single bytes are accessed through Span directly, so no byte-order concerns apply.
            get => this.Underlying.Span[BytePtr + 4];
            set => this.Underlying.Span[BytePtr + 4] = value;
        }

        // block_index: Index of the settings block to read (u8 at byte 5)
        // Also repeated as last byte so answer knows which block arrived
        public byte block_index
        {
            // The answer wrapper reads its own block_index at byte 8, not byte 5, so the two
            // layouts differ past the header.
            get => this.Underlying.Span[BytePtr + 5];
            set => this.Underlying.Span[BytePtr + 5] = value;
        }

        public CynotoRequestReadSettings_Data(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            // The header overlays bytes 0-3 of the shared buffer.
            header = new CynotoHeader(underlying, bitIdx);
        }

        /// <summary>
        /// The 6-byte zero buffer leaves both indexes at 0 until they are set.
        /// </summary>
        public CynotoRequestReadSettings_Data()
            : this(new Memory<byte>(new byte[SizeBytes]), 0)
        {
        }

        public override String PrettyPrint(int indent = 0, bool hex = false)
        {
            string padding = new string(' ', indent);
            StringBuilder builder = new StringBuilder();

            builder.AppendLine($"{padding}header: # CynotoHeader");
            builder.AppendLine($"{this.header.PrettyPrint(indent + 2, hex)}");
            builder.AppendFormat((padding + "settings_collection_idx:").PadRight(40) + "{0,-30} # u8\n",
                hex ? $"0x{settings_collection_idx:X2}" : settings_collection_idx);
            builder.AppendFormat((padding + "block_index:").PadRight(40) + "{0,-30} # u8\n",
                hex ? $"0x{block_index:X2}" : block_index);

            return builder.ToString().Trim('\n');
        }
    }
}
