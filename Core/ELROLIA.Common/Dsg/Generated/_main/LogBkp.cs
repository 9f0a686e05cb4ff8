/*
 * Maps a 24-byte record in a Memory<byte> buffer onto properties: u16, u32 and byte fields at
 * fixed offsets from BytePtr in the first 12 bytes, then two two-element arrays. The arrays are
 * ArrayWrapper views over the same memory, built in the Memory constructor, and the byte[] and
 * parameterless constructors get them too because they chain to it. PrettyPrint prints the
 * scalars, then each array under a header line, two spaces deeper.
 */
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;



public class LogBkp : StructWrapper
{
    public const int SizeBits = 192;
    public const int SizeBytes = 24;
    protected override int SizeBytesLocal => SizeBytes;

	public ushort fileSystem
	{
	    get => Underlying.Get<ushort>(BytePtr);
	    set => Underlying.Set(BytePtr, value);
	}
	
	public ushort fileNr
	{
	    get => Underlying.Get<ushort>(BytePtr+2);
	    set => Underlying.Set(BytePtr+2, value);
	}
	
	public uint seqCntStart
	{
	    get => Underlying.Get<uint>(BytePtr+4);
	    set => Underlying.Set(BytePtr+4, value);
	}
	
	public ushort startLogMsgNr
	{
	    get => Underlying.Get<ushort>(BytePtr+8);
	    set => Underlying.Set(BytePtr+8, value);
	}
	
	public byte nrOfLogMsgs
	{
	    // Single-byte fields are read from Span directly rather than through Get.
	    get => Underlying.Span[BytePtr+10];
	    set => Underlying.Span[BytePtr+10] = value;
	}
	
	public byte nrOfSectors
	{
	    get => Underlying.Span[BytePtr+11];
	    set => Underlying.Span[BytePtr+11] = value;
	}
	
	public ArrayWrapper<uint> logNums { get; }
	
	public ArrayWrapper<ushort> workState { get; }
	

    public LogBkp(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
	    // Bit 96 is byte 12, right after nrOfSectors; two u32 elements fill bytes 12 to 19.
	    logNums = new(96+bitIdx, underlying, [2]);
	    // Bit 160 is byte 20; two u16 elements fill bytes 20 to 23, ending at SizeBytes 24.
	    workState = new(160+bitIdx, underlying, [2]);
    }

    public LogBkp(byte[] data) :this(new Memory<byte>(data), 0) {}
    public LogBkp() :this(new Memory<byte>(new byte[SizeBytes]), 0) {}

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var sb = new StringBuilder();

        string ws = new string(' ', indent);
        
        sb.AppendFormat((ws + "fileSystem:").PadRight(40) + "{0,-30} # u16\n",
	        hex ? $"0x{fileSystem:X4}" : fileSystem);
        sb.AppendFormat((ws + "fileNr:").PadRight(40) + "{0,-30} # u16\n",
	        hex ? $"0x{fileNr:X4}" : fileNr);
        sb.AppendFormat((ws + "seqCntStart:").PadRight(40) + "{0,-30} # u32\n",
	        hex ? $"0x{seqCntStart:X8}" : seqCntStart);
        sb.AppendFormat((ws + "startLogMsgNr:").PadRight(40) + "{0,-30} # u16\n",
	        hex ? $"0x{startLogMsgNr:X4}" : startLogMsgNr);
        // X2 pads a byte to two hex digits, so 5 prints as 0x05.
        sb.AppendFormat((ws + "nrOfLogMsgs:").PadRight(40) + "{0,-30} # u8\n",
	        hex ? $"0x{nrOfLogMsgs:X2}" : nrOfLogMsgs);
        sb.AppendFormat((ws + "nrOfSectors:").PadRight(40) + "{0,-30} # u8\n",
	        hex ? $"0x{nrOfSectors:X2}" : nrOfSectors);
        sb.AppendLine($"{ws}logNums: # uint");
        sb.AppendLine($"{logNums.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{ws}workState: # ushort");
        sb.AppendLine($"{workState.PrettyPrint(indent + 2, hex)}");

        return sb.ToString().Trim('\n');
    }
}
