/*
 * Maps a 72-byte layout of timing counters in a Memory<byte> buffer onto properties, each reading
 * or writing a u16 or u32 at a fixed offset from BytePtr. One field is a sixteen-element u16
 * array, held as an ArrayWrapper over the same memory and created in the Memory constructor, so
 * writes through it and through the scalar properties land in one buffer. The other constructors
 * wrap a caller's array or a new zero-filled one starting at index 0. PrettyPrint walks the fields
 * in layout order and nests the array's own text two spaces deeper.
 */
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;




public class IrqTiming : StructWrapper
{
    public const int SizeBits = 576;
    public const int SizeBytes = 72;
    protected override int SizeBytesLocal => SizeBytes;

	public ushort maxTimeBetweenFastIRQ
	{
	    get => Underlying.Get<ushort>(BytePtr);
	    set => Underlying.Set(BytePtr, value);
	}
	
	public ushort maxTimeForFastIRQ
	{
	    get => Underlying.Get<ushort>(BytePtr+2);
	    set => Underlying.Set(BytePtr+2, value);
	}
	
	/// <summary>
	/// Occupies bytes 4 to 35: sixteen u16 elements of two bytes each, after the two u16 fields
	/// ahead of it.
	/// </summary>
	public ArrayWrapper<ushort> maxTimeForFastIRQs { get; }
	
	public uint avgTimeBetweenFastIrqs
	{
	    // Offset 36 is the first byte after the array, 4 + 32.
	    get => Underlying.Get<uint>(BytePtr+36);
	    set => Underlying.Set(BytePtr+36, value);
	}
	
	public uint avgTimeForFastIRQ
	{
	    get => Underlying.Get<uint>(BytePtr+40);
	    set => Underlying.Set(BytePtr+40, value);
	}
	
	/// <summary>
	/// From here to the end the fields follow each other with no gaps: u16s at 44, 46, 48 and 50,
	/// then u32s at 52 and 56.
	/// </summary>
	public ushort enableCheckingTime
	{
	    get => Underlying.Get<ushort>(BytePtr+44);
	    set => Underlying.Set(BytePtr+44, value);
	}
	
	public ushort checkingTimeReload
	{
	    get => Underlying.Get<ushort>(BytePtr+46);
	    set => Underlying.Set(BytePtr+46, value);
	}
	
	public ushort maxTimeBetween1KhzIrqs
	{
	    get => Underlying.Get<ushort>(BytePtr+48);
	    set => Underlying.Set(BytePtr+48, value);
	}
	
	public ushort maxTimeFor1KhzIRQ
	{
	    get => Underlying.Get<ushort>(BytePtr+50);
	    set => Underlying.Set(BytePtr+50, value);
	}
	
	public uint avgTimeBetween1KhzIrqs
	{
	    get => Underlying.Get<uint>(BytePtr+52);
	    set => Underlying.Set(BytePtr+52, value);
	}
	
	public uint avgTimeFor1KhzIRQ
	{
	    get => Underlying.Get<uint>(BytePtr+56);
	    set => Underlying.Set(BytePtr+56, value);
	}
	
	public ushort maxTimeBetweenTwoMainLoop
	{
	    get => Underlying.Get<ushort>(BytePtr+60);
	    set => Underlying.Set(BytePtr+60, value);
	}
	
	public ushort maxTimeForMainLoop
	{
	    get => Underlying.Get<ushort>(BytePtr+62);
	    set => Underlying.Set(BytePtr+62, value);
	}
	
	public uint avgTimeBetweenMainLoop
	{
	    get => Underlying.Get<uint>(BytePtr+64);
	    set => Underlying.Set(BytePtr+64, value);
	}
	
	public ushort maxForLogic1KhzIrq
	{
	    get => Underlying.Get<ushort>(BytePtr+68);
	    set => Underlying.Set(BytePtr+68, value);
	}
	
	public ushort maxForLogicFastIrq
	{
	    get => Underlying.Get<ushort>(BytePtr+70);
	    // Last field, bytes 70 and 71, so the layout ends at byte 72, matching SizeBytes.
	    set => Underlying.Set(BytePtr+70, value);
	}
	

    public IrqTiming(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
	    // The first argument is a bit position like bitIdx: 32 bits are the 4 bytes of the two u16
	    // fields before the array, and [16] gives its element count.
	    maxTimeForFastIRQs = new(32+bitIdx, underlying, [16]);
    }

    public IrqTiming(byte[] data) :this(new Memory<byte>(data), 0) {}
    public IrqTiming() :this(new Memory<byte>(new byte[SizeBytes]), 0) {}

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var sb = new StringBuilder();

        string ws = new string(' ', indent);
        
        // Each label with its indent is padded to 40 characters and each value to 30; in hex, u16
        // values print as four digits and u32 values as eight.
        sb.AppendFormat((ws + "maxTimeBetweenFastIRQ:").PadRight(40) + "{0,-30} # u16\n",
	        hex ? $"0x{maxTimeBetweenFastIRQ:X4}" : maxTimeBetweenFastIRQ);
        sb.AppendFormat((ws + "maxTimeForFastIRQ:").PadRight(40) + "{0,-30} # u16\n",
	        hex ? $"0x{maxTimeForFastIRQ:X4}" : maxTimeForFastIRQ);
        // The array gets a header line and then its own PrettyPrint at indent + 2; AppendLine adds
        // back the newline that the nested Trim removed.
        sb.AppendLine($"{ws}maxTimeForFastIRQs: # ushort");
        sb.AppendLine($"{maxTimeForFastIRQs.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((ws + "avgTimeBetweenFastIrqs:").PadRight(40) + "{0,-30} # u32\n",
	        hex ? $"0x{avgTimeBetweenFastIrqs:X8}" : avgTimeBetweenFastIrqs);
        sb.AppendFormat((ws + "avgTimeForFastIRQ:").PadRight(40) + "{0,-30} # u32\n",
	        hex ? $"0x{avgTimeForFastIRQ:X8}" : avgTimeForFastIRQ);
        sb.AppendFormat((ws + "enableCheckingTime:").PadRight(40) + "{0,-30} # u16\n",
	        hex ? $"0x{enableCheckingTime:X4}" : enableCheckingTime);
        sb.AppendFormat((ws + "checkingTimeReload:").PadRight(40) + "{0,-30} # u16\n",
	        hex ? $"0x{checkingTimeReload:X4}" : checkingTimeReload);
        sb.AppendFormat((ws + "maxTimeBetween1KhzIrqs:").PadRight(40) + "{0,-30} # u16\n",
	        hex ? $"0x{maxTimeBetween1KhzIrqs:X4}" : maxTimeBetween1KhzIrqs);
        sb.AppendFormat((ws + "maxTimeFor1KhzIRQ:").PadRight(40) + "{0,-30} # u16\n",
	        hex ? $"0x{maxTimeFor1KhzIRQ:X4}" : maxTimeFor1KhzIRQ);
        sb.AppendFormat((ws + "avgTimeBetween1KhzIrqs:").PadRight(40) + "{0,-30} # u32\n",
	        hex ? $"0x{avgTimeBetween1KhzIrqs:X8}" : avgTimeBetween1KhzIrqs);
        sb.AppendFormat((ws + "avgTimeFor1KhzIRQ:").PadRight(40) + "{0,-30} # u32\n",
	        hex ? $"0x{avgTimeFor1KhzIRQ:X8}" : avgTimeFor1KhzIRQ);
        sb.AppendFormat((ws + "maxTimeBetweenTwoMainLoop:").PadRight(40) + "{0,-30} # u16\n",
	        hex ? $"0x{maxTimeBetweenTwoMainLoop:X4}" : maxTimeBetweenTwoMainLoop);
        sb.AppendFormat((ws + "maxTimeForMainLoop:").PadRight(40) + "{0,-30} # u16\n",
	        hex ? $"0x{maxTimeForMainLoop:X4}" : maxTimeForMainLoop);
        sb.AppendFormat((ws + "avgTimeBetweenMainLoop:").PadRight(40) + "{0,-30} # u32\n",
	        hex ? $"0x{avgTimeBetweenMainLoop:X8}" : avgTimeBetweenMainLoop);
        sb.AppendFormat((ws + "maxForLogic1KhzIrq:").PadRight(40) + "{0,-30} # u16\n",
	        hex ? $"0x{maxForLogic1KhzIrq:X4}" : maxForLogic1KhzIrq);
        sb.AppendFormat((ws + "maxForLogicFastIrq:").PadRight(40) + "{0,-30} # u16\n",
	        hex ? $"0x{maxForLogicFastIrq:X4}" : maxForLogicFastIrq);

        // Trim removes the trailing newline so that a parent printer can add its own with
        // AppendLine.
        return sb.ToString().Trim('\n');
    }
}
