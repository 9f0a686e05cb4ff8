/*
 * Maps the 20-byte SSP_CANTxRx answer payload onto memory: an extended answer header in bytes 0–7,
 * two 32-bit words tstat and err at offsets 8 and 12, then 16-bit tx and rx packet counts at 16
 * and 18. Each accessor reads or writes Underlying at a BytePtr-relative offset, so values live
 * only in the buffer. PrettyPrint lists the nested header, then each field with its wire type.
 */
using System;

namespace Util.Garvevex.main_cmds;

#region CynotoAnswerSSP_CANTxRx_Data.cs
#nullable enable annotations
public class CynotoAnswerSSP_CANTxRx_Data(Memory<byte> underlying, int bitIdx) : StructWrapper(underlying, bitIdx) {
    private readonly CynotoHeaderAnsExtended _header = new CynotoHeaderAnsExtended(underlying, bitIdx);
    public CynotoHeaderAnsExtended header => _header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeaderAnsExtended Util.Garvevex.main_cmds.CynotoAnswerSSP_CANTxRx_Data::header()' is null.");
    public uint tstat { get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 8); set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 8, value); }
    public uint err { get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 12); set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 12, value); }
    public ushort num_tx_pkts { get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 16); set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 16, value); }
    public ushort num_rx_pkts { get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 18); set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 18, value); }
    /// <summary>
    /// 8 header bytes + 4 + 4 + 2 + 2 = 20 = SizeBytes, and 20 × 8 = 160 bits.
    /// </summary>
    public const int SizeBits = 160;
    public const int SizeBytes = 20;
    protected override int SizeBytesLocal => SizeBytes;
    /// <summary>
    /// Allocates a zeroed 20-byte array at bit 0, so every field of a new instance reads zero.
    /// </summary>
    public CynotoAnswerSSP_CANTxRx_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
    }
    public override string PrettyPrint(int indent = 0, bool hex = false) {
        var p = new string(' ', indent);
        var sb = new System.Text.StringBuilder();
        // The loop runs exactly once; it only scopes the header block.
        for (int i = 0; i < 1; i++)
        {
            sb.AppendLine($"{p}header: # CynotoHeaderAnsExtended");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        }

        // In hex mode u32 values use eight digits, so err = 5 prints 0x00000005; decimal mode
        // prints 5.
        sb.AppendFormat((p + "tstat:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{tstat:X8}" : (object)tstat);
        sb.AppendFormat((p + "err:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{err:X8}" : (object)err);
        sb.AppendFormat((p + "num_tx_pkts:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{num_tx_pkts:X4}" : (object)num_tx_pkts);
        sb.AppendFormat((p + "num_rx_pkts:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{num_rx_pkts:X4}" : (object)num_rx_pkts);
        // Trim removes the trailing newline so nested output stays free of blank lines.
        return sb.ToString().Trim('\n')??throw new InvalidOperationException("[NullGuard] Return value of method 'System.String Util.Garvevex.main_cmds.CynotoAnswerSSP_CANTxRx_Data::PrettyPrint(System.Int32,System.Boolean)' is null.");
    }
}
#endregion
