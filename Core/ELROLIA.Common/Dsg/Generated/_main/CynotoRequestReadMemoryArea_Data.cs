/*
 * Defines the byte layouts of a read-memory-area request and its answer as views over a
 * Memory<byte> buffer, starting at the bit index passed to the constructor. The header property is
 * built on the same buffer and bit index as the payload fields that follow it. Payload properties
 * read and write their bytes at BytePtr plus a fixed offset, so a change shows up in the buffer at
 * once. The byte-array constructor views an existing array from bit 0, and the parameterless one
 * allocates a zeroed buffer of SizeBytes. PrettyPrint renders the header two spaces deeper, then
 * one aligned line per field.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;

using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using ELROLIA.Common.Dsg.Generated._main;


namespace ELROLIA.Common.Dsg.Generated._main {
    // req
    public class CynotoRequestReadMemoryArea_Data : StructWrapper
    {
        /// <summary>
        /// The layout takes 9 bytes: a 4-byte CynotoHeader at offsets 0-3, which_area at 4, offset
        /// at 5-6 and length at 7-8.
        /// </summary>
        public const int SizeBits = 9*8;
        /// <summary>
        /// SizeBytes is 72 / 8 = 9, which is the length the parameterless constructor allocates.
        /// </summary>
        public const int SizeBytes = SizeBits / 8;
        protected override int SizeBytesLocal => SizeBytes;

        public CynotoHeader header { get; }

        public MEMORY_AREA which_area
        {
            // The byte at offset 4 is cast straight to MEMORY_AREA with no range check, so a byte
            // with no matching member still comes back as that numeric value.
            get => (MEMORY_AREA)Underlying.Get<byte>(BytePtr+4);
            set => Underlying.Set<byte>(BytePtr+4, (byte)value);
        }

        public ushort offset
        {
            get => Underlying.Get<ushort>(BytePtr+5);
            set => Underlying.Set<ushort>(BytePtr+5,  value);
        }

        public ushort length
        {
            get => Underlying.Get<ushort>(BytePtr+7);
            set => Underlying.Set<ushort>(BytePtr+7,  value);
        }

        public CynotoRequestReadMemoryArea_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // The header is built over the same buffer and starting bit as this struct, so it
            // covers the leading bytes that the payload offsets skip past.
            header = new(underlying, bitIdx);
        }
        public CynotoRequestReadMemoryArea_Data(byte[] data) : this(new Memory<byte>(data), 0) {}

        public CynotoRequestReadMemoryArea_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

        
        public override string PrettyPrint(int indent = 0, bool hex=false) {
            string spaces = new string(' ', indent);
            StringBuilder sb = new();
            sb.AppendLine($"{spaces}header: # CynotoHeader");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
            // In hex mode the enum is cast to byte for X2 formatting; otherwise the enum is
            // formatted by its own ToString. Labels are padded to 40 columns and values are
            // left-aligned in 30.
            sb.AppendFormat((spaces+"which_area:").PadRight(40) + "{0,-30}" + " # u8\n", hex ? $"0x{(byte)which_area:X2}" : which_area);
            sb.AppendFormat((spaces+"offset:").PadRight(40) + "{0,-30}" + " # u16\n", hex ? $"0x{offset:X4}" : offset);
            sb.AppendFormat((spaces+"length:").PadRight(40) + "{0,-30}" + " # u16\n", hex ? $"0x{length:X4}" : length);
            // Trim('\n') drops the newline that ends the last field line, so a caller that appends
            // this result with AppendLine does not get a blank line.
            return sb.ToString().Trim('\n');
        }
    }

    // ans
    public class CynotoAnswerReadMemoryArea_Data : StructWrapper
    {
        /// <summary>
        /// The answer has no payload fields, so all eight bytes belong to the extended answer
        /// header.
        /// </summary>
        public const int SizeBits = 8*8;
        public const int SizeBytes = SizeBits / 8;
        protected override int SizeBytesLocal => SizeBytes;

        public CynotoHeaderAnsExtended header { get; }
        public CynotoAnswerReadMemoryArea_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            header = new(underlying, bitIdx);
        }
        public CynotoAnswerReadMemoryArea_Data(byte[] data) : this(new Memory<byte>(data), 0) {}

        public CynotoAnswerReadMemoryArea_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

        
        public override string PrettyPrint(int indent = 0, bool hex=false) {
            string spaces = new string(' ', indent);
            StringBuilder sb = new();
            sb.AppendLine($"{spaces}header: # CynotoHeaderAnsExtended");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }
}
