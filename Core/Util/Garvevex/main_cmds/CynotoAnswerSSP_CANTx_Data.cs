/*
 * Maps the 8-byte SSP_CANTx answer payload: a plain CynotoHeader in bytes 0–3, a one-byte
 * tx_err_cnt at offset 4, and a three-byte pad array over bytes 5–7. The header and pad wrappers
 * are built over the same memory and bit index as this struct, so all three parts edit one buffer.
 */
using System.Text;
using System;

namespace Util.Garvevex.main_cmds;

#region CynotoAnswerSSP_CANTx_Data.cs
#nullable enable annotations
public class CynotoAnswerSSP_CANTx_Data(Memory<byte> underlying, int bitIdx) : StructWrapper(underlying, bitIdx) {
    private readonly CynotoHeader _header = new CynotoHeader(underlying, bitIdx);
    public CynotoHeader header => _header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoAnswerSSP_CANTx_Data::header()' is null.");
    public byte tx_err_cnt { get => this.Underlying.Span[BytePtr + 4]; set => this.Underlying.Span[BytePtr + 4] = value; }
    /// <summary>
    /// Placed by bit position, not BytePtr: 40 bits is byte 5, after the 4 header bytes and
    /// tx_err_cnt, plus bitIdx so it moves with the struct; 3 entries end at byte 8.
    /// </summary>
    private readonly ArrayWrapper<byte> _pad = new ArrayWrapper<byte>(40 + bitIdx, underlying, 3);
    public ArrayWrapper<byte> pad => _pad ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.Garvevex.main_cmds.CynotoAnswerSSP_CANTx_Data::pad()' is null.");
    public const int SizeBits = 64;
    public const int SizeBytes = 8;
    /// <summary>
    /// Returns the literal 8, matching SizeBytes: 4 + 1 + 3 = 8 bytes, 64 bits.
    /// </summary>
    protected override int SizeBytesLocal => 8;
    public CynotoAnswerSSP_CANTx_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
    }
    public override string PrettyPrint(int indent = 0, bool hex = false) {
        var p = new string(' ', indent);
        var sb = new StringBuilder();
        for (int i = 0; i < 1; i++)
        {
            sb.AppendLine($"{p}header: # CynotoHeader");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        }

        // Hex mode prints two digits, so 10 shows as 0x0A.
        sb.AppendFormat((p + "tx_err_cnt:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{tx_err_cnt:X2}" : (object)tx_err_cnt);
        // The pad array prints its own block at indent + 2, like the header.
        sb.AppendLine($"{p}pad: # byte");
        sb.AppendLine($"{pad.PrettyPrint(indent + 2, hex)}");
        return sb.ToString().Trim('\n')??throw new InvalidOperationException("[NullGuard] Return value of method 'System.String Util.Garvevex.main_cmds.CynotoAnswerSSP_CANTx_Data::PrettyPrint(System.Int32,System.Boolean)' is null.");
    }
}
#endregion
