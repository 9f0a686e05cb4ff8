/*
 * Defines the Reset request and answer packets, both with id 8, and their layouts. The request
 * carries two 32-bit words after the plain header: a raw magic at byte 4 and a RESET_MAGIC_TYPE at
 * byte 8. The answer carries one RESET_MAGIC_TYPE at byte 4. Both packets use CynotoHeader, the
 * answer through CynotoAnsBase, so the fields start at byte 4 in each. The packet constructors
 * stamp the header's length and cmd on the Data buffer that their initializer creates.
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
    public class CynotoRequestReset : CynotoReqBase
    {
        public const string NAME = "Reset";
        /// <summary>
        /// The answer reuses id 8 instead of having a separate answer id.
        /// </summary>
        public const ushort ID = 8;
        public override string Name => NAME;
        public override ushort Id => ID;
        public override CynotoHeader Header => Data.header;
        public CynotoRequestReset_Data Data { get; set; } = new();
        protected override StructWrapper PktData => Data;
        public CynotoRequestReset() {
            Data.header.length = (byte)Data.Size;
            Data.header.cmd = ID;
        }
    }
    public class CynotoAnswerReset : CynotoAnsBase
    {
        public const string NAME = "Reset";
        public const ushort ID = 8;
        public override string Name => NAME;
        public override ushort Id => ID;
        public override CynotoHeader Header => Data.header;
        public CynotoAnswerReset_Data Data { get; set; } = new();
        protected override StructWrapper PktData => Data;
        public CynotoAnswerReset() {
            Data.header.length = (byte)Data.Size;
            Data.header.cmd = ID;
        }
    }

    // req
    public class CynotoRequestReset_Data : StructWrapper
    {
        /// <summary>
        /// Twelve bytes: the header, magic at bytes 4 to 7 and reset_magic at bytes 8 to 11.
        /// </summary>
        public const int SizeBits = 12*8;
        public const int SizeBytes = SizeBits / 8;
        protected override int SizeBytesLocal => SizeBytes;

        public CynotoHeader header { get; }
        public uint magic
        {
            get => Underlying.Get<uint>(BytePtr+4);
            set => Underlying.Set<uint>(BytePtr+4,  value);
        }

        public RESET_MAGIC_TYPE reset_magic
        {
            // The uint is cast to RESET_MAGIC_TYPE without a range check, so an unlisted value
            // still comes back in the enum type as its number.
            get => (RESET_MAGIC_TYPE)Underlying.Get<uint>(BytePtr+8);
            set => Underlying.Set<uint>(BytePtr+8,  (uint)value);
        }

        public CynotoRequestReset_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            header = new(underlying, bitIdx);
        }
        public CynotoRequestReset_Data(byte[] data) : this(new Memory<byte>(data), 0) {}

        public CynotoRequestReset_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

        
        public override string PrettyPrint(int indent = 0, bool hex=false) {
            string spaces = new string(' ', indent);
            StringBuilder sb = new();
            sb.AppendLine($"{spaces}header: # CynotoHeader");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
            // magic is a raw uint, so both modes print a number; X8 pads it to eight hex digits.
            sb.AppendFormat((spaces+"magic:").PadRight(40) + "{0,-30}" + " # u32\n", hex ? $"0x{magic:X8}" : magic);
            // The X8 format is applied to the enum's u32 value, so hex mode prints its numeric value and
            // not a member name.
            sb.AppendFormat((spaces+"reset_magic:").PadRight(40) + "{0,-30}" + " # u32\n", hex ? $"0x{(uint)reset_magic:X8}" : reset_magic);
            return sb.ToString().Trim('\n');
        }
    }

    // ans
    public class CynotoAnswerReset_Data : StructWrapper
    {
        /// <summary>
        /// Eight bytes: the header plus reset_reasonmagic at bytes 4 to 7.
        /// </summary>
        public const int SizeBits = 8*8;
        public const int SizeBytes = SizeBits / 8;
        protected override int SizeBytesLocal => SizeBytes;

        public CynotoHeader header { get; }
        public RESET_MAGIC_TYPE reset_reasonmagic
        {
            get => (RESET_MAGIC_TYPE)Underlying.Get<uint>(BytePtr+4);
            set => Underlying.Set<uint>(BytePtr+4,  (uint)value);
        }

        public CynotoAnswerReset_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            header = new(underlying, bitIdx);
        }
        public CynotoAnswerReset_Data(byte[] data) : this(new Memory<byte>(data), 0) {}

        public CynotoAnswerReset_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

        
        public override string PrettyPrint(int indent = 0, bool hex=false) {
            string spaces = new string(' ', indent);
            StringBuilder sb = new();
            sb.AppendLine($"{spaces}header: # CynotoHeader");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
            // Decimal mode prints the enum's own ToString, which gives the number when no member
            // matches; hex mode casts to uint first.
            sb.AppendFormat((spaces+"reset_reasonmagic:").PadRight(40) + "{0,-30}" + " # u32\n", hex ? $"0x{(uint)reset_reasonmagic:X8}" : reset_reasonmagic);
            return sb.ToString().Trim('\n');
        }
    }
}
