/*
 * Exposes a twelve-byte layout in a Memory<byte> buffer through properties that each read or write
 * a fixed offset from BytePtr. The Memory constructor hands bitIdx on to StructWrapper, while the
 * byte[] and parameterless constructors start at index 0 over a given array or a fresh zero-filled
 * one. PrettyPrint emits one line per field in layout order.
 */
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;



/// <summary>
/// Twelve-byte request header: CynotoHeaderAnsExtended's eight-byte layout plus a u32 ext_address at
/// byte 8.
/// </summary>
public class CynotoHeaderReqExtended : StructWrapper
{
    public const int SizeBits = 96;
    public const int SizeBytes = 12;
    protected override int SizeBytesLocal => SizeBytes;

	public byte dst
	{
	    get => Underlying.Span[BytePtr];
	    set => Underlying.Span[BytePtr] = value;
	}
	
	public byte length
	{
	    get => Underlying.Span[BytePtr+1];
	    set => Underlying.Span[BytePtr+1] = value;
	}
	
	public ushort cmd
	{
	    get => Underlying.Get<ushort>(BytePtr+2);
	    set => Underlying.Set(BytePtr+2, value);
	}
	
	public uint ext_length
	{
	    get => Underlying.Get<uint>(BytePtr+4);
	    set => Underlying.Set(BytePtr+4, value);
	}
	
	public uint ext_address
	{
	    // Bytes 8 to 11 are the last ones used, which is why SizeBytes is 12 and SizeBits is 96.
	    get => Underlying.Get<uint>(BytePtr+8);
	    set => Underlying.Set(BytePtr+8, value);
	}
	

    public CynotoHeaderReqExtended(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
    }

    public CynotoHeaderReqExtended(byte[] data) :this(new Memory<byte>(data), 0) {}
    /// <summary>
    /// Every field reads 0 until it is set, since the new array is zero-filled.
    /// </summary>
    public CynotoHeaderReqExtended() :this(new Memory<byte>(new byte[SizeBytes]), 0) {}

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var sb = new StringBuilder();

        string ws = new string(' ', indent);
        
        sb.AppendFormat((ws + "dst:").PadRight(40) + "{0,-30} # u8\n",
	        hex ? $"0x{dst:X2}" : dst);
        sb.AppendFormat((ws + "length:").PadRight(40) + "{0,-30} # u8\n",
	        hex ? $"0x{length:X2}" : length);
        sb.AppendFormat((ws + "cmd:").PadRight(40) + "{0,-30} # u16\n",
	        hex ? $"0x{cmd:X4}" : cmd);
        sb.AppendFormat((ws + "ext_length:").PadRight(40) + "{0,-30} # u32\n",
	        hex ? $"0x{ext_length:X8}" : ext_length);
        // With hex set, X8 pads to eight digits, so 255 prints as 0x000000FF.
        sb.AppendFormat((ws + "ext_address:").PadRight(40) + "{0,-30} # u32\n",
	        hex ? $"0x{ext_address:X8}" : ext_address);

        return sb.ToString().Trim('\n');
    }
}
