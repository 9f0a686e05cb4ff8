/*
 * Maps the 101-byte SSP_CPU2_FastCommStart request payload: a plain CynotoHeader over bytes 0–3, a
 * 96-byte init_1_to_2 array over bytes 4–99, and a signed byte at offset 100. The header and array
 * wrappers are built over the same memory and bit index, so they and the scalar accessor edit one
 * buffer.
 */
using System;

namespace Util.Garvevex.main_cmds;

#region CynotoRequestSSP_CPU2_FastCommStart_Data.cs
#nullable enable annotations
public class CynotoRequestSSP_CPU2_FastCommStart_Data(Memory<byte> underlying, int bitIdx) : StructWrapper(underlying, bitIdx) {
    private readonly CynotoHeader _header = new CynotoHeader(underlying, bitIdx);
    public CynotoHeader header => _header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoRequestSSP_CPU2_FastCommStart_Data::header()' is null.");
    /// <summary>
    /// Bit offset 32 is byte 4, right after the 4 header bytes; adding bitIdx keeps it aligned to
    /// the struct's start, and 96 entries end at byte 100.
    /// </summary>
    private readonly ArrayWrapper<byte> _init_1_to_2 = new ArrayWrapper<byte>(32 + bitIdx, underlying, 96);
    public ArrayWrapper<byte> init_1_to_2 => _init_1_to_2 ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.Garvevex.main_cmds.CynotoRequestSSP_CPU2_FastCommStart_Data::init_1_to_2()' is null.");
    /// <summary>
    /// Offset 100 is 4 + 96, the first byte after the array; the value is signed, −128 to 127.
    /// </summary>
    public sbyte ftick_timer_drift_testing { get => ByteArrayExtensions.Get<sbyte>(Underlying, BytePtr + 100); set => ByteArrayExtensions.Set<sbyte>(Underlying, BytePtr + 100, value); }
    /// <summary>
    /// 4 + 96 + 1 = 101 bytes, 808 bits.
    /// </summary>
    public const int SizeBits = 808;
    public const int SizeBytes = 101;
    protected override int SizeBytesLocal => SizeBytes;
    /// <summary>
    /// Allocates a zeroed 101-byte array at bit 0, so the header, the whole array and the signed
    /// byte start at zero.
    /// </summary>
    public CynotoRequestSSP_CPU2_FastCommStart_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
    }
    public override string PrettyPrint(int indent = 0, bool hex = false) {
        var p = new string(' ', indent);
        var sb = new System.Text.StringBuilder();
        for (int i = 0; i < 1; i++)
        {
            sb.AppendLine($"{p}header: # CynotoHeader");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        }

        sb.AppendLine($"{p}init_1_to_2: # byte");
        sb.AppendLine($"{init_1_to_2.PrettyPrint(indent + 2, hex)}");
        // Hex mode prints the signed byte's two's-complement bits, so −2 shows as 0xFE while
        // decimal mode shows −2.
        sb.AppendFormat((p + "ftick_timer_drift_testing:").PadRight(40) + "{0,-30} # i8\n", hex ? $"0x{ftick_timer_drift_testing:X2}" : (object)ftick_timer_drift_testing);
        return sb.ToString().Trim('\n')??throw new InvalidOperationException("[NullGuard] Return value of method 'System.String Util.Garvevex.main_cmds.CynotoRequestSSP_CPU2_FastCommStart_Data::PrettyPrint(System.Int32,System.Boolean)' is null.");
    }
}
#endregion
