/*
 * Defines the request and answer packets for SSP_CPU2_FastCommStart and their payload layouts,
 * both built on the plain CynotoHeader. The request carries a 96-byte block followed by one signed
 * byte. The answer carries a 4-byte block after the header. Each packet constructor writes the
 * payload size and command ID into the header of its typed Data. The byte blocks are ArrayWrapper
 * views over the same memory as the header and scalar fields, so editing an element edits the
 * packet bytes directly.
 */
using System.Text;
using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;

// ========== Request ==========
public class CynotoRequestSSP_CPU2_FastCommStart : CynotoReqBase
{
    public const string NAME = "SSP_CPU2_FastCommStart";
    public const ushort ID = 8450;

    public override string Name => NAME;
    public override ushort Id => ID;
    /// <summary>
    /// The typed Data hides the base member. PktData and Header both read from it, so replacing it
    /// swaps what the base class serialises.
    /// </summary>
    public new CynotoRequestSSP_CPU2_FastCommStart_Data Data { get; set; } = new();
    public override CynotoHeader Header => Data.header;
    protected override StructWrapper PktData => Data;

    public CynotoRequestSSP_CPU2_FastCommStart()
    {
        // The cast to byte keeps the low 8 bits of Size; 101 bytes fits.
        Data.header.length = (byte)Data.Size;
        Data.header.cmd = ID;
    }
}

// ========== Answer ==========
public class CynotoAnswerSSP_CPU2_FastCommStart : CynotoAnsBase
{
    public const string NAME = "SSP_CPU2_FastCommStart";
    public const ushort ID = 8450;

    public override string Name => NAME;
    public override ushort Id => ID;
    public new CynotoAnswerSSP_CPU2_FastCommStart_Data Data { get; set; } = new();
    public override CynotoHeader Header => Data.header;
    protected override StructWrapper PktData => Data;

    public CynotoAnswerSSP_CPU2_FastCommStart()
    {
        // The answer's 8-byte size fits the byte-wide length field.
        Data.header.length = (byte)Data.Size;
        Data.header.cmd = ID;
    }
}


public class CynotoRequestSSP_CPU2_FastCommStart_Data : StructWrapper
{
    /// <summary>
    /// The layout is a 4-byte header, then init_1_to_2 at bytes 4–99 (96 elements), then
    /// ftick_timer_drift_testing at byte 100. That gives 101 bytes or 808 bits.
    /// </summary>
    public const int SizeBits = 808;
    public const int SizeBytes = 101;
    protected override int SizeBytesLocal { get; } = SizeBytes;

    public CynotoHeader header { get; }
    public ArrayWrapper<byte> init_1_to_2 { get; }
    /// <summary>
    /// This field is a signed byte, so its range is −128 to 127.
    /// </summary>
    public sbyte ftick_timer_drift_testing { get => Underlying.Get<sbyte>(BytePtr + 100);
        set => Underlying.Set<sbyte>(BytePtr + 100, value);
    }


    public CynotoRequestSSP_CPU2_FastCommStart_Data(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        header = new CynotoHeader(underlying, bitIdx);
        // The array position is in bits: 32 plus bitIdx gives byte 4 of this struct. The array
        // runs 96 elements up to byte 99, directly before the signed field.
        init_1_to_2 = new ArrayWrapper<byte>(32 + bitIdx, underlying, 96);
    }

    /// <summary>
    /// The array is wrapped without copying and needs at least 101 bytes to reach the last field.
    /// </summary>
    public CynotoRequestSSP_CPU2_FastCommStart_Data(byte[] data)
        : this(new Memory<byte>(data), 0)  { }

    public CynotoRequestSSP_CPU2_FastCommStart_Data()
        : this(new Memory<byte>(new byte[SizeBytes]), 0)  { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var prefix = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{prefix}header: # CynotoHeader");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{prefix}init_1_to_2: # byte");
        sb.AppendLine($"{init_1_to_2.PrettyPrint(indent + 2, hex)}");
        // For a negative value, X2 shows the byte's two's-complement form, so −3 prints as 0xFD,
        // while decimal mode prints −3.
        sb.AppendFormat("{0,-40}{1,-30} # i8\n", prefix + "ftick_timer_drift_testing:", hex ? $"0x{ftick_timer_drift_testing:X2}" : $"{ftick_timer_drift_testing}");

        return sb.ToString().Trim('\n');
    }

}

public class CynotoAnswerSSP_CPU2_FastCommStart_Data : StructWrapper
{
    /// <summary>
    /// The answer is 8 bytes: a 4-byte header and then init_2_to_1 at bytes 4–7.
    /// </summary>
    public const int SizeBits = 64;
    public const int SizeBytes = 8;
    protected override int SizeBytesLocal { get; } = SizeBytes;

    public CynotoHeader header { get; }
    public ArrayWrapper<byte> init_2_to_1 { get; }


    public CynotoAnswerSSP_CPU2_FastCommStart_Data(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        header = new CynotoHeader(underlying, bitIdx);
        // Bit 32 is byte 4, and the 4 elements fill the rest of the 8-byte struct.
        init_2_to_1 = new ArrayWrapper<byte>(32 + bitIdx, underlying, 4);
    }

    public CynotoAnswerSSP_CPU2_FastCommStart_Data(byte[] data)
        : this(new Memory<byte>(data), 0)  { }

    public CynotoAnswerSSP_CPU2_FastCommStart_Data()
        : this(new Memory<byte>(new byte[SizeBytes]), 0)  { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var prefix = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{prefix}header: # CynotoHeader");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{prefix}init_2_to_1: # byte");
        sb.AppendLine($"{init_2_to_1.PrettyPrint(indent + 2, hex)}");

        return sb.ToString().Trim('\n');
    }

}
