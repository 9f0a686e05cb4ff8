/*
 * Describes the NOK exchange, where request and answer share id 2. The request carries only a
 * 4-byte header. The answer adds the_bad_cmd, a signed error_code and an info word, for 14 bytes
 * in total. Each packet class allocates its body and, in its constructor, writes the body's size
 * and the id into the header. The body classes read and write fields at fixed offsets in the
 * underlying buffer and can dump themselves as indented text.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

// ReSharper disable All

#pragma warning disable CS1591
#pragma warning disable CS8625

namespace ELROLIA.Common.Dsg.Generated._main
{
	public class CynotoRequestNOK : CynotoReqBase
	{
		public const string NAME = "NOK";
		public const ushort ID = 2;
		public override string Name
			=> NAME;
		public override ushort Id
			=> ID;

		public override CynotoHeader Header => Data.header;
		protected override StructWrapper PktData => Data;
		public CynotoRequestNOK_Data Data { get; set; } = new();

		public CynotoRequestNOK()
		{
			// Request and answer both stamp cmd value 2, so the cmd field alone does not tell the
			// two NOK directions apart.
			Data.header.length = (byte)Data.Size;
			Data.header.cmd = ID;
		}
	}

	public class CynotoAnswerNOK : CynotoAnsBase
	{
		public const string NAME = "NOK";
		public const ushort ID = 2;
		public override string Name
			=> NAME;
		public override ushort Id
			=> ID;

		public override CynotoHeader Header => Data.header;
		protected override StructWrapper PktData => Data;
		public CynotoAnswerNOK_Data Data { get; set; } = new();

		public CynotoAnswerNOK()
		{
			Data.header.length = (byte)Data.Size;
			Data.header.cmd = ID;
		}
	}

	public class CynotoRequestNOK_Data (Memory<byte> underlying, int bitIdx) : StructWrapper(underlying, bitIdx)
	{
		public const int SizeBits = 32;
		public const int SizeBytes = 4;
	    protected override int SizeBytesLocal => 4;

		public CynotoHeader header { get; } = new(underlying, bitIdx);
	
	    public CynotoRequestNOK_Data(byte[] data) : this(data.AsMemory(), 0) { }
	    public CynotoRequestNOK_Data() : this(new byte[SizeBytes]) { }
	
		public override string PrettyPrint(int indent = 0, bool hex = false)
		{
			string ind = new string(' ', indent);
			var strBuilder = new System.Text.StringBuilder();
			strBuilder.AppendLine(        $"{ind}header: # CynotoHeader");
			strBuilder.AppendLine(        $"{header.PrettyPrint(indent + 2, hex)}");
			// Trimming newlines at both ends removes the trailing one left by the last AppendLine,
			// so a caller that nests this dump with AppendLine gets no blank line.
			return strBuilder.ToString().Trim('\n');
	    }
	}
	
	public class CynotoAnswerNOK_Data (Memory<byte> underlying, int bitIdx) : StructWrapper(underlying, bitIdx)
	{
		public const int SizeBits = 112;
		public const int SizeBytes = 14;
	    protected override int SizeBytesLocal => SizeBytes;

		public CynotoHeader header { get; } = new(underlying, bitIdx);
		/// <summary>
		/// Offsets pack without gaps: the_bad_cmd at 4 (2 bytes), then error_code at 6 and info at
		/// 10 (4 bytes each), ending at 14 = SizeBytes. As a result, the two 4-byte fields do not
		/// sit on 4-byte boundaries.
		/// </summary>
		public ushort the_bad_cmd { get => Underlying.Get<ushort>(BytePtr + 4); set => Underlying.Set(BytePtr + 4, value); }
		public int error_code { get => Underlying.Get<int>(BytePtr + 6); set => Underlying.Set(BytePtr + 6, value); }
		public uint info { get => Underlying.Get<uint>(BytePtr + 10); set => Underlying.Set(BytePtr + 10, value); }
	
	    public CynotoAnswerNOK_Data(byte[] data) : this(data.AsMemory(), 0) { }
	    public CynotoAnswerNOK_Data() : this(new byte[SizeBytes]) { }
	
		public override string PrettyPrint(int indent = 0, bool hex = false)
		{
			string ind = new string(' ', indent);
			var strBuilder = new System.Text.StringBuilder();
			strBuilder.AppendLine(        $"{ind}header: # CynotoHeader");
			strBuilder.AppendLine(        $"{header.PrettyPrint(indent + 2, hex)}");
			strBuilder.AppendFormat((ind + "the_bad_cmd:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{the_bad_cmd:X4}" : $"{the_bad_cmd}");
			// In hex mode a negative error_code shows its two's-complement bits, so -1 prints as
			// 0xFFFFFFFF, while decimal mode keeps the sign.
			strBuilder.AppendFormat((ind + "error_code:").PadRight(40) + "{0,-30} # i32\n", hex ? $"0x{error_code:X8}" : $"{error_code}");
			strBuilder.AppendFormat((ind + "info:").PadRight(40)       + "{0,-30} # u32\n", hex ? $"0x{info:X8}" : $"{info}");
			return strBuilder.ToString().Trim('\n');
	    }
	}
}
