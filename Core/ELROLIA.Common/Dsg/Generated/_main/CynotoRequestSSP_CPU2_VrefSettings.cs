/*
 * Defines the request and answer packets for SSP_CPU2_VrefSettings, both using the plain
 * CynotoHeader. The request carries a 76-byte array after the header. The answer holds nothing but
 * the header. Each packet constructor writes the payload size and command ID into its typed Data.
 * Both _Data types are views over a Memory<byte>: the header and array are constructed on the same
 * buffer and bitIdx, so their reads and writes touch the packet bytes directly.
 */
using System.Text;
using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common.Util;

namespace ELROLIA.Common.Dsg.Generated._main;

// ========== Request ==========
public class CynotoRequestSSP_CPU2_VrefSettings : CynotoReqBase
{
    public const string NAME = "SSP_CPU2_VrefSettings";
    public const ushort ID = 8448;

    public override string Name => NAME;
    public override ushort Id => ID;
    /// <summary>
    /// The typed Data hides the base member. Header and PktData expose this instance to the base
    /// class.
    /// </summary>
    public new CynotoRequestSSP_CPU2_VrefSettings_Data Data { get; set; } = new();
    public override CynotoHeader Header => Data.header;
    protected override StructWrapper PktData => Data;

    public CynotoRequestSSP_CPU2_VrefSettings()
    {
        // The cast to byte keeps the low 8 bits of Size; the 80-byte request fits.
        Data.header.length = (byte)Data.Size;
        Data.header.cmd = ID;
    }
}

// ========== Answer ==========
public class CynotoAnswerSSP_CPU2_VrefSettings : CynotoAnsBase
{
    public const string NAME = "SSP_CPU2_VrefSettings";
    public const ushort ID = 8448;

    public override string Name => NAME;
    public override ushort Id => ID;
    public new CynotoAnswerSSP_CPU2_VrefSettings_Data Data { get; set; } = new();
    public override CynotoHeader Header => Data.header;
    protected override StructWrapper PktData => Data;

    public CynotoAnswerSSP_CPU2_VrefSettings()
    {
        Data.header.length = (byte)Data.Size;
        Data.header.cmd = ID;
    }
}


public class CynotoRequestSSP_CPU2_VrefSettings_Data : StructWrapper
{
    /// <summary>
    /// The request is 4 header bytes plus a 76-element byte array, for a total of 80 bytes or 640
    /// bits.
    /// </summary>
    public const int SizeBits = 640;
    public const int SizeBytes = 80;
    protected override int SizeBytesLocal { get; } = SizeBytes;

    public CynotoHeader header { get; }
    public ArrayWrapper<byte> data { get; }


    public CynotoRequestSSP_CPU2_VrefSettings_Data(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        header = new CynotoHeader(underlying, bitIdx);
        // The start is given in bits: 32 plus bitIdx is byte 4. The array's 76 elements fill bytes
        // 4–79.
        data = new ArrayWrapper<byte>(32 + bitIdx, underlying, 76);
    }

    /// <summary>
    /// Here the parameter named data is the backing array, not the data property. It is wrapped
    /// without copying and must be at least 80 bytes long.
    /// </summary>
    public CynotoRequestSSP_CPU2_VrefSettings_Data(byte[] data)
        : this(new Memory<byte>(data), 0)  { }

    public CynotoRequestSSP_CPU2_VrefSettings_Data()
        : this(new Memory<byte>(new byte[SizeBytes]), 0)  { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var prefix = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{prefix}header: # CynotoHeader");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{prefix}data: # byte");
        sb.AppendLine($"{data.PrettyPrint(indent + 2, hex)}");

        return sb.ToString().Trim('\n');
    }

}

public class CynotoAnswerSSP_CPU2_VrefSettings_Data : StructWrapper
{
    /// <summary>
    /// The answer is only the 4-byte header, so PrettyPrint below prints just that header.
    /// </summary>
    public const int SizeBits = 32;
    public const int SizeBytes = 4;
    protected override int SizeBytesLocal { get; } = SizeBytes;

    public CynotoHeader header { get; }

    public CynotoAnswerSSP_CPU2_VrefSettings_Data(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        // Here the header covers the whole 4-byte struct.
        header = new CynotoHeader(underlying, bitIdx);
    }

    public CynotoAnswerSSP_CPU2_VrefSettings_Data(byte[] data)
        : this(new Memory<byte>(data), 0)  { }

    public CynotoAnswerSSP_CPU2_VrefSettings_Data()
        : this(new Memory<byte>(new byte[SizeBytes]), 0)  { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var prefix = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{prefix}header: # CynotoHeader");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");

        return sb.ToString().Trim('\n');
    }

}
