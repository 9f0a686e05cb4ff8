/*
 * Views 32 bytes as eight 32-bit registers: r0, r1, r2, r3, r12, lr, pc and psr. This is the order
 * in which a Cortex-M core stacks them on exception entry. Each property reads or writes its word
 * in place at BytePtr plus a multiple of 4. PrettyPrint lists them in that order, optionally as
 * 8-digit hex values.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using System.Numerics;
using static global::Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;

public class CortexM3ExceptionStackFrame : StructWrapper
{
    public const int SizeBits = 256;
    public const int SizeBytes = 32;
    protected override int SizeBytesLocal => SizeBytes;

    /// <summary>
    /// r0 to r3 sit at bytes 0, 4, 8 and 12.
    /// </summary>
    public uint r0
    {
        get => global::Util.ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 0);
        set => global::Util.ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 0, value);

    }

    public uint r1
    {
        get => global::Util.ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 4);
        set => global::Util.ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 4, value);

    }

    public uint r2
    {
        get => global::Util.ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 8);
        set => global::Util.ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 8, value);

    }

    public uint r3
    {
        get => global::Util.ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 12);
        set => global::Util.ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 12, value);

    }

    /// <summary>
    /// r12 follows r3 directly at byte 16, because r4 to r11 are not part of this frame.
    /// </summary>
    public uint r12
    {
        get => global::Util.ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 16);
        set => global::Util.ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 16, value);

    }

    /// <summary>
    /// lr, pc and psr take the last three words, at bytes 20, 24 and 28.
    /// </summary>
    public uint lr
    {
        get => global::Util.ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 20);
        set => global::Util.ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 20, value);

    }

    public uint pc
    {
        get => global::Util.ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 24);
        set => global::Util.ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 24, value);

    }

    public uint psr
    {
        get => global::Util.ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 28);
        set => global::Util.ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 28, value);

    }

    /// <summary>
    /// There are no arrays, so the constructor only passes the memory and bit position to the base.
    /// </summary>
    public CortexM3ExceptionStackFrame(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        
    }

    /// <summary>
    /// The array is wrapped in place from bit 0 and needs at least 32 bytes for psr to be in range.
    /// </summary>
    public CortexM3ExceptionStackFrame(byte[] data)
        : this(new Memory<byte>(data), 0)
    {
    }

    public CortexM3ExceptionStackFrame()
        : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
    }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string indentString = new string(' ', indent);

        StringBuilder sb = new StringBuilder();
        // In hex mode every register shows all eight digits, so a pc of 0x800 prints as
        // 0x00000800.
        sb.AppendFormat(($"{indentString}r0:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{r0:X8}" : r0);
        sb.AppendFormat(($"{indentString}r1:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{r1:X8}" : r1);
        sb.AppendFormat(($"{indentString}r2:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{r2:X8}" : r2);
        sb.AppendFormat(($"{indentString}r3:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{r3:X8}" : r3);
        sb.AppendFormat(($"{indentString}r12:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{r12:X8}" : r12);
        sb.AppendFormat(($"{indentString}lr:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{lr:X8}" : lr);
        sb.AppendFormat(($"{indentString}pc:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{pc:X8}" : pc);
        sb.AppendFormat(($"{indentString}psr:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{psr:X8}" : psr);

        return sb.ToString().Trim('\n');
    }
}
