/*
 * Describes GetFlashHashes. The request is a bare 4-byte basic header carrying command 36. The
 * answer carries command 37, uses the extended answer header in bytes 0 to 7 and adds one num_cpus
 * byte, for 9 bytes in all. Each packet class owns its data view and writes size and id into that
 * view's header when constructed; the answer packet exposes that header as
 * CynotoHeaderAnsExtended. All fields read and write the shared buffer in place.
 */
using System;
using System.Text;
using ELROLIA.Common;
using ELROLIA.Common.Util;
using Serilog;

namespace ELROLIA.Common.Dsg.Generated._main
{

    // Name: CynotoRequestGetFlashHashes
    // Length: 4
    public class CynotoRequestGetFlashHashes : CynotoReqBase
    {
        public const string NAME = "GetFlashHashes";
        public const ushort ID = 36;
        public CynotoRequestGetFlashHashes_Data Data { get; set; } = new();

        public override string Name => NAME;
        public override ushort Id => ID;

        /// <summary>
        /// These values are written here, not in a data constructor. A
        /// CynotoRequestGetFlashHashes_Data built on its own therefore keeps whatever its buffer
        /// holds, which is all zeros for the parameterless form.
        /// </summary>
        public CynotoRequestGetFlashHashes()
        {
            Data.header.length = (byte) Data.Size;
            Data.header.cmd = Id;
        }

        public override CynotoHeader Header => Data.header;
        protected override StructWrapper PktData => Data;
    }
 
    // Name: CynotoAnswerGetFlashHashes
    // Length: 9
    public class CynotoAnswerGetFlashHashes : CynotoAnsBaseExt
    {
        public const string NAME = "GetFlashHashes";
        public const ushort ID = 37;
        public CynotoAnswerGetFlashHashes_Data Data { get; set; } = new();

        public override string Name => NAME;
        public override ushort Id => ID;

        /// <summary>
        /// Id resolves to 37 here, so the answer header's cmd differs from the request's 36.
        /// </summary>
        public CynotoAnswerGetFlashHashes()
        {
            Data.header.length = (byte) Data.Size;
            Data.header.cmd = Id;
        }

        public override CynotoHeaderAnsExtended Header => Data.header;
        protected override StructWrapper PktData => Data;
    }

    
    
public class CynotoRequestGetFlashHashes_Data : StructWrapper
{

    public const int SizeBits = 32;
    public const int SizeBytes = 4;
    protected override int SizeBytesLocal => SizeBytes;

    public CynotoHeader header { get; }

    public CynotoRequestGetFlashHashes_Data(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        header = new CynotoHeader(underlying, bitIdx + 0*8);
    }
    public CynotoRequestGetFlashHashes_Data(byte[] data) : this(new Memory<byte>(data), 0) 
    {}
    public CynotoRequestGetFlashHashes_Data() : this(new Memory<byte>(new byte[4]), 0) 
    {}

   public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string indent_str = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{indent_str}header: # CynotoHeader");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        return sb.ToString().Trim('\n');
    }

}

public class CynotoAnswerGetFlashHashes_Data : StructWrapper
{

    public const int SizeBits = 72;
    public const int SizeBytes = 9;
    protected override int SizeBytesLocal => SizeBytes;

    public CynotoHeaderAnsExtended header { get; }
    public byte num_cpus
    {
        // Offset 8 is the first byte after the extended header in bytes 0 to 7, and it is the last
        // of the 9 bytes.
        get => Underlying.Span[BytePtr + 8];
        set => Underlying.Span[BytePtr + 8] = value;
    }

    public CynotoAnswerGetFlashHashes_Data(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        // The header is the extended answer type, which matches the CynotoHeaderAnsExtended that
        // the owning packet exposes.
        header = new CynotoHeaderAnsExtended(underlying, bitIdx + 0*8);
    }
    public CynotoAnswerGetFlashHashes_Data(byte[] data) : this(new Memory<byte>(data), 0) 
    {}
    public CynotoAnswerGetFlashHashes_Data() : this(new Memory<byte>(new byte[9]), 0) 
    {}

   public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string indent_str = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{indent_str}header: # CynotoHeaderAnsExtended");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        // Hex output uses two digits, so 4 prints as 0x04. Otherwise the plain number is
        // left-aligned in 30 columns.
        sb.AppendFormat($"{(indent_str + "num_cpus:").PadRight(40)}{{0,-30}} # u8\n", hex ? $"0x{num_cpus:X2}" : num_cpus);
        return sb.ToString().Trim('\n');
    }

}
}
