/*
 * Maps a 20-byte layout of six u16 and two u32 timing values in a Memory<byte> buffer onto
 * properties that read or write at fixed offsets from BytePtr. The fields sit back to back with no
 * gaps, and each getter reads the buffer afresh, so values written through other views over the
 * same memory show up at once. PrettyPrint lists all eight fields in layout order.
 */
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;



public class IrqTimingNew : StructWrapper
{
    public const int SizeBits = 160;
    public const int SizeBytes = 20;
    protected override int SizeBytesLocal => SizeBytes;

	public ushort old_timer
	{
	    get => Underlying.Get<ushort>(BytePtr);
	    set => Underlying.Set(BytePtr, value);
	}
	
	public ushort new_timer
	{
	    get => Underlying.Get<ushort>(BytePtr+2);
	    set => Underlying.Set(BytePtr+2, value);
	}
	
	public ushort time_taken_this_irq
	{
	    get => Underlying.Get<ushort>(BytePtr+4);
	    set => Underlying.Set(BytePtr+4, value);
	}
	
	public ushort max_time_taken
	{
	    get => Underlying.Get<ushort>(BytePtr+6);
	    set => Underlying.Set(BytePtr+6, value);
	}
	
	public uint average_time_taken
	{
	    // Bytes 8 to 11; the four u16 fields before it fill bytes 0 to 7.
	    get => Underlying.Get<uint>(BytePtr+8);
	    set => Underlying.Set(BytePtr+8, value);
	}
	
	public ushort time_since_last
	{
	    get => Underlying.Get<ushort>(BytePtr+12);
	    set => Underlying.Set(BytePtr+12, value);
	}
	
	public ushort max_time_between
	{
	    get => Underlying.Get<ushort>(BytePtr+14);
	    set => Underlying.Set(BytePtr+14, value);
	}
	
	public uint average_time_between
	{
	    // Bytes 16 to 19 close the layout, matching SizeBytes 20 and SizeBits 160.
	    get => Underlying.Get<uint>(BytePtr+16);
	    set => Underlying.Set(BytePtr+16, value);
	}
	

    /// <summary>
    /// There are no array fields, so this constructor only hands the buffer and bitIdx to
    /// StructWrapper.
    /// </summary>
    public IrqTimingNew(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
    }

    public IrqTimingNew(byte[] data) :this(new Memory<byte>(data), 0) {}
    /// <summary>
    /// Allocates exactly SizeBytes zeroed bytes, so a fresh instance prints every field as 0.
    /// </summary>
    public IrqTimingNew() :this(new Memory<byte>(new byte[SizeBytes]), 0) {}

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var sb = new StringBuilder();

        string ws = new string(' ', indent);
        
        sb.AppendFormat((ws + "old_timer:").PadRight(40) + "{0,-30} # u16\n",
	        hex ? $"0x{old_timer:X4}" : old_timer);
        sb.AppendFormat((ws + "new_timer:").PadRight(40) + "{0,-30} # u16\n",
	        hex ? $"0x{new_timer:X4}" : new_timer);
        sb.AppendFormat((ws + "time_taken_this_irq:").PadRight(40) + "{0,-30} # u16\n",
	        hex ? $"0x{time_taken_this_irq:X4}" : time_taken_this_irq);
        sb.AppendFormat((ws + "max_time_taken:").PadRight(40) + "{0,-30} # u16\n",
	        hex ? $"0x{max_time_taken:X4}" : max_time_taken);
        // With hex set, an average of 1000 prints as 0x000003E8.
        sb.AppendFormat((ws + "average_time_taken:").PadRight(40) + "{0,-30} # u32\n",
	        hex ? $"0x{average_time_taken:X8}" : average_time_taken);
        sb.AppendFormat((ws + "time_since_last:").PadRight(40) + "{0,-30} # u16\n",
	        hex ? $"0x{time_since_last:X4}" : time_since_last);
        sb.AppendFormat((ws + "max_time_between:").PadRight(40) + "{0,-30} # u16\n",
	        hex ? $"0x{max_time_between:X4}" : max_time_between);
        sb.AppendFormat((ws + "average_time_between:").PadRight(40) + "{0,-30} # u32\n",
	        hex ? $"0x{average_time_between:X8}" : average_time_between);

        // Trim strips the final newline so the text can be nested with AppendLine.
        return sb.ToString().Trim('\n');
    }
}
