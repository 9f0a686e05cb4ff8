/*
 * Maps a 12-byte record in a shared buffer: four single bytes at offsets 0 to 3, followed by two
 * 32-bit unsigned values at 4 and 8. Each property reads or writes the buffer directly at BytePtr
 * plus its offset, so no value goes stale. PrettyPrint lists the fields in layout order.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System;

namespace ELROLIA.Common.Dsg.Generated._main;

public class ButtonState : StructWrapper
{
    public new const int SizeBits = 96;
    public new const int SizeBytes = 12;
    protected override int SizeBytesLocal => SizeBytes;

    public byte debounceCounter
    {
        get { return Underlying.Span[BytePtr]; }
        set { Underlying.Span[BytePtr] = value; }
    }
    public byte state
    {
        get { return Underlying.Span[BytePtr + 1]; }
        set { Underlying.Span[BytePtr + 1] = value; }
    }
    /// <summary>
    /// Held as a raw byte, not a bool, so any nonzero value is kept exactly as written and printed
    /// as a number.
    /// </summary>
    public byte hasHandledLongPush
    {
        get { return Underlying.Span[BytePtr + 2]; }
        set { Underlying.Span[BytePtr + 2] = value; }
    }
    public byte hasHandledShortPush
    {
        get { return Underlying.Span[BytePtr + 3]; }
        set { Underlying.Span[BytePtr + 3] = value; }
    }
    /// <summary>
    /// The four byte fields end at offset 3, so this 32-bit value starts at 4 with no gap.
    /// prevHowLong follows at 8 and reaches exactly SizeBytes.
    /// </summary>
    public uint howLong
    {
        get { return Underlying.Get<uint>(BytePtr + 4); }
        set { Underlying.Set<uint>(BytePtr + 4, value); }
    }
    public uint prevHowLong
    {
        get { return Underlying.Get<uint>(BytePtr + 8); }
        set { Underlying.Set<uint>(BytePtr + 8, value); }
    }

    public ButtonState(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
    }

    public ButtonState(byte[] data) : this(new Memory<byte>(data), 0)
    {
    }

    /// <summary>
    /// Allocates its own zeroed 12-byte buffer, so all six fields start at 0 and writes stay
    /// private to this instance.
    /// </summary>
    public ButtonState() : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
    }


    /// <summary>
    /// In hex mode the u32 fields use eight digits; for example, a howLong of 1000 prints as
    /// 0x000003E8.
    /// </summary>
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var pad = new string(' ', indent);
        var sb = new System.Text.StringBuilder();
        sb.AppendFormat((pad + "debounceCounter:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.debounceCounter:X2}" : this.debounceCounter);
        sb.AppendFormat((pad + "state:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.state:X2}" : this.state);
        sb.AppendFormat((pad + "hasHandledLongPush:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.hasHandledLongPush:X2}" : this.hasHandledLongPush);
        sb.AppendFormat((pad + "hasHandledShortPush:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.hasHandledShortPush:X2}" : this.hasHandledShortPush);
        sb.AppendFormat((pad + "howLong:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.howLong:X8}" : this.howLong);
        sb.AppendFormat((pad + "prevHowLong:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.prevHowLong:X8}" : this.prevHowLong);
        return sb.ToString().Trim('\n');
    }
}
