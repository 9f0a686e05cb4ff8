/*
 * Covers the JumpToMem exchange. The request (command 23) uses the extended request header in
 * bytes 0 to 11, followed by a 32-bit addr at bytes 12 to 15 and a 32-bit RESET_MAGIC_TYPE at
 * bytes 16 to 19. The answer (command 22) is a basic 4-byte header followed by a signed 32-bit
 * reply. Each packet class owns its data view, exposes the header type that view holds, and writes
 * size and id into it when constructed. reset_magic is converted between the enum and its uint
 * form on every access.
 */
using System;
using System.Text;
using ELROLIA.Common;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using Serilog;

namespace ELROLIA.Common.Dsg.Generated._main
{

    // Name: CynotoRequestJumpToMem
    // Length: 20
    public class CynotoRequestJumpToMem : CynotoReqBaseExt
    {
        public const string NAME = "JumpToMem";
        public const ushort ID = 23;
        public CynotoRequestJumpToMem_Data Data { get; set; } = new();

        public override string Name => NAME;
        public override ushort Id => ID;

        /// <summary>
        /// cmd is set to 23 while the answer class's Id is 22, so the two directions of this
        /// command do not share an id.
        /// </summary>
        public CynotoRequestJumpToMem()
        {
            Data.header.length = (byte) Data.Size;
            Data.header.cmd = Id;
        }

        public override CynotoHeaderReqExtended Header => Data.header;
        protected override StructWrapper PktData => Data;
    }
 
    // Name: CynotoAnswerJumpToMem
    // Length: 8
    public class CynotoAnswerJumpToMem : CynotoAnsBase
    {
        public const string NAME = "JumpToMem";
        public const ushort ID = 22;
        public CynotoAnswerJumpToMem_Data Data { get; set; } = new();

        public override string Name => NAME;
        public override ushort Id => ID;

        public CynotoAnswerJumpToMem()
        {
            Data.header.length = (byte) Data.Size;
            Data.header.cmd = Id;
        }

        public override CynotoHeader Header => Data.header;
        protected override StructWrapper PktData => Data;
    }

    
    
public class CynotoRequestJumpToMem_Data : StructWrapper
{

    public const int SizeBits = 160;
    public const int SizeBytes = 20;
    protected override int SizeBytesLocal => SizeBytes;

    public CynotoHeaderReqExtended header { get; }
    public uint addr
    {
        // addr starts at offset 12 because the extended request header takes bytes 0 to 11.
        get => Underlying.Get<uint>(BytePtr + 12);
        set => Underlying.Set(BytePtr + 12, (uint)value);
    }
    public RESET_MAGIC_TYPE reset_magic
    {
        // The uint is cast straight to the enum with no check, so a value with no named member is
        // kept as its number.
        get => (RESET_MAGIC_TYPE) Underlying.Get<uint>(BytePtr + 16);
        set => Underlying.Set(BytePtr + 16, (uint)value);
    }

    public CynotoRequestJumpToMem_Data(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        header = new CynotoHeaderReqExtended(underlying, bitIdx + 0*8);
    }
    public CynotoRequestJumpToMem_Data(byte[] data) : this(new Memory<byte>(data), 0) 
    {}
    public CynotoRequestJumpToMem_Data() : this(new Memory<byte>(new byte[20]), 0) 
    {}

   public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string indent_str = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{indent_str}header: # CynotoHeaderReqExtended");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat($"{(indent_str + "addr:").PadRight(40)}{{0,-30}} # u32\n", hex ? $"0x{addr:X8}" : addr);
        // Hex mode casts back to uint and prints eight digits. Otherwise the enum prints by member
        // name, or by number when no member matches.
        sb.AppendFormat($"{(indent_str + "reset_magic:").PadRight(40)}{{0,-30}} # u32\n", hex ? $"0x{(uint)reset_magic:X8}" : reset_magic);
        return sb.ToString().Trim('\n');
    }

}

public class CynotoAnswerJumpToMem_Data : StructWrapper
{

    public const int SizeBits = 64;
    public const int SizeBytes = 8;
    protected override int SizeBytesLocal => SizeBytes;

    public CynotoHeader header { get; }
    public int reply
    {
        // reply is signed, unlike addr and reset_magic, so stored bytes 0xFFFFFFFF read as -1,
        // while hex output still shows 0xFFFFFFFF.
        get => Underlying.Get<int>(BytePtr + 4);
        set => Underlying.Set(BytePtr + 4, (int)value);
    }

    public CynotoAnswerJumpToMem_Data(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        header = new CynotoHeader(underlying, bitIdx + 0*8);
    }
    public CynotoAnswerJumpToMem_Data(byte[] data) : this(new Memory<byte>(data), 0) 
    {}
    public CynotoAnswerJumpToMem_Data() : this(new Memory<byte>(new byte[8]), 0) 
    {}

   public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string indent_str = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{indent_str}header: # CynotoHeader");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat($"{(indent_str + "reply:").PadRight(40)}{{0,-30}} # i32\n", hex ? $"0x{reply:X8}" : reply);
        return sb.ToString().Trim('\n');
    }

}
}
