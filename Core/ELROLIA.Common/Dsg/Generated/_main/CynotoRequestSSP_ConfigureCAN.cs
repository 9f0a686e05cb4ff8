/*
 * Defines the request and answer packets for SSP_ConfigureCAN and their 10-byte payload layouts,
 * both built on the plain CynotoHeader. The request carries option flags, a baud value, an
 * interface number and a reserved byte. The answer returns a signed init result and a baud value.
 * Each packet constructor writes the payload size and command ID into the header of its typed
 * Data. Field properties read and write the shared Memory<byte> at fixed offsets from BytePtr, and
 * the header overlays the first bytes.
 */
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;

// ========== Request ==========
public class CynotoRequestSSP_ConfigureCAN : CynotoReqBase
{
    public const string NAME = "SSP_ConfigureCAN";
    public const ushort ID = 9216;

    public override string Name => NAME;
    public override ushort Id => ID;
    /// <summary>
    /// The typed Data hides the base member. Header and PktData route the base class to this
    /// instance.
    /// </summary>
    public new CynotoRequestSSP_ConfigureCAN_Data Data { get; set; } = new();
    public override CynotoHeader Header => Data.header;
    protected override StructWrapper PktData => Data;

    public CynotoRequestSSP_ConfigureCAN()
    {
        // The cast to byte keeps the low 8 bits of Size; 10 bytes fits.
        Data.header.length = (byte)Data.Size;
        Data.header.cmd = ID;
    }
}

// ========== Answer ==========
public class CynotoAnswerSSP_ConfigureCAN : CynotoAnsBase
{
    public const string NAME = "SSP_ConfigureCAN";
    public const ushort ID = 9216;

    public override string Name => NAME;
    public override ushort Id => ID;
    public new CynotoAnswerSSP_ConfigureCAN_Data Data { get; set; } = new();
    public override CynotoHeader Header => Data.header;
    protected override StructWrapper PktData => Data;

    public CynotoAnswerSSP_ConfigureCAN()
    {
        Data.header.length = (byte)Data.Size;
        Data.header.cmd = ID;
    }
}


public class CynotoRequestSSP_ConfigureCAN_Data : StructWrapper
{
    /// <summary>
    /// The request layout is header at bytes 0–3, flags at 4–5, baud_kbits at 6–7, can_interface_id
    /// at 8 and reserved at 9, for 10 bytes or 80 bits.
    /// </summary>
    public const int SizeBits = 80;
    public const int SizeBytes = 10;
    protected override int SizeBytesLocal { get; } = SizeBytes;

    public CynotoHeader header { get; }
    public CAN_CONFIG_OPTIONS flags {
        // CAN_CONFIG_OPTIONS occupies two bytes here, unlike the one-byte SSP_CAN_TXRX_FLAGS in
        // the CAN transfer packets. The cast does not validate the value.
        get => (CAN_CONFIG_OPTIONS)Underlying.Get<ushort>(BytePtr + 4);
        set => Underlying.Set<ushort>(BytePtr + 4, (ushort)value);
    }
    public ushort baud_kbits {
        // baud_kbits is an unsigned 16-bit value, from 0 to 65535.
        get => Underlying.Get<ushort>(BytePtr + 6);
        set => Underlying.Set<ushort>(BytePtr + 6, value);
    }
    public byte can_interface_id { get => Underlying.Span[BytePtr + 8];
        set => Underlying.Span[BytePtr + 8] = value;
    }
    public byte reserved { get => Underlying.Span[BytePtr + 9];
        set => Underlying.Span[BytePtr + 9] = value;
    }


    public CynotoRequestSSP_ConfigureCAN_Data(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        header = new CynotoHeader(underlying, bitIdx);
    }

    /// <summary>
    /// The array is wrapped, not copied; it must hold at least 10 bytes.
    /// </summary>
    public CynotoRequestSSP_ConfigureCAN_Data(byte[] data)
        : this(new Memory<byte>(data), 0)  { }

    public CynotoRequestSSP_ConfigureCAN_Data()
        : this(new Memory<byte>(new byte[SizeBytes]), 0)  { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var prefix = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{prefix}header: # CynotoHeader");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        // In hex mode the flags are cast back to ushort, so they print as four digits, for example
        // 0x0003. Otherwise the enum's text form is printed.
        sb.AppendFormat("{0,-40}{1,-30} # u16\n", prefix + "flags:", hex ? $"0x{(ushort)flags:X4}" : $"{flags}");
        sb.AppendFormat("{0,-40}{1,-30} # u16\n", prefix + "baud_kbits:", hex ? $"0x{baud_kbits:X4}" : $"{baud_kbits}");
        sb.AppendFormat("{0,-40}{1,-30} # u8\n", prefix + "can_interface_id:", hex ? $"0x{can_interface_id:X2}" : $"{can_interface_id}");
        sb.AppendFormat("{0,-40}{1,-30} # u8\n", prefix + "reserved:", hex ? $"0x{reserved:X2}" : $"{reserved}");

        return sb.ToString().Trim('\n');
    }

}

public class CynotoAnswerSSP_ConfigureCAN_Data : StructWrapper
{
    /// <summary>
    /// The answer has the same 10-byte size as the request: header at 0–3, can_init_result at 4–7
    /// and current_baud at 8–9.
    /// </summary>
    public const int SizeBits = 80;
    public const int SizeBytes = 10;
    protected override int SizeBytesLocal { get; } = SizeBytes;

    public CynotoHeader header { get; }
    public int can_init_result {
        // can_init_result is signed. Decimal output keeps the minus sign, while hex shows the
        // 32-bit pattern, so −1 prints as 0xFFFFFFFF.
        get => Underlying.Get<int>(BytePtr + 4);
        set => Underlying.Set<int>(BytePtr + 4, value);
    }
    public ushort current_baud {
        get => Underlying.Get<ushort>(BytePtr + 8);
        set => Underlying.Set<ushort>(BytePtr + 8, value);
    }


    public CynotoAnswerSSP_ConfigureCAN_Data(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        header = new CynotoHeader(underlying, bitIdx);
    }

    public CynotoAnswerSSP_ConfigureCAN_Data(byte[] data)
        : this(new Memory<byte>(data), 0)  { }

    public CynotoAnswerSSP_ConfigureCAN_Data()
        : this(new Memory<byte>(new byte[SizeBytes]), 0)  { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var prefix = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{prefix}header: # CynotoHeader");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat("{0,-40}{1,-30} # i32\n", prefix + "can_init_result:", hex ? $"0x{can_init_result:X8}" : $"{can_init_result}");
        sb.AppendFormat("{0,-40}{1,-30} # u16\n", prefix + "current_baud:", hex ? $"0x{current_baud:X4}" : $"{current_baud}");

        return sb.ToString().Trim('\n');
    }

}
