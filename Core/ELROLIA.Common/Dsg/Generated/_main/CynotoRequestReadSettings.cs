/*
 * Defines the ReadSettings request and answer packets and the byte layouts behind them. Each
 * packet class owns a Data view, exposes Data.header as Header and Data as PktData to its base
 * class, and stamps the header's length and cmd in its constructor. The request carries a settings
 * collection index and a block index after a plain CynotoHeader. The answer carries a block index
 * after a CynotoHeaderAnsExtended, at byte 8. The request id is 50 and the answer id is 51.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;

using ELROLIA.Common.Util;
using ELROLIA.Common.Dsg.Generated._main;


namespace ELROLIA.Common.Dsg.Generated._main {
    public class CynotoRequestReadSettings : CynotoReqBase
    {
        public const string NAME = "ReadSettings";
        public const ushort ID = 50;
        public override string Name => NAME;
        public override ushort Id => ID;
        /// <summary>
        /// Header is evaluated on each access, so it returns the header of whatever Data currently
        /// holds.
        /// </summary>
        public override CynotoHeader Header => Data.header;
        /// <summary>
        /// Data comes from the parameterless constructor, so the packet starts from a zeroed
        /// six-byte buffer before the constructor stamps the header.
        /// </summary>
        public CynotoRequestReadSettings_Data Data { get; set; } = new();
        protected override StructWrapper PktData => Data;
        public CynotoRequestReadSettings() {
            // Data.Size is cast to a byte for the length field. Only the Data made by the
            // initializer is stamped; a Data assigned later through the setter keeps whatever
            // header bytes its buffer already holds.
            Data.header.length = (byte)Data.Size;
            Data.header.cmd = ID;
        }
    }
    public class CynotoAnswerReadSettings : CynotoAnsBaseExt
    {
        public const string NAME = "ReadSettings";
        public const ushort ID = 51;
        public override string Name => NAME;
        public override ushort Id => ID;
        public override CynotoHeaderAnsExtended Header => Data.header;
        public CynotoAnswerReadSettings_Data Data { get; set; } = new();
        protected override StructWrapper PktData => Data;
        public CynotoAnswerReadSettings() {
            Data.header.length = (byte)Data.Size;
            Data.header.cmd = ID;
        }
    }

    // req
    public class CynotoRequestReadSettings_Data : StructWrapper
    {
        /// <summary>
        /// Six bytes: the header, then settings_collection_idx at byte 4 and block_index at byte 5.
        /// </summary>
        public const int SizeBits = 6*8;
        public const int SizeBytes = SizeBits / 8;
        protected override int SizeBytesLocal => SizeBytes;

        public CynotoHeader header { get; }
        public byte settings_collection_idx
        {
            // Single-byte fields index the span directly at BytePtr plus the offset, so no
            // conversion or byte order is involved.
            get => Underlying.Span[BytePtr+4];
            set => Underlying.Span[BytePtr+4] = value;
        }

        public byte block_index
        {
            get => Underlying.Span[BytePtr+5];
            set => Underlying.Span[BytePtr+5] = value;
        }

        public CynotoRequestReadSettings_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            header = new(underlying, bitIdx);
        }
        public CynotoRequestReadSettings_Data(byte[] data) : this(new Memory<byte>(data), 0) {}

        public CynotoRequestReadSettings_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

        
        public override string PrettyPrint(int indent = 0, bool hex=false) {
            string spaces = new string(' ', indent);
            StringBuilder sb = new();
            sb.AppendLine($"{spaces}header: # CynotoHeader");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((spaces+"settings_collection_idx:").PadRight(40) + "{0,-30}" + " # u8\n", hex ? $"0x{settings_collection_idx:X2}" : settings_collection_idx);
            sb.AppendFormat((spaces+"block_index:").PadRight(40) + "{0,-30}" + " # u8\n", hex ? $"0x{block_index:X2}" : block_index);
            return sb.ToString().Trim('\n');
        }
    }

    // ans
    public class CynotoAnswerReadSettings_Data : StructWrapper
    {
        /// <summary>
        /// Nine bytes: block_index sits at byte 8, after the extended answer header, not at byte 5
        /// as in the request.
        /// </summary>
        public const int SizeBits = 9*8;
        public const int SizeBytes = SizeBits / 8;
        protected override int SizeBytesLocal => SizeBytes;

        public CynotoHeaderAnsExtended header { get; }
        public byte block_index
        {
            get => Underlying.Span[BytePtr+8];
            set => Underlying.Span[BytePtr+8] = value;
        }

        public CynotoAnswerReadSettings_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            header = new(underlying, bitIdx);
        }
        public CynotoAnswerReadSettings_Data(byte[] data) : this(new Memory<byte>(data), 0) {}

        public CynotoAnswerReadSettings_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

        
        public override string PrettyPrint(int indent = 0, bool hex=false) {
            string spaces = new string(' ', indent);
            StringBuilder sb = new();
            sb.AppendLine($"{spaces}header: # CynotoHeaderAnsExtended");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((spaces+"block_index:").PadRight(40) + "{0,-30}" + " # u8\n", hex ? $"0x{block_index:X2}" : block_index);
            return sb.ToString().Trim('\n');
        }
    }
}
