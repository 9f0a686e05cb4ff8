/*
 * Defines the request and answer packets for SSP_ErrorInject and the request's 8-byte payload
 * layout. The request names an injection type, an index and a 16-bit fatal error code after the
 * plain CynotoHeader. Each packet constructor stamps the payload size and command ID into its
 * typed Data's header. The field properties are views into the shared Memory<byte> at fixed
 * offsets from BytePtr, so writes go straight into the packet bytes.
 */
using System.Text;
using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;

// ========== Request ==========
public class CynotoRequestSSP_ErrorInject : CynotoReqBase
{
    public const string NAME = "SSP_ErrorInject";
    public const ushort ID = 8704;

    public override string Name => NAME;
    public override ushort Id => ID;
    /// <summary>
    /// The typed Data hides the base member and is what Header and PktData return to the base
    /// class.
    /// </summary>
    public new CynotoRequestSSP_ErrorInject_Data Data { get; set; } = new();
    public override CynotoHeader Header => Data.header;
    protected override StructWrapper PktData => Data;

    public CynotoRequestSSP_ErrorInject()
    {
        // The cast to byte keeps the low 8 bits of Size; the 8-byte request fits.
        Data.header.length = (byte)Data.Size;
        Data.header.cmd = ID;
    }
}

// ========== Answer ==========
public class CynotoAnswerSSP_ErrorInject : CynotoAnsBase
{
    public const string NAME = "SSP_ErrorInject";
    public const ushort ID = 8704;

    public override string Name => NAME;
    public override ushort Id => ID;
    public new CynotoAnswerSSP_ErrorInject_Data Data { get; set; } = new();
    public override CynotoHeader Header => Data.header;
    protected override StructWrapper PktData => Data;

    public CynotoAnswerSSP_ErrorInject()
    {
        Data.header.length = (byte)Data.Size;
        Data.header.cmd = ID;
    }
}


public class CynotoRequestSSP_ErrorInject_Data : StructWrapper
{
    /// <summary>
    /// The layout is header at bytes 0–3, inject_type at 4, index at 5 and fatal_error_code at 6–7,
    /// for 8 bytes or 64 bits.
    /// </summary>
    public const int SizeBits = 64;
    public const int SizeBytes = 8;
    /// <summary>
    /// The literal 8 equals SizeBytes; both must stay equal if the layout changes.
    /// </summary>
    protected override int SizeBytesLocal { get; } = 8;

    public CynotoHeader header { get; }
    public ERROR_INJECT_TYPE inject_type {
        // inject_type is stored as one byte and cast to ERROR_INJECT_TYPE unchecked, so unnamed
        // values pass through unchanged.
        get => (ERROR_INJECT_TYPE)Underlying.Get<byte>(BytePtr + 4);
        set => Underlying.Set<byte>(BytePtr + 4, (byte)value);
    }
    public byte index { get => Underlying.Span[BytePtr + 5];
        set => Underlying.Span[BytePtr + 5] = value;
    }
    public ushort fatal_error_code {
        get => Underlying.Get<ushort>(BytePtr + 6);
        set => Underlying.Set<ushort>(BytePtr + 6, value);
    }


    public CynotoRequestSSP_ErrorInject_Data(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        header = new CynotoHeader(underlying, bitIdx);
    }

    /// <summary>
    /// The array is wrapped without copying and must hold at least 8 bytes.
    /// </summary>
    public CynotoRequestSSP_ErrorInject_Data(byte[] data)
        : this(new Memory<byte>(data), 0)  { }

    public CynotoRequestSSP_ErrorInject_Data()
        : this(new Memory<byte>(new byte[SizeBytes]), 0)  { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var prefix = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{prefix}header: # CynotoHeader");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        // In hex mode the byte value is printed, for example 0x02. Otherwise the enum's text is
        // printed, which is the number itself when no name matches.
        sb.AppendFormat("{0,-40}{1,-30} # u8\n", prefix + "inject_type:", hex ? $"0x{(byte)inject_type:X2}" : $"{inject_type}");
        sb.AppendFormat("{0,-40}{1,-30} # u8\n", prefix + "index:", hex ? $"0x{index:X2}" : $"{index}");
        sb.AppendFormat("{0,-40}{1,-30} # u16\n", prefix + "fatal_error_code:", hex ? $"0x{fatal_error_code:X4}" : $"{fatal_error_code}");

        return sb.ToString().Trim('\n');
    }

}
