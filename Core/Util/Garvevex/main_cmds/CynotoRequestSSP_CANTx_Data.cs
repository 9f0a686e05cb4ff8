/*
 * Maps the 18-byte SSP_CANTx request payload: an extended request header over bytes 0–11, a 16-bit
 * tx packet count at 12, a one-byte flags enum at 14, a one-byte CAN interface id at 15 and a
 * 16-bit timeout at 16. Compared with the TxRx request, flags sit directly after the count and the
 * timeout is two bytes wide. Accessors work in place on Underlying at BytePtr-relative offsets.
 */
using System;

namespace Util.Garvevex.main_cmds;

#region CynotoRequestSSP_CANTx_Data.cs
#nullable enable annotations
public class CynotoRequestSSP_CANTx_Data(Memory<byte> underlying, int bitIdx) : StructWrapper(underlying, bitIdx) {
    private readonly CynotoHeaderReqExtended _header = new CynotoHeaderReqExtended(underlying, bitIdx);
    public CynotoHeaderReqExtended header => _header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeaderReqExtended Util.Garvevex.main_cmds.CynotoRequestSSP_CANTx_Data::header()' is null.");
    public ushort num_tx_pkts { get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 12); set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 12, value); }
    /// <summary>
    /// Stored as one byte: the setter keeps only the low 8 bits of the value, and the getter casts
    /// any stored byte back, even one that names no defined member.
    /// </summary>
    public SSP_CAN_TXRX_FLAGS flags { get => (SSP_CAN_TXRX_FLAGS)ByteArrayExtensions.Get<byte>(Underlying, BytePtr + 14); set => ByteArrayExtensions.Set<byte>(Underlying, BytePtr + 14, (byte)value); }
    public byte can_interface_id { get => this.Underlying.Span[BytePtr + 15]; set => this.Underlying.Span[BytePtr + 15] = value; }
    /// <summary>
    /// Two bytes at 16–17 give a range of 0–65535; 1000 prints as 0x03E8 in hex mode.
    /// </summary>
    public ushort timeout_ms { get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 16); set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 16, value); }
    /// <summary>
    /// 12 header bytes + 2 + 1 + 1 + 2 = 18 bytes, 144 bits.
    /// </summary>
    public const int SizeBits = 144;
    public const int SizeBytes = 18;
    protected override int SizeBytesLocal => SizeBytes;
    /// <summary>
    /// Allocates a zeroed 18-byte array at bit 0, so every field of a new instance reads zero.
    /// </summary>
    public CynotoRequestSSP_CANTx_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0)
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
        // Hex mode casts the enum to byte for two-digit output; decimal mode prints the enum's
        // ToString text.
        sb.AppendFormat((p + "flags:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)flags:X2}" : (object)flags);
        sb.AppendFormat((p + "can_interface_id:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{can_interface_id:X2}" : (object)can_interface_id);
        sb.AppendFormat((p + "timeout_ms:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{timeout_ms:X4}" : (object)timeout_ms);
        // Trim removes the trailing newline so nested output stays free of blank lines.
        return sb.ToString().Trim('\n')??throw new InvalidOperationException("[NullGuard] Return value of method 'System.String Util.Garvevex.main_cmds.CynotoRequestSSP_CANTx_Data::PrettyPrint(System.Int32,System.Boolean)' is null.");
    }
}
#endregion
