/*
 * Maps a 12-byte payload in a shared buffer. It holds a 32-bit flag word, a 16-bit value, two
 * bytes, another 16-bit value, a signed byte, and a signed byte read as an enum. Every property
 * reads or writes in place at BytePtr plus a fixed offset, and the two enum-typed fields convert
 * by plain casts. PrettyPrint lists all seven fields in layout order.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System;

namespace ELROLIA.Common.Dsg.Generated._main;

public class C2C_CPU1DirectPayload : StructWrapper
{
    public new const int SizeBits = 96;
    public new const int SizeBytes = 12;
    protected override int SizeBytesLocal => SizeBytes;

    public C2C_FLAGS1TO2 flags
    {
        // The 32-bit word is cast to the flags enum without validation, so unnamed bits pass
        // through unchanged in both directions.
        get { return (C2C_FLAGS1TO2)Underlying.Get<uint>(BytePtr); }
        set { Underlying.Set<uint>(BytePtr, (uint)value); }
    }
    public ushort failedIO
    {
        get { return Underlying.Get<ushort>(BytePtr + 4); }
        set { Underlying.Set<ushort>(BytePtr + 4, value); }
    }
    public byte ioVoltageType
    {
        get { return Underlying.Span[BytePtr + 6]; }
        set { Underlying.Span[BytePtr + 6] = value; }
    }
    public byte packCnt
    {
        get { return Underlying.Span[BytePtr + 7]; }
        set { Underlying.Span[BytePtr + 7] = value; }
    }
    public ushort input_voltage
    {
        get { return Underlying.Get<ushort>(BytePtr + 8); }
        set { Underlying.Set<ushort>(BytePtr + 8, value); }
    }
    /// <summary>
    /// Signed, so a stored byte 0xFD reads as -3. In hex mode PrettyPrint shows it as 0xFD, because
    /// X2 formats an sbyte as its two's-complement bits.
    /// </summary>
    public sbyte adjust_clock
    {
        get { return Underlying.Get<sbyte>(BytePtr + 10); }
        set { Underlying.Set<sbyte>(BytePtr + 10, value); }
    }
    public INIT_STAGE_C2C_LOGIC logic_init_state
    {
        // The enum lives in one signed byte. The setter narrows it with an (sbyte) cast, so in the
        // default unchecked context an enum value outside -128 to 127 keeps only its low 8 bits.
        // Any byte read back becomes an enum value, even when no member matches it.
        get { return (INIT_STAGE_C2C_LOGIC)Underlying.Get<sbyte>(BytePtr + 11); }
        set { Underlying.Set<sbyte>(BytePtr + 11, (sbyte)value); }
    }

    public C2C_CPU1DirectPayload(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
    }

    public C2C_CPU1DirectPayload(byte[] data) : this(new Memory<byte>(data), 0)
    {
    }

    public C2C_CPU1DirectPayload() : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
    }


    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var pad = new string(' ', indent);
        var sb = new System.Text.StringBuilder();
        sb.AppendFormat((pad + "flags:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{(uint)this.flags:X8}" : this.flags);
        sb.AppendFormat((pad + "failedIO:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.failedIO:X4}" : this.failedIO);
        sb.AppendFormat((pad + "ioVoltageType:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.ioVoltageType:X2}" : this.ioVoltageType);
        sb.AppendFormat((pad + "packCnt:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.packCnt:X2}" : this.packCnt);
        sb.AppendFormat((pad + "input_voltage:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.input_voltage:X4}" : this.input_voltage);
        sb.AppendFormat((pad + "adjust_clock:").PadRight(40) + "{0,-30} # i8\n", hex ? $"0x{this.adjust_clock:X2}" : this.adjust_clock);
        // In hex mode the value is cast to sbyte before X2, so the output shows the stored byte;
        // for example, -1 prints as 0xFF. The decimal branch prints the enum's ToString instead.
        sb.AppendFormat((pad + "logic_init_state:").PadRight(40) + "{0,-30} # i8\n", hex ? $"0x{(sbyte)this.logic_init_state:X2}" : this.logic_init_state);
        return sb.ToString().Trim('\n');
    }
}
