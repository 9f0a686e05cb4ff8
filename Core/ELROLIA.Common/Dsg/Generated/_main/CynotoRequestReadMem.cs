/*
 * Defines ReadMem, whose request and answer use separate ids: 16 for the request and 17 for the
 * answer. The 10-byte request carries a 32-bit addr and a 16-bit length after the header. The
 * 8-byte answer body maps only an extended answer header, and the answer packet is handled through
 * CynotoAnsBaseExt. Each packet constructor writes its body size and its id into the header.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

// ReSharper disable All

#pragma warning disable CS1591
#pragma warning disable CS8625

namespace ELROLIA.Common.Dsg.Generated._main
{
	public class CynotoRequestReadMem : CynotoReqBase
	{
		public const string NAME = "ReadMem";
		public const ushort ID = 16;
		public override string Name
			=> NAME;
		public override ushort Id
			=> ID;

		public override CynotoHeader Header => Data.header;
		protected override StructWrapper PktData => Data;
		public CynotoRequestReadMem_Data Data { get; set; } = new();

		public CynotoRequestReadMem()
		{
			// The body size goes into header.length, which is a separate field from the 16-bit
			// length at offset 8 of the request body.
			Data.header.length = (byte)Data.Size;
			Data.header.cmd = ID;
		}
	}

	/// <summary>
	/// Uses the extended answer header, exposed through CynotoAnsBaseExt instead of the plain
	/// CynotoHeader.
	/// </summary>
	public class CynotoAnswerReadMem : CynotoAnsBaseExt
	{
		public const string NAME = "ReadMem";
		public const ushort ID = 17;
		public override string Name
			=> NAME;
		public override ushort Id
			=> ID;

		/// <summary>
		/// Header is typed as the extended answer header here, matching the base type's Header that
		/// this member overrides.
		/// </summary>
		public override CynotoHeaderAnsExtended Header => Data.header;
		protected override StructWrapper PktData => Data;
		public CynotoAnswerReadMem_Data Data { get; set; } = new();

		public CynotoAnswerReadMem()
		{
			Data.header.length = (byte)Data.Size;
			Data.header.cmd = ID;
		}
	}

	public class CynotoRequestReadMem_Data (Memory<byte> underlying, int bitIdx) : StructWrapper(underlying, bitIdx)
	{
		public const int SizeBits = 80;
		public const int SizeBytes = 10;
	    protected override int SizeBytesLocal => SizeBytes;

		public CynotoHeader header { get; } = new(underlying, bitIdx);
		/// <summary>
		/// addr takes the 4 bytes after the header and length the 2 bytes at offset 8, giving 10
		/// bytes with no padding.
		/// </summary>
		public uint addr { get => Underlying.Get<uint>(BytePtr + 4); set => Underlying.Set(BytePtr + 4, value); }
		public ushort length { get => Underlying.Get<ushort>(BytePtr + 8); set => Underlying.Set(BytePtr + 8, value); }
	
	    public CynotoRequestReadMem_Data(byte[] data) : this(data.AsMemory(), 0) { }
	    public CynotoRequestReadMem_Data() : this(new byte[SizeBytes]) { }
	
		public override string PrettyPrint(int indent = 0, bool hex = false)
		{
			string ind = new string(' ', indent);
			var strBuilder = new System.Text.StringBuilder();
			strBuilder.AppendLine(        $"{ind}header: # CynotoHeader");
			strBuilder.AppendLine(        $"{header.PrettyPrint(indent + 2, hex)}");
			strBuilder.AppendFormat((ind + "addr:").PadRight(40)   + "{0,-30} # u32\n", hex ? $"0x{addr:X8}" : $"{addr}");
			strBuilder.AppendFormat((ind + "length:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{length:X4}" : $"{length}");
			return strBuilder.ToString().Trim('\n');
	    }
	}
	
	public class CynotoAnswerReadMem_Data (Memory<byte> underlying, int bitIdx) : StructWrapper(underlying, bitIdx)
	{
		public const int SizeBits = 64;
		public const int SizeBytes = 8;
	    /// <summary>
	    /// Only the extended header is mapped; the 8 declared bytes hold no other field.
	    /// </summary>
	    protected override int SizeBytesLocal => 8;

		public CynotoHeaderAnsExtended header { get; } = new(underlying, bitIdx);
	
	    public CynotoAnswerReadMem_Data(byte[] data) : this(data.AsMemory(), 0) { }
	    public CynotoAnswerReadMem_Data() : this(new byte[SizeBytes]) { }
	
		public override string PrettyPrint(int indent = 0, bool hex = false)
		{
			string ind = new string(' ', indent);
			var strBuilder = new System.Text.StringBuilder();
			strBuilder.AppendLine(        $"{ind}header: # CynotoHeaderAnsExtended");
			// The dump labels the section with the extended header's type name, then nests that
			// header's own output.
			strBuilder.AppendLine(        $"{header.PrettyPrint(indent + 2, hex)}");
			return strBuilder.ToString().Trim('\n');
	    }
	}
}
