/*
 * Defines the ReadYaml request and answer packets, neither of which carries fields beyond its
 * header. The request is a bare four-byte CynotoHeader with cmd 12288, and the answer is an
 * eight-byte CynotoHeaderAnsExtended with cmd 12289. Each packet class keeps a Data view over its
 * own buffer and hands out Data.header as Header and Data as PktData. On construction it writes
 * the byte-cast Data.Size into header.length and its id into header.cmd.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;

using ELROLIA.Common.Util;
using ELROLIA.Common.Dsg.Generated._main;


namespace ELROLIA.Common.Dsg.Generated._main {
    public class CynotoRequestReadYaml : CynotoReqBase
    {
        public const string NAME = "ReadYaml";
        /// <summary>
        /// The id does not fit in a byte, so only length is cast down; cmd takes the full ushort.
        /// </summary>
        public const ushort ID = 12288;
        public override string Name => NAME;
        public override ushort Id => ID;
        public override CynotoHeader Header => Data.header;
        public CynotoRequestReadYaml_Data Data { get; set; } = new();
        protected override StructWrapper PktData => Data;
        public CynotoRequestReadYaml() {
            Data.header.length = (byte)Data.Size;
            Data.header.cmd = ID;
        }
    }
    public class CynotoAnswerReadYaml : CynotoAnsBaseExt
    {
        public const string NAME = "ReadYaml";
        public const ushort ID = 12289;
        public override string Name => NAME;
        public override ushort Id => ID;
        public override CynotoHeaderAnsExtended Header => Data.header;
        public CynotoAnswerReadYaml_Data Data { get; set; } = new();
        protected override StructWrapper PktData => Data;
        public CynotoAnswerReadYaml() {
            Data.header.length = (byte)Data.Size;
            Data.header.cmd = ID;
        }
    }

    // req
    public class CynotoRequestReadYaml_Data : StructWrapper
    {
        /// <summary>
        /// Four bytes, header only; the parameterless constructor allocates exactly that.
        /// </summary>
        public const int SizeBits = 4*8;
        public const int SizeBytes = SizeBits / 8;
        protected override int SizeBytesLocal => SizeBytes;

        public CynotoHeader header { get; }
        public CynotoRequestReadYaml_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            header = new(underlying, bitIdx);
        }
        public CynotoRequestReadYaml_Data(byte[] data) : this(new Memory<byte>(data), 0) {}

        public CynotoRequestReadYaml_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

        
        public override string PrettyPrint(int indent = 0, bool hex=false) {
            string spaces = new string(' ', indent);
            StringBuilder sb = new();
            sb.AppendLine($"{spaces}header: # CynotoHeader");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
            // With no payload fields, the output is just the label line and the header's nested
            // lines, minus the trailing newline.
            return sb.ToString().Trim('\n');
        }
    }

    // ans
    public class CynotoAnswerReadYaml_Data : StructWrapper
    {
        /// <summary>
        /// Eight bytes, all belonging to the extended answer header.
        /// </summary>
        public const int SizeBits = 8*8;
        public const int SizeBytes = SizeBits / 8;
        protected override int SizeBytesLocal => SizeBytes;

        public CynotoHeaderAnsExtended header { get; }
        public CynotoAnswerReadYaml_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            header = new(underlying, bitIdx);
        }
        public CynotoAnswerReadYaml_Data(byte[] data) : this(new Memory<byte>(data), 0) {}

        public CynotoAnswerReadYaml_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

        
        public override string PrettyPrint(int indent = 0, bool hex=false) {
            string spaces = new string(' ', indent);
            StringBuilder sb = new();
            sb.AppendLine($"{spaces}header: # CynotoHeaderAnsExtended");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }
}
