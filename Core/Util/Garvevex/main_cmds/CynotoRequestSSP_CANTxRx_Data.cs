/*
 * Maps the 18-byte SSP_CANTxRx request payload: an extended request header over bytes 0–11, a
 * 16-bit tx packet count at 12, then single bytes for rx packet count, flags, CAN interface id and
 * rx timeout at 14 to 17. Each accessor reads or writes Underlying at a BytePtr-relative offset,
 * so values live only in the buffer. PrettyPrint nests the header output and then lists each field
 * with its wire type.
 */
using System;

namespace Util.Garvevex.main_cmds;

#region CynotoRequestSSP_CANTxRx_Data.cs
#nullable enable annotations
public class CynotoRequestSSP_CANTxRx_Data(Memory<byte> underlying, int bitIdx) : StructWrapper(underlying, bitIdx) {
    private readonly CynotoHeaderReqExtended _header = new CynotoHeaderReqExtended(underlying, bitIdx);
    public CynotoHeaderReqExtended header => _header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeaderReqExtended Util.Garvevex.main_cmds.CynotoRequestSSP_CANTxRx_Data::header()' is null.");
    /// <summary>
    /// Starts at 12, right after the 12 header bytes.
    /// </summary>
    public ushort num_tx_pkts { get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 12); set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 12, value); }
    public byte num_rx_pkts { get => this.Underlying.Span[BytePtr + 14]; set => this.Underlying.Span[BytePtr + 14] = value; }
    /// <summary>
    /// Stored as one byte: the setter keeps only the low 8 bits of the value, and the getter casts
    /// any stored byte back, even one that names no defined member.
    /// </summary>
    public SSP_CAN_TXRX_FLAGS flags { get => (SSP_CAN_TXRX_FLAGS)ByteArrayExtensions.Get<byte>(Underlying, BytePtr + 15); set => ByteArrayExtensions.Set<byte>(Underlying, BytePtr + 15, (byte)value); }
    public byte can_interface_id { get => this.Underlying.Span[BytePtr + 16]; set => this.Underlying.Span[BytePtr + 16] = value; }
    /// <summary>
    /// As a single byte it holds 0–255.
    /// </summary>
    public byte rx_timeout_ms { get => this.Underlying.Span[BytePtr + 17]; set => this.Underlying.Span[BytePtr + 17] = value; }
    /// <summary>
    /// 12 header bytes + 2 + 1 + 1 + 1 + 1 = 18 bytes, 144 bits.
    /// </summary>
    public const int SizeBits = 144;
    public const int SizeBytes = 18;
    protected override int SizeBytesLocal => SizeBytes;
    /// <summary>
    /// Allocates a zeroed 18-byte array at bit 0, so a new instance has zero counts, flags and
    /// timeout.
    /// </summary>
    public CynotoRequestSSP_CANTxRx_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
    }
    public override string PrettyPrint(int indent = 0, bool hex = false) {
        var p = new string(' ', indent);
        var sb = new System.Text.StringBuilder();
        for (int i = 0; i < 1; i++)
        {
            sb.AppendLine($"{p}header: # CynotoHeaderReqExtended");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        }

        sb.AppendFormat((p + "num_tx_pkts:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{num_tx_pkts:X4}" : (object)num_tx_pkts);
        sb.AppendFormat((p + "num_rx_pkts:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{num_rx_pkts:X2}" : (object)num_rx_pkts);
        // Decimal mode boxes the enum, so it prints the enum's ToString text; hex mode casts to
        // byte first, so a value of 3 prints 0x03.
        sb.AppendFormat((p + "flags:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)flags:X2}" : (object)flags);
        sb.AppendFormat((p + "can_interface_id:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{can_interface_id:X2}" : (object)can_interface_id);
        sb.AppendFormat((p + "rx_timeout_ms:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{rx_timeout_ms:X2}" : (object)rx_timeout_ms);
        // Trim removes the trailing newline so nested output stays free of blank lines.
        return sb.ToString().Trim('\n')??throw new InvalidOperationException("[NullGuard] Return value of method 'System.String Util.Garvevex.main_cmds.CynotoRequestSSP_CANTxRx_Data::PrettyPrint(System.Int32,System.Boolean)' is null.");
    }
}
#endregion
