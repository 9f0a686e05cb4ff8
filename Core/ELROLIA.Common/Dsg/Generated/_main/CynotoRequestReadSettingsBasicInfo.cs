/*
 * Defines the ReadSettingsBasicInfo request and answer packets, which share id 48, and their byte
 * layouts. Each packet class wraps a Data view, forwards Data.header as Header and Data as
 * PktData, and writes length and cmd into the header on construction. The request carries only a
 * settings collection index. The answer carries its own settings_collection_idx, block and
 * collection counts, a pad byte and a 32-bit settings_union_ptr, twelve bytes in all. Field
 * accessors read and write the buffer at BytePtr plus a fixed byte offset.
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
    public class CynotoRequestReadSettingsBasicInfo : CynotoReqBase
    {
        public const string NAME = "ReadSettingsBasicInfo";
        /// <summary>
        /// Request and answer both use 48, unlike the pairs here whose answer id is the request id
        /// plus one.
        /// </summary>
        public const ushort ID = 48;
        public override string Name => NAME;
        public override ushort Id => ID;
        public override CynotoHeader Header => Data.header;
        public CynotoRequestReadSettingsBasicInfo_Data Data { get; set; } = new();
        protected override StructWrapper PktData => Data;
        public CynotoRequestReadSettingsBasicInfo() {
            // Data.Size is cast to byte for length, and cmd is set to 48.
            Data.header.length = (byte)Data.Size;
            Data.header.cmd = ID;
        }
    }
    /// <summary>
    /// This answer derives from CynotoAnsBase and uses the plain CynotoHeader rather than the
    /// extended one, so its fields start at offset 4.
    /// </summary>
    public class CynotoAnswerReadSettingsBasicInfo : CynotoAnsBase
    {
        public const string NAME = "ReadSettingsBasicInfo";
        public const ushort ID = 48;
        public override string Name => NAME;
        public override ushort Id => ID;
        public override CynotoHeader Header => Data.header;
        public CynotoAnswerReadSettingsBasicInfo_Data Data { get; set; } = new();
        protected override StructWrapper PktData => Data;
        public CynotoAnswerReadSettingsBasicInfo() {
            // Because the constructor stamps the header, a default instance already has cmd 48 and
            // the length taken from its 12-byte Data.
            Data.header.length = (byte)Data.Size;
            Data.header.cmd = ID;
        }
    }

    // req
    public class CynotoRequestReadSettingsBasicInfo_Data : StructWrapper
    {
        /// <summary>
        /// Five bytes: the header plus settings_collection_idx at byte 4.
        /// </summary>
        public const int SizeBits = 5*8;
        public const int SizeBytes = SizeBits / 8;
        protected override int SizeBytesLocal => SizeBytes;

        public CynotoHeader header { get; }
        public byte settings_collection_idx
        {
            get => Underlying.Span[BytePtr+4];
            set => Underlying.Span[BytePtr+4] = value;
        }

        public CynotoRequestReadSettingsBasicInfo_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            header = new(underlying, bitIdx);
        }
        public CynotoRequestReadSettingsBasicInfo_Data(byte[] data) : this(new Memory<byte>(data), 0) {}

        public CynotoRequestReadSettingsBasicInfo_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

        
        public override string PrettyPrint(int indent = 0, bool hex=false) {
            string spaces = new string(' ', indent);
            StringBuilder sb = new();
            sb.AppendLine($"{spaces}header: # CynotoHeader");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
            // SizeBits is 40 in this struct, so the label is padded to the same 40 columns that
            // the other PrettyPrint methods use.
            sb.AppendFormat((spaces+"settings_collection_idx:").PadRight(SizeBits) + "{0,-30}" + " # u8\n", hex ? $"0x{settings_collection_idx:X2}" : settings_collection_idx);
            return sb.ToString().Trim('\n');
        }
    }

    // ans
    public class CynotoAnswerReadSettingsBasicInfo_Data : StructWrapper
    {
        /// <summary>
        /// Twelve bytes: four one-byte fields at bytes 4 to 7, then settings_union_ptr at bytes 8
        /// to 11, which starts on a four-byte boundary after pad.
        /// </summary>
        public const int SizeBits = 12*8;
        public const int SizeBytes = SizeBits / 8;
        protected override int SizeBytesLocal => SizeBytes;

        public CynotoHeader header { get; }
        public byte settings_collection_idx
        {
            get => Underlying.Span[BytePtr+4];
            set => Underlying.Span[BytePtr+4] = value;
        }

        public byte num_blocks
        {
            get => Underlying.Span[BytePtr+5];
            set => Underlying.Span[BytePtr+5] = value;
        }

        public byte num_settings_collections
        {
            get => Underlying.Span[BytePtr+6];
            set => Underlying.Span[BytePtr+6] = value;
        }

        public byte pad
        {
            get => Underlying.Span[BytePtr+7];
            set => Underlying.Span[BytePtr+7] = value;
        }

        public int settings_union_ptr
        {
            // The value is read as a signed int, so a value with the top bit set comes back
            // negative.
            get => Underlying.Get<int>(BytePtr+8);
            set => Underlying.Set<int>(BytePtr+8,  value);
        }

        public CynotoAnswerReadSettingsBasicInfo_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            header = new(underlying, bitIdx);
        }
        public CynotoAnswerReadSettingsBasicInfo_Data(byte[] data) : this(new Memory<byte>(data), 0) {}

        public CynotoAnswerReadSettingsBasicInfo_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

        
        public override string PrettyPrint(int indent = 0, bool hex=false) {
            string spaces = new string(' ', indent);
            StringBuilder sb = new();
            sb.AppendLine($"{spaces}header: # CynotoHeader");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((spaces+"settings_collection_idx:").PadRight(40) + "{0,-30}" + " # u8\n", hex ? $"0x{settings_collection_idx:X2}" : settings_collection_idx);
            sb.AppendFormat((spaces+"num_blocks:").PadRight(40) + "{0,-30}" + " # u8\n", hex ? $"0x{num_blocks:X2}" : num_blocks);
            sb.AppendFormat((spaces+"num_settings_collections:").PadRight(40) + "{0,-30}" + " # u8\n", hex ? $"0x{num_settings_collections:X2}" : num_settings_collections);
            sb.AppendFormat((spaces+"pad:").PadRight(40) + "{0,-30}" + " # u8\n", hex ? $"0x{pad:X2}" : pad);
            // Hex mode formats the int with X8, which shows a negative value as its eight-digit
            // two's-complement pattern; for example, -1 prints as 0xFFFFFFFF.
            sb.AppendFormat((spaces+"settings_union_ptr:").PadRight(40) + "{0,-30}" + " # ptr32\n", hex ? $"0x{settings_union_ptr:X8}" : settings_union_ptr);
            return sb.ToString().Trim('\n');
        }
    }
}
