/*
 * Defines the byte layouts for the JalmevoUartTx command, id 12298: a 28-byte request body, an
 * 8-byte answer body, and an answer packet class that owns an answer body. Each body class is a
 * view over a Memory<byte> starting at bitIdx, and its properties read and write that buffer
 * directly. The packet constructor writes the length and command id into the header of a newly
 * allocated body. PrettyPrint renders each field as aligned text, with the header and the arrays
 * nested two spaces deeper.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

// ReSharper disable All

#pragma warning disable CS1591
#pragma warning disable CS8625

namespace ELROLIA.Common.Dsg.Generated._main
{
	public class CynotoAnswerJalmevoUartTx : CynotoAnsBase
	{
		public const string NAME = "JalmevoUartTx";
		public const ushort ID = 12298;
		public override string Name
			=> NAME;
		public override ushort Id
			=> ID;

		/// <summary>
		/// Header and PktData both reach the same Data object, so a header change made through
		/// either one lands in Data's buffer.
		/// </summary>
		public override CynotoHeader Header => Data.header;
		protected override StructWrapper PktData => Data;
		/// <summary>
		/// Replacing Data with another instance skips the constructor's stamping, so the new header
		/// keeps whatever length and cmd its buffer already holds.
		/// </summary>
		public CynotoAnswerJalmevoUartTx_Data Data { get; set; } = new();

		public CynotoAnswerJalmevoUartTx()
		{
			Data.header.length = (byte)Data.Size;
			Data.header.cmd = ID;
		}
	}

	public class CynotoRequestJalmevoUartTx_Data (Memory<byte> underlying, int bitIdx) : StructWrapper(underlying, bitIdx)
	{
		public const int SizeBits = 224;
		public const int SizeBytes = 28;
	    protected override int SizeBytesLocal => SizeBytes;

		public CynotoHeaderReqExtended header { get; } = new(underlying, bitIdx);
		/// <summary>
		/// uart_idx sits at byte 12, right after the extended request header. pad starts at bit 104
		/// (byte 13), and its 7 bytes run to byte 19, so time_to_tx takes bytes 20 to 27 and ends
		/// exactly at SizeBytes 28.
		/// </summary>
		public byte uart_idx { get => Underlying.Span[BytePtr + 12]; set => Underlying.Span[BytePtr + 12] = value;}
		public ArrayWrapper<byte> pad { get; } = new(104 + bitIdx, underlying, new int[] { 7 });
		public ulong time_to_tx { get => Underlying.Get<ulong>(BytePtr + 20); set => Underlying.Set(BytePtr + 20, value); }
	
	    public CynotoRequestJalmevoUartTx_Data(byte[] data) : this(data.AsMemory(), 0) { }
	    public CynotoRequestJalmevoUartTx_Data() : this(new byte[SizeBytes]) { }
	
		public override string PrettyPrint(int indent = 0, bool hex = false)
		{
			string ind = new string(' ', indent);
			var strBuilder = new System.Text.StringBuilder();
			strBuilder.AppendLine(        $"{ind}header: # CynotoHeaderReqExtended");
			strBuilder.AppendLine(        $"{header.PrettyPrint(indent + 2, hex)}");
			// The label is padded to 40 columns and the value is left-aligned in 30 before the
			// type tag; in hex mode X2 gives two digits, so a uart_idx of 5 prints as 0x05.
			strBuilder.AppendFormat((ind + "uart_idx:").PadRight(40)    + "{0,-30} # u8\n",  hex ? $"0x{uart_idx:X2}" : $"{uart_idx}");
			strBuilder.AppendLine(        $"{ind}pad: # byte");
			strBuilder.AppendLine(        $"{pad.PrettyPrint(indent + 2, hex)}");
			strBuilder.AppendFormat((ind + "time_to_tx:").PadRight(40)  + "{0,-30} # u64\n", hex ? $"0x{time_to_tx:X16}" : $"{time_to_tx}");
			return strBuilder.ToString().Trim('\n');
	    }
	}
	
	public class CynotoAnswerJalmevoUartTx_Data (Memory<byte> underlying, int bitIdx) : StructWrapper(underlying, bitIdx)
	{
		public const int SizeBits = 64;
		public const int SizeBytes = 8;
	    protected override int SizeBytesLocal => 8;
	
		public CynotoHeader header { get; } = new(underlying, bitIdx);
		public uint buffer_remaining { get => Underlying.Get<uint>(BytePtr + 4); set => Underlying.Set(BytePtr + 4, value); }
	
	    public CynotoAnswerJalmevoUartTx_Data(byte[] data) : this(data.AsMemory(), 0) { }
	    public CynotoAnswerJalmevoUartTx_Data() : this(new byte[SizeBytes]) { }
	
		public override string PrettyPrint(int indent = 0, bool hex = false)
		{
			string ind = new string(' ', indent);
			var strBuilder = new System.Text.StringBuilder();
			strBuilder.AppendLine(        $"{ind}header: # CynotoHeader");
			strBuilder.AppendLine(        $"{header.PrettyPrint(indent + 2, hex)}");
			strBuilder.AppendFormat((ind + "buffer_remaining:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{buffer_remaining:X8}" : $"{buffer_remaining}");
			return strBuilder.ToString().Trim('\n');
	    }
	}
}
