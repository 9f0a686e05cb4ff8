/*
 * Views a 260-byte layout in a Memory<byte> buffer as a u16 head, a u16 tail and a 256-element
 * byte array. head and tail are read and written at fixed offsets from BytePtr, and buffer is an
 * ArrayWrapper built over the same memory. PrettyPrint prints the two counters, then the array
 * indented two more spaces.
 */
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;



public class Cynoto_General_Ringbuffer : StructWrapper
{
    public const int SizeBits = 2080;
    public const int SizeBytes = 260;
    protected override int SizeBytesLocal => SizeBytes;

	public ushort head
	{
	    get => Underlying.Get<ushort>(BytePtr);
	    set => Underlying.Set(BytePtr, value);
	}
	
	public ushort tail
	{
	    get => Underlying.Get<ushort>(BytePtr+2);
	    set => Underlying.Set(BytePtr+2, value);
	}
	
	public ArrayWrapper<byte> buffer { get; }
	

    public Cynoto_General_Ringbuffer(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
	    // The offset is in bits like bitIdx: 32 bits skip head and tail, and 4 + 256 bytes give
	    // SizeBytes 260.
	    buffer = new(32+bitIdx, underlying, [256]);
    }

    public Cynoto_General_Ringbuffer(byte[] data) :this(new Memory<byte>(data), 0) {}
    public Cynoto_General_Ringbuffer() :this(new Memory<byte>(new byte[SizeBytes]), 0) {}

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var sb = new StringBuilder();

        string ws = new string(' ', indent);
        
        sb.AppendFormat((ws + "head:").PadRight(40) + "{0,-30} # u16\n",
	        hex ? $"0x{head:X4}" : head);
        sb.AppendFormat((ws + "tail:").PadRight(40) + "{0,-30} # u16\n",
	        hex ? $"0x{tail:X4}" : tail);
        sb.AppendLine($"{ws}buffer: # byte");
        sb.AppendLine($"{buffer.PrettyPrint(indent + 2, hex)}");

        return sb.ToString().Trim('\n');
    }
}
