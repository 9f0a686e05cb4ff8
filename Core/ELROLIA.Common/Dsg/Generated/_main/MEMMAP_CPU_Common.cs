/*
 * Wraps an 8-byte record whose first byte holds an INIT_STAGE_C2C_LOGIC value as a signed byte and
 * whose other seven bytes are exposed only as the pad array; PrettyPrint shows both.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;

public class MEMMAP_CPU_Common : StructWrapper
{
    public const int SizeBits = 64;
    public const int SizeBytes = 8;
    protected override int SizeBytesLocal => 8;

    /// [offset: 8 * 0]
    public INIT_STAGE_C2C_LOGIC c2c_logic_init_state
    {
        // The getter casts the stored sbyte to the enum, so a byte with no named member still
        // converts and prints as a plain number. The setter writes the enum as one sbyte.
        get => (INIT_STAGE_C2C_LOGIC)Underlying.Get<sbyte>(BytePtr + 0);
        set => Underlying.Set(BytePtr + 0, (sbyte)value);
    }

    /// [offset: 8 * 1]
    public ArrayWrapper<byte> pad { get; }

    public MEMMAP_CPU_Common(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // Bit position 8 + bitIdx puts pad at byte 1, and its 7 elements run through byte 7, the
        // end of the 8-byte record.
        pad = new ArrayWrapper<byte>(8 + bitIdx, underlying, 7);
    }

    public MEMMAP_CPU_Common(byte[] data) : this(new Memory<byte>(data), 0)
    {
    }

    public MEMMAP_CPU_Common() : this(new Memory<byte>(new byte[8]), 0)
    {
    }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string spaces = new string(' ', indent);
        StringBuilder sb = new StringBuilder();
        // In hex mode the enum's sbyte value prints with X2, not through its name.
        sb.AppendFormat((spaces + "c2c_logic_init_state:").PadRight(40) + "{0,-30} # i8\n", hex ? $"0x{(sbyte)c2c_logic_init_state:X2}" : (object)c2c_logic_init_state);
        sb.AppendLine($"{spaces}{nameof(pad)}: # byte");
        // The pad array prints nested two spaces deeper, below its heading line.
        sb.AppendLine($"{pad.PrettyPrint(indent + 2, hex)}");
        return sb.ToString().Trim('\n');
    }
}
