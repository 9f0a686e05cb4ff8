/*
 * Describes the request and answer payload layouts for SSP_CANTx as views over a Memory<byte>.
 * Each scalar property reads or writes at a fixed byte offset from BytePtr. The header object is
 * created on the same memory and bit index, so it overlays the leading bytes. The request carries
 * an extended header, while the answer uses the plain CynotoHeader plus a three-byte pad array.
 * PrettyPrint writes the header and then each field in layout order.
 */
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;

public class CynotoRequestSSP_CANTx_Data : StructWrapper
{
    /// <summary>
    /// The layout is 12 header bytes, then num_tx_pkts at bytes 12–13, flags at 14,
    /// can_interface_id at 15 and timeout_ms at 16–17, for a total of 18 bytes. Unlike the CANTxRx
    /// request, this one has no receive count and a 16-bit timeout.
    /// </summary>
    public const int SizeBits = 144;
    public const int SizeBytes = 18;
    protected override int SizeBytesLocal { get; } = SizeBytes;

    public CynotoHeaderReqExtended header { get; }
    public ushort num_tx_pkts
    {
        get => Underlying.Get<ushort>(BytePtr + 12);
        set => Underlying.Set<ushort>(BytePtr + 12, value);
    }
    public SSP_CAN_TXRX_FLAGS flags
    {
        // The flags byte is cast to the enum unchecked, so undefined bits are preserved as-is.
        get => (SSP_CAN_TXRX_FLAGS)Underlying.Get<byte>(BytePtr + 14);
        set => Underlying.Set<byte>(BytePtr + 14, (byte)value);
    }
    public byte can_interface_id
    {
        get => Underlying.Span[BytePtr + 15];
        set => Underlying.Span[BytePtr + 15] = value;
    }
    public ushort timeout_ms
    {
        get => Underlying.Get<ushort>(BytePtr + 16);
        set => Underlying.Set<ushort>(BytePtr + 16, value);
    }


    public CynotoRequestSSP_CANTx_Data(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        header = new CynotoHeaderReqExtended(underlying, bitIdx);
    }

    /// <summary>
    /// The array is wrapped, not copied; it must hold at least 18 bytes.
    /// </summary>
    public CynotoRequestSSP_CANTx_Data(byte[] data)
        : this(new Memory<byte>(data), 0)  { }

    public CynotoRequestSSP_CANTx_Data()
        : this(new Memory<byte>(new byte[SizeBytes]), 0)  { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var prefix = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{prefix}header: # CynotoHeaderReqExtended");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat("{0,-40}{1,-30} # u16\n", prefix + "num_tx_pkts:", hex ? $"0x{num_tx_pkts:X4}" : $"{num_tx_pkts}");
        sb.AppendFormat("{0,-40}{1,-30} # u8\n", prefix + "flags:", hex ? $"0x{(byte)flags:X2}" : $"{flags}");
        sb.AppendFormat("{0,-40}{1,-30} # u8\n", prefix + "can_interface_id:", hex ? $"0x{can_interface_id:X2}" : $"{can_interface_id}");
        // timeout_ms prints as four hex digits, so 1000 appears as 0x03E8.
        sb.AppendFormat("{0,-40}{1,-30} # u16\n", prefix + "timeout_ms:", hex ? $"0x{timeout_ms:X4}" : $"{timeout_ms}");

        return sb.ToString().Trim('\n');
    }

}

public class CynotoAnswerSSP_CANTx_Data : StructWrapper
{
    /// <summary>
    /// The answer is 8 bytes: header at 0–3, tx_err_cnt at 4, and pad at 5–7.
    /// </summary>
    public const int SizeBits = 64;
    public const int SizeBytes = 8;
    protected override int SizeBytesLocal { get; } = SizeBytes;

    public CynotoHeader header { get; }
    public byte tx_err_cnt { get => Underlying.Span[BytePtr + 4];
        set => Underlying.Span[BytePtr + 4] = value;
    }
    public ArrayWrapper<byte> pad { get; }


    public CynotoAnswerSSP_CANTx_Data(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        header = new CynotoHeader(underlying, bitIdx);
        // ArrayWrapper takes a bit position rather than a byte offset. Here 40 bits means byte 5,
        // shifted by bitIdx, and 3 elements end exactly at the struct's last byte.
        pad = new ArrayWrapper<byte>(40 + bitIdx, underlying, 3);
    }

    public CynotoAnswerSSP_CANTx_Data(byte[] data)
        : this(new Memory<byte>(data), 0)  { }

    public CynotoAnswerSSP_CANTx_Data()
        : this(new Memory<byte>(new byte[SizeBytes]), 0)  { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var prefix = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{prefix}header: # CynotoHeader");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat("{0,-40}{1,-30} # u8\n", prefix + "tx_err_cnt:", hex ? $"0x{tx_err_cnt:X2}" : $"{tx_err_cnt}");
        sb.AppendLine($"{prefix}pad: # byte");
        // The pad array is printed as its own nested block at indent + 2, just like the header.
        sb.AppendLine($"{pad.PrettyPrint(indent + 2, hex)}");

        return sb.ToString().Trim('\n');
    }
}
