/*
 * Maps the 15-byte WriteSettings request onto a shared buffer: a 12-byte CynotoHeaderReqExtended
 * followed by three one-byte fields. One of those bytes is exposed as the WRITE_SETTINGS_FLAGS
 * enum. The properties read and write the span at BytePtr plus a fixed offset with no caching.
 */
using ELROLIA.Common.Util;
using System;
using System.Runtime.InteropServices.Marshalling;
using System.Text;


namespace ELROLIA.Common.Dsg.Generated._main
{
    /**
     * Write settings [15/15]
    */
    public class CynotoRequestWriteSettings_Data : StructWrapper
    {
        public const int SizeBits = 120;
        public const int SizeBytes = 15;
        protected override int SizeBytesLocal => SizeBytes;

        public CynotoHeaderReqExtended header { get; }
        /// <summary>
        /// Offset 12 follows the extended request header, so the three single-byte fields fill
        /// bytes 12, 13 and 14, and the total is 15.
        /// </summary>
        public byte settings_collection_idx { get => Underlying.Span[BytePtr + 12]; set => Underlying.Span[BytePtr + 12] = value; }
        /// <summary>
        /// The enum is stored as one byte. The cast keeps only its low 8 bits on write and accepts
        /// any byte on read, including values with no named member.
        /// </summary>
        public WRITE_SETTINGS_FLAGS flags { get => (WRITE_SETTINGS_FLAGS)Underlying.Span[BytePtr + 13]; set => Underlying.Span[BytePtr + 13] = (byte)value; }
        public byte block_index { get => Underlying.Span[BytePtr + 14]; set => Underlying.Span[BytePtr + 14] = value; }

        public CynotoRequestWriteSettings_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            header = new(underlying, bitIdx);
        }

        public CynotoRequestWriteSettings_Data(byte[] data) : this(new Memory<byte>(data), 0)
        {

        }

        public CynotoRequestWriteSettings_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0)
        {

        }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var prefix = new string(' ', indent);
            var sb = new StringBuilder();

            sb.AppendLine($"{prefix}header: # CynotoHeaderReqExtended");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");

            sb.AppendFormat((prefix + "settings_collection_idx:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{settings_collection_idx:X2}" : settings_collection_idx);
            // In hex mode the flags are cast back to byte for X2. Otherwise the enum's own
            // formatting is used, which prints member names rather than the number.
            sb.AppendFormat((prefix + "flags:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)flags:X2}" : flags);
            sb.AppendFormat((prefix + "block_index:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{block_index:X2}" : block_index);

            return sb.ToString().Trim('\n');
        }
    };
}
