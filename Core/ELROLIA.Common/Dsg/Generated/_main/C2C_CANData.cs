/*
 * Maps a 12-byte record in a shared buffer: four single bytes at offsets 0 to 3, followed by a
 * two-element array of 32-bit values. The bytes are read and written in place through the span.
 * The array is an ArrayWrapper view made in the constructor over the same memory, and PrettyPrint
 * prints it nested under its own heading.
 */
using ELROLIA.Common.Util;
using System;

namespace ELROLIA.Common.Dsg.Generated._main;

public class C2C_CANData : StructWrapper
{
    public new const int SizeBits = 96;
    public new const int SizeBytes = 12;
    protected override int SizeBytesLocal => SizeBytes;

    public byte id
    {
        get { return Underlying.Span[BytePtr]; }
        set { Underlying.Span[BytePtr] = value; }
    }
    public byte cpu1_delay_age_ms
    {
        get { return Underlying.Span[BytePtr + 1]; }
        set { Underlying.Span[BytePtr + 1] = value; }
    }
    public byte interface_id
    {
        get { return Underlying.Span[BytePtr + 2]; }
        set { Underlying.Span[BytePtr + 2] = value; }
    }
    public byte pad0
    {
        get { return Underlying.Span[BytePtr + 3]; }
        set { Underlying.Span[BytePtr + 3] = value; }
    }
    /// <summary>
    /// Has only a getter, so the view cannot be swapped after construction, and its position stays
    /// fixed relative to bitIdx.
    /// </summary>
    public ArrayWrapper<uint> data
    {
        get;
    }

    public C2C_CANData(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // Bit offset 32 * 1 places the array at byte 4, right after pad0. Its two 32-bit elements
        // fill bytes 4 to 11, ending at SizeBytes. Adding bitIdx keeps the array in line when the
        // record is embedded elsewhere.
        data = new(32 * 1 + bitIdx, underlying, 2);
    }

    /// <summary>
    /// The parameter named data hides the data property inside this constructor. It is the source
    /// array, and it is wrapped without copying.
    /// </summary>
    public C2C_CANData(byte[] data) : this(new Memory<byte>(data), 0)
    {
    }

    public C2C_CANData() : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
    }


    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var pad = new string(' ', indent);
        var sb = new System.Text.StringBuilder();
        sb.AppendFormat((pad + "id:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.id:X2}" : this.id);
        sb.AppendFormat((pad + "cpu1_delay_age_ms:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.cpu1_delay_age_ms:X2}" : this.cpu1_delay_age_ms);
        sb.AppendFormat((pad + "interface_id:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.interface_id:X2}" : this.interface_id);
        sb.AppendFormat((pad + "pad0:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.pad0:X2}" : this.pad0);
        sb.AppendLine($"{pad}data: # uint");
        sb.AppendLine($"{this.data.PrettyPrint(indent + 2, hex)}");
        return sb.ToString().Trim('\n');
    }
}
