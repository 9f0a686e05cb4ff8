/*
 * Models the EraseSettings command as byte-level views: a 7-byte request holding three one-byte
 * fields after a 4-byte header, and a 4-byte answer that is only the header. The answer packet
 * owns a CynotoAnswerEraseSettings_Data and, when built, writes that data's size and command id 54
 * into its header. Every property reads and writes the shared Memory<byte> directly, so the
 * header, the fields and PrettyPrint all see the same bytes.
 */
using System;
using System.Text;
using ELROLIA.Common;
using ELROLIA.Common.Util;
using Serilog;

namespace ELROLIA.Common.Dsg.Generated._main
{
    // Name: CynotoAnswerEraseSettings
    // Length: 4
    public class CynotoAnswerEraseSettings : CynotoAnsBase
    {
        public const string NAME = "EraseSettings";
        public const ushort ID = 54;
        public CynotoAnswerEraseSettings_Data Data { get; set; } = new();

        public override string Name => NAME;
        public override ushort Id => ID;

        /// <summary>
        /// Field initialisers run before this body, so Data.header already views a fresh zeroed
        /// buffer here. length gets Data.Size cast to byte and cmd gets 54. A Data assigned later
        /// through the setter is not given these values.
        /// </summary>
        public CynotoAnswerEraseSettings()
        {
            Data.header.length = (byte) Data.Size;
            Data.header.cmd = Id;
        }

        public override CynotoHeader Header => Data.header;
        protected override StructWrapper PktData => Data;
    }

    
    
public class CynotoRequestEraseSettings_Data : StructWrapper
{

    public const int SizeBits = 56;
    public const int SizeBytes = 7;
    protected override int SizeBytesLocal => SizeBytes;

    public CynotoHeader header { get; }
    public byte settings_collection_idx
    {
        // The header fills bytes 0 to 3, so payload offsets relative to BytePtr start at 4. The
        // three one-byte fields end at offset 6, which matches SizeBytes 7.
        get => Underlying.Span[BytePtr + 4];
        set => Underlying.Span[BytePtr + 4] = value;
    }
    public byte start_index
    {
        get => Underlying.Span[BytePtr + 5];
        set => Underlying.Span[BytePtr + 5] = value;
    }
    public byte num_blocks
    {
        get => Underlying.Span[BytePtr + 6];
        set => Underlying.Span[BytePtr + 6] = value;
    }

    public CynotoRequestEraseSettings_Data(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        header = new CynotoHeader(underlying, bitIdx + 0*8);
    }
    /// <summary>
    /// Wraps the caller's array without copying, so the setters write into that array.
    /// </summary>
    public CynotoRequestEraseSettings_Data(byte[] data) : this(new Memory<byte>(data), 0) 
    {}
    public CynotoRequestEraseSettings_Data() : this(new Memory<byte>(new byte[7]), 0) 
    {}

   public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string indent_str = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{indent_str}header: # CynotoHeader");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        // The interpolation turns {{0,-30}} into a literal {0,-30} placeholder for AppendFormat.
        // Each row is therefore the label padded to 40 columns, then the value left-aligned in 30
        // columns, then its type. With hex set, a value of 5 prints as 0x05.
        sb.AppendFormat($"{(indent_str + "settings_collection_idx:").PadRight(40)}{{0,-30}} # u8\n", hex ? $"0x{settings_collection_idx:X2}" : settings_collection_idx);
        sb.AppendFormat($"{(indent_str + "start_index:").PadRight(40)}{{0,-30}} # u8\n", hex ? $"0x{start_index:X2}" : start_index);
        sb.AppendFormat($"{(indent_str + "num_blocks:").PadRight(40)}{{0,-30}} # u8\n", hex ? $"0x{num_blocks:X2}" : num_blocks);
        return sb.ToString().Trim('\n');
    }

}

public class CynotoAnswerEraseSettings_Data : StructWrapper
{

    public const int SizeBits = 32;
    public const int SizeBytes = 4;
    protected override int SizeBytesLocal => SizeBytes;

    public CynotoHeader header { get; }

    public CynotoAnswerEraseSettings_Data(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        header = new CynotoHeader(underlying, bitIdx + 0*8);
    }
    public CynotoAnswerEraseSettings_Data(byte[] data) : this(new Memory<byte>(data), 0) 
    {}
    public CynotoAnswerEraseSettings_Data() : this(new Memory<byte>(new byte[4]), 0) 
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
}
