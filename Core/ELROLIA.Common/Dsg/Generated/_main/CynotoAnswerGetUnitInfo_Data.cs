/*
 * Lays out the GetUnitInfo exchange. The request (command 10) is a 4-byte basic header followed by
 * one GET_INFO_TYPE byte. The answer (command 11) is the extended answer header in bytes 0 to 7
 * followed by the same one-byte selector, for 9 bytes in all. Each packet class builds its data
 * view over a zeroed buffer and writes size and id into its header. The selector is stored as a
 * raw byte and converted to and from the enum on every access.
 */
using System;
using System.Text;
using ELROLIA.Common;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using Serilog;

namespace ELROLIA.Common.Dsg.Generated._main
{

    // Name: CynotoRequestGetUnitInfo
    // Length: 5
    public class CynotoRequestGetUnitInfo : CynotoReqBase
    {
        public const string NAME = "GetUnitInfo";
        public const ushort ID = 10;
        public CynotoRequestGetUnitInfo_Data Data { get; set; } = new();

        public override string Name => NAME;
        public override ushort Id => ID;

        public CynotoRequestGetUnitInfo()
        {
            Data.header.length = (byte) Data.Size;
            Data.header.cmd = Id;
        }

        public override CynotoHeader Header => Data.header;
        protected override StructWrapper PktData => Data;
    }
 
    // Name: CynotoAnswerGetUnitInfo
    // Length: 9
    public class CynotoAnswerGetUnitInfo : CynotoAnsBaseExt
    {
        public const string NAME = "GetUnitInfo";
        public const ushort ID = 11;
        public CynotoAnswerGetUnitInfo_Data Data { get; set; } = new();

        public override string Name => NAME;
        public override ushort Id => ID;

        public CynotoAnswerGetUnitInfo()
        {
            Data.header.length = (byte) Data.Size;
            Data.header.cmd = Id;
        }

        public override CynotoHeaderAnsExtended Header => Data.header;
        protected override StructWrapper PktData => Data;
    }

    
    
public class CynotoRequestGetUnitInfo_Data : StructWrapper
{

    public const int SizeBits = 40;
    public const int SizeBytes = 5;
    protected override int SizeBytesLocal => SizeBytes;

    public CynotoHeader header { get; }
    public GET_INFO_TYPE which_info
    {
        // The cast does no range check, so a byte with no matching GET_INFO_TYPE member still
        // comes back as an enum value holding that number. The setter narrows the enum to a single
        // byte.
        get => (GET_INFO_TYPE) Underlying.Get<byte>(BytePtr + 4);
        set => Underlying.Set(BytePtr + 4, (byte)value);
    }

    public CynotoRequestGetUnitInfo_Data(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        header = new CynotoHeader(underlying, bitIdx + 0*8);
    }
    public CynotoRequestGetUnitInfo_Data(byte[] data) : this(new Memory<byte>(data), 0) 
    {}
    public CynotoRequestGetUnitInfo_Data() : this(new Memory<byte>(new byte[5]), 0) 
    {}

   public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string indent_str = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{indent_str}header: # CynotoHeader");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        // The label is padded to SizeBits, which is 40 here, so it gets the same 40-column width
        // as the other rows. Without hex, the enum prints by member name, or as its number when no
        // member matches.
        sb.AppendFormat($"{(indent_str + "which_info:").PadRight(SizeBits)}{{0,-30}} # u8\n", hex ? $"0x{(byte)which_info:X2}" : which_info);
        return sb.ToString().Trim('\n');
    }

}

public class CynotoAnswerGetUnitInfo_Data : StructWrapper
{

    public const int SizeBits = 72;
    public const int SizeBytes = 9;
    protected override int SizeBytesLocal => SizeBytes;

    public CynotoHeaderAnsExtended header { get; }
    public GET_INFO_TYPE which_info
    {
        // Offset 8 sits just past the extended answer header, so the answer's selector is four
        // bytes further in than the request's at offset 4.
        get => (GET_INFO_TYPE) Underlying.Get<byte>(BytePtr + 8);
        set => Underlying.Set(BytePtr + 8, (byte)value);
    }

    public CynotoAnswerGetUnitInfo_Data(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        header = new CynotoHeaderAnsExtended(underlying, bitIdx + 0*8);
    }
    public CynotoAnswerGetUnitInfo_Data(byte[] data) : this(new Memory<byte>(data), 0) 
    {}
    public CynotoAnswerGetUnitInfo_Data() : this(new Memory<byte>(new byte[9]), 0) 
    {}

   public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string indent_str = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{indent_str}header: # CynotoHeaderAnsExtended");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat($"{(indent_str + "which_info:").PadRight(40)}{{0,-30}} # u8\n", hex ? $"0x{(byte)which_info:X2}" : which_info);
        return sb.ToString().Trim('\n');
    }

}
}
