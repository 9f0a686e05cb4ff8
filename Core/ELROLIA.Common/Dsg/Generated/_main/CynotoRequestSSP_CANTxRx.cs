/*
 * Defines the request and answer packets for the SSP_CANTxRx command and the byte layouts behind
 * them. Each packet class owns a typed Data struct and hands it to the base class in two ways: its
 * extended header through Header, and the whole struct through PktData. Its constructor then
 * stamps the header length and command ID. The _Data classes keep no copies of field values. Every
 * property reads or writes the shared Memory<byte> at a fixed offset from BytePtr. The header
 * object is built over the same memory and bit index, so it overlays the leading bytes of the
 * struct. PrettyPrint renders the header first, then each field in layout order.
 */
#nullable disable
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;

// ========== Request ==========
public class CynotoRequestSSP_CANTxRx : CynotoReqBaseExt
{
    public const string NAME = "SSP_CANTxRx";
    public const ushort ID = 9219;

    public override string Name => NAME;
    public override ushort Id => ID;
    /// <summary>
    /// The new modifier hides the base Data with the typed struct. The constructor stamps length
    /// and cmd only into the instance created here. Any instance assigned later keeps whatever
    /// header bytes its own buffer holds.
    /// </summary>
    public new CynotoRequestSSP_CANTxRx_Data Data { get; set; } = new();
    public override CynotoHeaderReqExtended Header => Data.header;
    protected override StructWrapper PktData => Data;

    public CynotoRequestSSP_CANTxRx()
    {
        // Size is cast to byte, so only its low 8 bits reach the header. This packet's 18-byte
        // layout fits well within that range.
        Data.header.length = (byte)Data.Size;
        Data.header.cmd = ID;
    }
}

// ========== Answer ==========
public class CynotoAnswerSSP_CANTxRx : CynotoAnsBaseExt
{
    /// <summary>
    /// The answer uses the same NAME and ID as the request, so the cmd value written into the
    /// header is identical in both directions.
    /// </summary>
    public const string NAME = "SSP_CANTxRx";
    public const ushort ID = 9219;

    public override string Name => NAME;
    public override ushort Id => ID;
    public new CynotoAnswerSSP_CANTxRx_Data Data { get; set; } = new();
    public override CynotoHeaderAnsExtended Header => Data.header;
    protected override StructWrapper PktData => Data;

    public CynotoAnswerSSP_CANTxRx()
    {
        // The cast to byte keeps the low 8 bits of Size; the 20-byte answer layout fits.
        Data.header.length = (byte)Data.Size;
        Data.header.cmd = ID;
    }
}


public class CynotoRequestSSP_CANTxRx_Data : StructWrapper
{
    /// <summary>
    /// The layout starts with 12 header bytes. Then come num_tx_pkts at bytes 12–13, num_rx_pkts at
    /// 14, flags at 15, can_interface_id at 16 and rx_timeout_ms at 17, which gives 18 bytes or 144
    /// bits.
    /// </summary>
    public const int SizeBits = 144;
    public const int SizeBytes = 18;
    protected override int SizeBytesLocal { get; } = SizeBytes;

    public CynotoHeaderReqExtended header { get; }
    public ushort num_tx_pkts {
        get => Underlying.Get<ushort>(BytePtr + 12);
        set => Underlying.Set<ushort>(BytePtr + 12, value);
    }
    /// <summary>
    /// In the request num_rx_pkts is a single byte (0–255), while the answer's field of the same
    /// name is 16 bits wide.
    /// </summary>
    public byte num_rx_pkts { get => Underlying.Span[BytePtr + 14];
        set => Underlying.Span[BytePtr + 14] = value;
    }
    public SSP_CAN_TXRX_FLAGS flags {
        // The flags value is stored as one byte and cast to the enum without any check. Bit
        // patterns not named in SSP_CAN_TXRX_FLAGS round-trip unchanged.
        get => (SSP_CAN_TXRX_FLAGS)Underlying.Get<byte>(BytePtr + 15);
        set => Underlying.Set<byte>(BytePtr + 15, (byte)value);
    }

    public byte can_interface_id { get => Underlying.Span[BytePtr + 16];
        set => Underlying.Span[BytePtr + 16] = value;
    }
    /// <summary>
    /// rx_timeout_ms is one byte, so it ranges from 0 to 255.
    /// </summary>
    public byte rx_timeout_ms { get => Underlying.Span[BytePtr + 17];
        set => Underlying.Span[BytePtr + 17] = value;
    }


    public CynotoRequestSSP_CANTxRx_Data(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        // The header shares this struct's memory and bitIdx. Writes through header, such as the
        // length and cmd stamping in the packet constructor, land in the same bytes that the
        // fields and PktData see.
        header = new CynotoHeaderReqExtended(underlying, bitIdx);
    }

    /// <summary>
    /// new Memory&lt;byte&gt;(array) wraps the caller's array without copying. Later property
    /// writes therefore change that array, and it needs at least 18 bytes to reach rx_timeout_ms.
    /// </summary>
    public CynotoRequestSSP_CANTxRx_Data(byte[] data)
        : this(new Memory<byte>(data), 0)  { }

    public CynotoRequestSSP_CANTxRx_Data()
        : this(new Memory<byte>(new byte[SizeBytes]), 0)  { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var prefix = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{prefix}header: # CynotoHeaderReqExtended");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        // {0,-40} left-aligns the label in 40 columns and {1,-30} does the same for the value in
        // 30 columns. In hex mode the digit count follows the field width; for example,
        // num_tx_pkts = 300 prints as 0x012C.
        sb.AppendFormat("{0,-40}{1,-30} # u16\n", prefix + "num_tx_pkts:", hex ? $"0x{num_tx_pkts:X4}" : $"{num_tx_pkts}");
        sb.AppendFormat("{0,-40}{1,-30} # u8\n", prefix + "num_rx_pkts:", hex ? $"0x{num_rx_pkts:X2}" : $"{num_rx_pkts}");
        sb.AppendFormat("{0,-40}{1,-30} # u8\n", prefix + "flags:", hex ? $"0x{(byte)flags:X2}" : $"{flags}");
        sb.AppendFormat("{0,-40}{1,-30} # u8\n", prefix + "can_interface_id:", hex ? $"0x{can_interface_id:X2}" : $"{can_interface_id}");
        sb.AppendFormat("{0,-40}{1,-30} # u8\n", prefix + "rx_timeout_ms:", hex ? $"0x{rx_timeout_ms:X2}" : $"{rx_timeout_ms}");

        // Trim('\n') strips newlines from both ends. This lets an enclosing PrettyPrint add its
        // own AppendLine without leaving a blank line.
        return sb.ToString().Trim('\n');
    }

}

public class CynotoAnswerSSP_CANTxRx_Data : StructWrapper
{
    /// <summary>
    /// In the answer, fields start at offset 8: tstat at bytes 8–11, err at 12–15, num_tx_pkts at
    /// 16–17 and num_rx_pkts at 18–19. That makes 20 bytes or 160 bits.
    /// </summary>
    public const int SizeBits = 160;
    public const int SizeBytes = 20;
    protected override int SizeBytesLocal { get; } = SizeBytes;

    public CynotoHeaderAnsExtended header { get; }
    public uint tstat {
        get => Underlying.Get<uint>(BytePtr + 8);
        set => Underlying.Set<uint>(BytePtr + 8, value);
    }
    public uint err {
        get => Underlying.Get<uint>(BytePtr + 12);
        set => Underlying.Set<uint>(BytePtr + 12, value);
    }
    public ushort num_tx_pkts {
        get => Underlying.Get<ushort>(BytePtr + 16);
        set => Underlying.Set<ushort>(BytePtr + 16, value);
    }
    public ushort num_rx_pkts {
        get => Underlying.Get<ushort>(BytePtr + 18);
        set => Underlying.Set<ushort>(BytePtr + 18, value);
    }


    public CynotoAnswerSSP_CANTxRx_Data(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        header = new CynotoHeaderAnsExtended(underlying, bitIdx);
    }

    public CynotoAnswerSSP_CANTxRx_Data(byte[] data)
        : this(new Memory<byte>(data), 0)  { }

    public CynotoAnswerSSP_CANTxRx_Data()
        : this(new Memory<byte>(new byte[SizeBytes]), 0)  { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var prefix = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{prefix}header: # CynotoHeaderAnsExtended");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat("{0,-40}{1,-30} # u32\n", prefix + "tstat:", hex ? $"0x{tstat:X8}" : $"{tstat}");
        // err is printed as eight hex digits, so 5 shows as 0x00000005.
        sb.AppendFormat("{0,-40}{1,-30} # u32\n", prefix + "err:", hex ? $"0x{err:X8}" : $"{err}");
        sb.AppendFormat("{0,-40}{1,-30} # u16\n", prefix + "num_tx_pkts:", hex ? $"0x{num_tx_pkts:X4}" : $"{num_tx_pkts}");
        sb.AppendFormat("{0,-40}{1,-30} # u16\n", prefix + "num_rx_pkts:", hex ? $"0x{num_rx_pkts:X4}" : $"{num_rx_pkts}");

        return sb.ToString().Trim('\n');
    }

}
