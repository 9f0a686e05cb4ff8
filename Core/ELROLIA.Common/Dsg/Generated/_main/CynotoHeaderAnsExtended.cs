/*
 * Wraps an eight-byte layout in a Memory<byte> buffer and exposes each field as a property that
 * reads or writes Underlying at a fixed offset from BytePtr. No value is cached in the object, so
 * each getter reads whatever the buffer holds at that moment. PrettyPrint lists the four fields in
 * layout order, one line each.
 */
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;



/// <summary>
/// Eight-byte answer header: the same first four bytes as CynotoHeader, followed by a u32 ext_length
/// at byte 4.
/// </summary>
public class CynotoHeaderAnsExtended : StructWrapper
{
    public const int SizeBits = 64;
    public const int SizeBytes = 8;
    protected override int SizeBytesLocal => 8;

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
	    // Bytes 4 to 7, directly after cmd; the u16 at byte 2 ends at byte 3, so the fields
	    // neither overlap nor leave a gap.
	    get => Underlying.Get<uint>(BytePtr+4);
	    set => Underlying.Set(BytePtr+4, value);
	}
	

    public CynotoHeaderAnsExtended(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
    }

    /// <summary>
    /// A Memory&lt;byte&gt; made over an array refers to that array, so setters change the caller's
    /// bytes.
    /// </summary>
    public CynotoHeaderAnsExtended(byte[] data) :this(new Memory<byte>(data), 0) {}
    public CynotoHeaderAnsExtended() :this(new Memory<byte>(new byte[SizeBytes]), 0) {}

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

        return sb.ToString().Trim('\n');
    }
}
