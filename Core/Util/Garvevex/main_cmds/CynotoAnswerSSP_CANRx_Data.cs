/*
 * Reads and writes the 12-byte SSP_CANRx answer payload in place: an extended answer header over
 * bytes 0–7, then two 16-bit fields at offsets 8 and 10 from BytePtr. The header wrapper gets the
 * same memory and bit index as this struct, so both views edit one buffer. PrettyPrint renders the
 * header block two spaces deeper and then the fields.
 */
using System.Text;
using System;

namespace Util.Garvevex.main_cmds;

#region CynotoAnswerSSP_CANRx.cs
#nullable enable annotations
public class CynotoAnswerSSP_CANRx_Data(Memory<byte> underlying, int bitIdx) : StructWrapper(underlying, bitIdx) {
    private readonly CynotoHeaderAnsExtended _header = new CynotoHeaderAnsExtended(underlying, bitIdx);
    public CynotoHeaderAnsExtended header => _header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeaderAnsExtended Util.Garvevex.main_cmds.CynotoAnswerSSP_CANRx_Data::header()' is null.");
    /// <summary>
    /// Offset 8 is the first byte after the 8 header bytes; Get and Set act on Underlying at
    /// positions relative to BytePtr.
    /// </summary>
    public ushort num_rx_pkts { get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 8); set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 8, value); }
    public ushort pad1 { get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 10); set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 10, value); }
    public const int SizeBits = 96;
    public const int SizeBytes = 12;
    protected override int SizeBytesLocal => SizeBytes;
    /// <summary>
    /// Allocates a zeroed 12-byte array at bit 0, so a new instance starts with header and counts
    /// all zero.
    /// </summary>
    public CynotoAnswerSSP_CANRx_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
    }
    public override string PrettyPrint(int indent = 0, bool hex = false) {
        var p = new string(' ', indent);
        var sb = new StringBuilder();
        for (int i = 0; i < 1; i++)
        {
            sb.AppendLine($"{p}header: # CynotoHeaderAnsExtended");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        }

        // With hex set, 300 prints as 0x012C; otherwise the boxed ushort prints as 300, in a
        // 30-wide left-aligned column after a 40-wide label.
        sb.AppendFormat((p + "num_rx_pkts:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{num_rx_pkts:X4}" : (object)num_rx_pkts);
        sb.AppendFormat((p + "pad1:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{pad1:X4}" : (object)pad1);
        // Trim drops the newline left by the last AppendFormat, so a caller that nests this text
        // with AppendLine gets no blank line.
        return sb.ToString().Trim('\n')??throw new InvalidOperationException("[NullGuard] Return value of method 'System.String Util.Garvevex.main_cmds.CynotoAnswerSSP_CANRx_Data::PrettyPrint(System.Int32,System.Boolean)' is null.");
    }
}
#endregion
