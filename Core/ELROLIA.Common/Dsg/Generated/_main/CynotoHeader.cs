/*
 * Reads and writes a four-byte record in a Memory<byte> buffer: dst at byte 0, length at byte 1
 * and a u16 cmd at byte 2, all counted from BytePtr. Setters write into Underlying rather than
 * into fields of the object, and PrettyPrint turns the current bytes into aligned text.
 */
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;



public class CynotoHeader : StructWrapper
{
    public const int SizeBits = 32;
    public const int SizeBytes = 4;
    protected override int SizeBytesLocal => 4;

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
	

    public CynotoHeader(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
    }

    public CynotoHeader(byte[] data) :this(new Memory<byte>(data), 0) {}
    public CynotoHeader() :this(new Memory<byte>(new byte[SizeBytes]), 0) {}

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var sb = new StringBuilder();

        string ws = new string(' ', indent);
        
        // Each label with its indent is padded to 40 characters and each value to 30; with hex
        // set, dst 10 prints as 0x0A.
        sb.AppendFormat((ws + "dst:").PadRight(40) + "{0,-30} # u8\n",
	        hex ? $"0x{dst:X2}" : dst);
        sb.AppendFormat((ws + "length:").PadRight(40) + "{0,-30} # u8\n",
	        hex ? $"0x{length:X2}" : length);
        sb.AppendFormat((ws + "cmd:").PadRight(40) + "{0,-30} # u16\n",
	        hex ? $"0x{cmd:X4}" : cmd);

        return sb.ToString().Trim('\n');
    }
}
