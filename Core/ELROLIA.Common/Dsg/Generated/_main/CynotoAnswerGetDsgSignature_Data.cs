/*
 * Defines the GetDsgSignature exchange, where both the request and the answer packet use command
 * id 56 and the basic 4-byte header. Each packet owns a data view and writes that view's size and
 * id into its header when constructed. The request data is the header alone, while the answer data
 * adds a 16-byte signature array right after it, reaching 20 bytes. Both views work on the
 * underlying Memory<byte> in place, and PrettyPrint lists the header and then the array as
 * indented blocks.
 */
using System;
using System.Text;
using ELROLIA.Common;
using ELROLIA.Common.Util;
using Serilog;

namespace ELROLIA.Common.Dsg.Generated._main
{

    // Name: CynotoRequestGetDsgSignature
    // Length: 4
    public class CynotoRequestGetDsgSignature : CynotoReqBase
    {
        public const string NAME = "GetDsgSignature";
        public const ushort ID = 56;
        public CynotoRequestGetDsgSignature_Data Data { get; set; } = new();

        public override string Name => NAME;
        public override ushort Id => ID;

        /// <summary>
        /// This body runs after the Data initialiser, so the header fields are written into the
        /// zeroed 4-byte buffer: length is Data.Size as a byte and cmd is 56.
        /// </summary>
        public CynotoRequestGetDsgSignature()
        {
            Data.header.length = (byte) Data.Size;
            Data.header.cmd = Id;
        }

        public override CynotoHeader Header => Data.header;
        protected override StructWrapper PktData => Data;
    }
 
    // Name: CynotoAnswerGetDsgSignature
    // Length: 20
    public class CynotoAnswerGetDsgSignature : CynotoAnsBase
    {
        public const string NAME = "GetDsgSignature";
        public const ushort ID = 56;
        public CynotoAnswerGetDsgSignature_Data Data { get; set; } = new();

        public override string Name => NAME;
        public override ushort Id => ID;

        public CynotoAnswerGetDsgSignature()
        {
            Data.header.length = (byte) Data.Size;
            Data.header.cmd = Id;
        }

        public override CynotoHeader Header => Data.header;
        protected override StructWrapper PktData => Data;
    }

    
    
public class CynotoRequestGetDsgSignature_Data : StructWrapper
{

    public const int SizeBits = 32;
    public const int SizeBytes = 4;
    protected override int SizeBytesLocal => SizeBytes;

    public CynotoHeader header { get; }

    public CynotoRequestGetDsgSignature_Data(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        header = new CynotoHeader(underlying, bitIdx + 0*8);
    }
    /// <summary>
    /// No copy is made, so the header view writes into the caller's array.
    /// </summary>
    public CynotoRequestGetDsgSignature_Data(byte[] data) : this(new Memory<byte>(data), 0) 
    {}
    public CynotoRequestGetDsgSignature_Data() : this(new Memory<byte>(new byte[4]), 0) 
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

public class CynotoAnswerGetDsgSignature_Data : StructWrapper
{

    public const int SizeBits = 160;
    public const int SizeBytes = 20;
    protected override int SizeBytesLocal => SizeBytes;

    public CynotoHeader header { get; }
    public ArrayWrapper<byte> signature { get; }

    public CynotoAnswerGetDsgSignature_Data(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        header = new CynotoHeader(underlying, bitIdx + 0*8);
        // The array starts at bit offset bitIdx + 32, right after the 4-byte header. With
        // dimensions {16} it covers bytes 4 to 19, which is why SizeBytes is 20.
        signature = new ArrayWrapper<byte>(bitIdx + 4*8, underlying, new[]{16});
    }
    public CynotoAnswerGetDsgSignature_Data(byte[] data) : this(new Memory<byte>(data), 0) 
    {}
    public CynotoAnswerGetDsgSignature_Data() : this(new Memory<byte>(new byte[20]), 0) 
    {}

   public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string indent_str = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{indent_str}header: # CynotoHeader");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        // The array is rendered as its own indented block under the signature label, not as a
        // single padded row like the scalar fields in the other messages.
        sb.AppendLine($"{indent_str}signature: # byte");
        sb.AppendLine($"{signature.PrettyPrint(indent + 2, hex)}");
        return sb.ToString().Trim('\n');
    }

}
}
