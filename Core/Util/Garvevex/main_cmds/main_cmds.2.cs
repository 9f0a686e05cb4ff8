/*
 * Defines typed request and answer packets for the SSP_XFlashStoreMsg, SetMem, TestChaskey and
 * WriteMem commands, one pair per command. Each pair class owns a *_Data wrapper that maps named
 * fields onto a byte buffer. The pair's constructor writes the packet size and command id into
 * that buffer's header. The base classes reach the bytes through PktData and the header through
 * Header, and both lead to the same Data object. Field getters and setters read and write the
 * buffer directly, so nothing is cached between a wrapper and its bytes.
 */
namespace Util.Garvevex.main_cmds
{
	/* CynotoRequestSSP_XFlashStoreMsg */

	public class CynotoRequestSSP_XFlashStoreMsg : Util.Structs.CynotoReqBaseExt
	{
		public const   string NAME     = "SSP_XFlashStoreMsg";
		/// <summary>
		/// Request id; the matching answer class below uses a different constant, 8216.
		/// </summary>
		public const   ushort ID   =  8217;

		public override string Name => NAME;
		public override ushort Id => ID;

		/// <summary>
		/// Extended requests expose the longer CynotoHeaderReqExtended in place of the plain
		/// CynotoHeader used by answers and plain requests.
		/// </summary>
		public override CynotoHeaderReqExtended Header => Data.header!;

		/// <summary>
		/// Created eagerly so Header and PktData always have an object to forward to; the default
		/// constructor of the _Data class allocates a zero-filled buffer of SizeBytes.
		/// </summary>
		private CynotoRequestSSP_XFlashStoreMsg_Data Data_ = new CynotoRequestSSP_XFlashStoreMsg_Data();
		public CynotoRequestSSP_XFlashStoreMsg_Data Data
		{
			get => this.Data_!;
			// Null is rejected so the Header and PktData forwards stay valid. A replacement Data
			// is stored as given: this class does not rewrite its header length or cmd.
			set => this.Data_ = value ?? throw new System.ArgumentNullException(nameof(value));
		}

		/// <summary>
		/// Gives the base class the same wrapper whose properties edit the buffer, so field writes
		/// made through Data land in the bytes the base class works on.
		/// </summary>
		protected override StructWrapper PktData => this.Data;

		public CynotoRequestSSP_XFlashStoreMsg()
		{
			// The byte cast keeps only the low 8 bits of Size. The length and cmd writes do not
			// depend on each other, so their order does not matter.
			this.Data.header.length = (byte)this.Data.Size;
			this.Data.header.cmd = ID;
		}
	}

	/* CynotoAnswerSSP_XFlashStoreMsg */

	public class CynotoAnswerSSP_XFlashStoreMsg : Util.Structs.CynotoAnsBase
	{
		public const   string NAME     = "SSP_XFlashStoreMsg";
		/// <summary>
		/// Answer id, distinct from the request's 8217.
		/// </summary>
		public const   ushort ID   =  8216;

		public override string Name => NAME;
		public override ushort Id => ID;

		private CynotoAnswerSSP_XFlashStoreMsg_Data Data_ = new CynotoAnswerSSP_XFlashStoreMsg_Data();
		public CynotoAnswerSSP_XFlashStoreMsg_Data Data
		{
			get => this.Data_!;
			set => this.Data_ = value ?? throw new System.ArgumentNullException(nameof(value));
		}

		/// <summary>
		/// Answers expose the plain CynotoHeader, read from the same buffer as their fields.
		/// </summary>
		public override CynotoHeader Header => this.Data.header!;

		protected override StructWrapper PktData => this.Data;

		public CynotoAnswerSSP_XFlashStoreMsg()
		{
			// Same stamping as the request, using this answer's size and id.
			this.Data.header.length = (byte)this.Data.Size;
			this.Data.header.cmd = ID;
		}
	}

	/* CynotoRequestSSP_XFlashStoreMsg_Data */

	public class CynotoRequestSSP_XFlashStoreMsg_Data : StructWrapper
	{
		/// <summary>
		/// 112 bits = 14 bytes: the extended header, then flags at byte offset 12.
		/// </summary>
		public const int SizeBits  = 112;
		public const int SizeBytes = 14   ;

		protected override int SizeBytesLocal => SizeBytes;

		/// <summary>
		/// Built over the same buffer and starting bit as this wrapper, so header fields alias the
		/// leading bytes of the packet rather than a separate copy.
		/// </summary>
		private readonly CynotoHeaderReqExtended Header;
		public CynotoHeaderReqExtended header => this.Header!;

		public ushort flags
		{
			// The offset is relative to BytePtr, so the field moves with the wrapper when it sits
			// inside a larger buffer; it spans bytes 12–13, the last two of the 14.
			get => this.Underlying.Get<ushort>(this.BytePtr + 12);
			set => this.Underlying.Set<ushort>(this.BytePtr + 12, (ushort)value);
		}

		/// <summary>
		/// bitIdx is where this struct starts inside underlying; the header is placed at that same
		/// position.
		/// </summary>
		public CynotoRequestSSP_XFlashStoreMsg_Data(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
			this.Header = new CynotoHeaderReqExtended(underlying, bitIdx);;
		}

		/// <summary>
		/// Standalone instance: a fresh zeroed buffer sized exactly to this layout, starting at bit
		/// 0.
		/// </summary>
		public CynotoRequestSSP_XFlashStoreMsg_Data() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) {}

		public override string PrettyPrint(int indent = 0, bool hex = false)
		{
			// Emits one line per field: the label padded to 40 columns, the value left-aligned in
			// 30, then a # note naming the wire type. The nested header is printed two spaces
			// deeper.
			string indentstr = new string(' ', indent);
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			
			sb.AppendLine($"{indentstr}header: # CynotoHeaderReqExtended");
			sb.AppendLine($"{this.header.PrettyPrint(indent + 2, hex)}");
			// With hex set, flags = 26 prints as 0x001A, padded to four digits for a u16; without
			// hex it prints as 26.
			sb.AppendFormat((indentstr + "flags:").PadRight(40) + "{0,-30} # u16\n"                      , hex ? $"0x{this.flags         :X4}" : this.flags         );

			// Trimming drops the final newline, so a caller that AppendLines this result, as the
			// nested header calls here do, gets no blank line.
			return sb.ToString().Trim('\n')!;
		}
	}

	/* CynotoAnswerSSP_XFlashStoreMsg_Data */

	public class CynotoAnswerSSP_XFlashStoreMsg_Data : StructWrapper
	{
		/// <summary>
		/// 56 bits = 7 bytes: the 4-byte plain header, num_stored at byte 4 and space_left at bytes
		/// 5–6.
		/// </summary>
		public const int SizeBits  = 56;
		public const int SizeBytes = 7   ;

		protected override int SizeBytesLocal => SizeBytes;

		private readonly CynotoHeader Header;
		public CynotoHeader header => this.Header!;

		public byte num_stored
		{
			// A single byte is read straight from the span, without the Get/Set helpers.
			get => this.Underlying.Span[this.BytePtr +  4];
			set => this.Underlying.Span[this.BytePtr +  4] = value;
		}

		public ushort space_left
		{
			// Sits at odd offset 5, directly after the one-byte num_stored, and is accessed
			// through the Get/Set helpers like the other multi-byte fields.
			get => this.Underlying.Get<ushort>(this.BytePtr +  5);
			set => this.Underlying.Set<ushort>(this.BytePtr +  5, (ushort)value);
		}

		public CynotoAnswerSSP_XFlashStoreMsg_Data(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
			this.Header = new CynotoHeader(underlying, bitIdx);;
		}

		public CynotoAnswerSSP_XFlashStoreMsg_Data() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) {}

		public override string PrettyPrint(int indent = 0, bool hex = false)
		{
			string indentstr = new string(' ', indent);
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			
			sb.AppendLine($"{indentstr}header: # CynotoHeader");
			sb.AppendLine($"{this.header.PrettyPrint(indent + 2, hex)}");
			// X2 for the u8 and X4 for the u16, so hex output always shows the full field width,
			// e.g. 7 becomes 0x07.
			sb.AppendFormat((indentstr + "num_stored:").PadRight(40) + "{0,-30} # u8\n"                      , hex ? $"0x{this.num_stored     :X2}" : this.num_stored     );
			sb.AppendFormat((indentstr + "space_left:").PadRight(40) + "{0,-30} # u16\n"                      , hex ? $"0x{this.space_left    :X4}" : this.space_left    );

			return sb.ToString().Trim('\n')!;
		}
	}

	/* CynotoRequestSetMem */

	public class CynotoRequestSetMem : Util.Structs.CynotoReqBase
	{
		public const   string NAME     = "SetMem";
		/// <summary>
		/// Request and answer share id 24, unlike the XFlashStoreMsg and WriteMem pairs.
		/// </summary>
		public const   ushort ID   =    24;

		public override string Name => NAME;
		public override ushort Id => ID;

		/// <summary>
		/// A plain request, so it exposes CynotoHeader rather than the extended header.
		/// </summary>
		public override CynotoHeader Header => this.Data.header!;

		private CynotoRequestSetMem_Data Data_ = new CynotoRequestSetMem_Data();
		public CynotoRequestSetMem_Data Data
		{
			get => this.Data_!;
			set => this.Data_ = value ?? throw new System.ArgumentNullException(nameof(value));
		}

		protected override StructWrapper PktData => this.Data;

		public CynotoRequestSetMem()
		{
			// Stamps this 13-byte layout's size and id 24 into the header.
			this.Data.header.length = (byte)this.Data.Size;
			this.Data.header.cmd = ID;
		}
	}

	/* CynotoAnswerSetMem */

	public class CynotoAnswerSetMem : Util.Structs.CynotoAnsBase
	{
		public const   string NAME     = "SetMem";
		public const   ushort ID   =    24;

		public override string Name => NAME;
		public override ushort Id => ID;

		private CynotoAnswerSetMem_Data Data_ = new CynotoAnswerSetMem_Data();
		public CynotoAnswerSetMem_Data Data
		{
			get => this.Data_!;
			set => this.Data_ = value ?? throw new System.ArgumentNullException(nameof(value));
		}

		public override CynotoHeader Header => this.Data.header!;

		protected override StructWrapper PktData => this.Data;

		public CynotoAnswerSetMem()
		{
			this.Data.header.length = (byte)this.Data.Size;
			this.Data.header.cmd = ID;
		}
	}

	/* CynotoRequestSetMem_Data */

	public class CynotoRequestSetMem_Data : StructWrapper
	{
		/// <summary>
		/// 104 bits = 13 bytes: header at bytes 0–3, addr at 4–7, length at 8–11, value at byte 12.
		/// </summary>
		public const int SizeBits  = 104;
		public const int SizeBytes = 13   ;

		protected override int SizeBytesLocal => SizeBytes;

		private readonly CynotoHeader Header;
		public CynotoHeader header => this.Header!;

		public uint addr
		{
			get => this.Underlying.Get<uint>(this.BytePtr + 4);
			set => this.Underlying.Set<uint>(this.BytePtr + 4, (uint)value);
		}

		/// <summary>
		/// A 32-bit payload field, separate from header.length, which the constructor fills with
		/// the packet size.
		/// </summary>
		public uint length
		{
			get => this.Underlying.Get<uint>(this.BytePtr + 8);
			set => this.Underlying.Set<uint>(this.BytePtr + 8, (uint)value);
		}

		/// <summary>
		/// Inside the setter, value names the implicit parameter, not this property, so the
		/// assignment stores the incoming byte.
		/// </summary>
		public byte value
		{
			get => this.Underlying.Span[this.BytePtr + 12];
			set => this.Underlying.Span[this.BytePtr + 12] = value;
		}

		public CynotoRequestSetMem_Data(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
			this.Header = new CynotoHeader(underlying, bitIdx);;
		}

		public CynotoRequestSetMem_Data() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) {}

		public override string PrettyPrint(int indent = 0, bool hex = false)
		{
			string indentstr = new string(' ', indent);
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			
			sb.AppendLine($"{indentstr}header: # CynotoHeader");
			sb.AppendLine($"{this.header.PrettyPrint(indent + 2, hex)}");
			// u32 fields use X8, so addr = 4096 prints as 0x00001000.
			sb.AppendFormat((indentstr + "addr:").PadRight(40) + "{0,-30} # u32\n"                      , hex ? $"0x{this.addr          :X8}" : this.addr          );
			sb.AppendFormat((indentstr + "length:").PadRight(40) + "{0,-30} # u32\n"                      , hex ? $"0x{this.length        :X8}" : this.length        );
			sb.AppendFormat((indentstr + "value:").PadRight(40) + "{0,-30} # u8\n"                      , hex ? $"0x{this.value         :X2}" : this.value         );

			return sb.ToString().Trim('\n')!;
		}
	}

	/* CynotoAnswerSetMem_Data */

	public class CynotoAnswerSetMem_Data : StructWrapper
	{
		/// <summary>
		/// Header only: this answer maps no fields beyond its 4 header bytes.
		/// </summary>
		public const int SizeBits  = 32;
		public const int SizeBytes = 4   ;

		protected override int SizeBytesLocal => SizeBytes;

		private readonly CynotoHeader Header;
		public CynotoHeader header => this.Header!;

		public CynotoAnswerSetMem_Data(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
			this.Header = new CynotoHeader(underlying, bitIdx);;
		}

		public CynotoAnswerSetMem_Data() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) {}

		public override string PrettyPrint(int indent = 0, bool hex = false)
		{
			string indentstr = new string(' ', indent);
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			
			// Only the nested header is printed, since there are no other fields.
			sb.AppendLine($"{indentstr}header: # CynotoHeader");
			sb.AppendLine($"{this.header.PrettyPrint(indent + 2, hex)}");

			return sb.ToString().Trim('\n')!;
		}
	}

	/* CynotoRequestTestChaskey */

	public class CynotoRequestTestChaskey : Util.Structs.CynotoReqBase
	{
		public const   string NAME     = "TestChaskey";
		/// <summary>
		/// Request and answer both use id 12.
		/// </summary>
		public const   ushort ID   =    12;

		public override string Name => NAME;
		public override ushort Id => ID;

		public override CynotoHeader Header => this.Data.header!;

		private CynotoRequestTestChaskey_Data Data_ = new CynotoRequestTestChaskey_Data();
		public CynotoRequestTestChaskey_Data Data
		{
			get => this.Data_!;
			set => this.Data_ = value ?? throw new System.ArgumentNullException(nameof(value));
		}

		protected override StructWrapper PktData => this.Data;

		/// <summary>
		/// Stamps the 36-byte layout's size and id 12 into the header.
		/// </summary>
		public CynotoRequestTestChaskey()
		{
			this.Data.header.length = (byte)this.Data.Size;
			this.Data.header.cmd = ID;
		}
	}

	/* CynotoAnswerTestChaskey */

	public class CynotoAnswerTestChaskey : Util.Structs.CynotoAnsBase
	{
		public const   string NAME     = "TestChaskey";
		public const   ushort ID   =    12;

		public override string Name => NAME;
		public override ushort Id => ID;

		private CynotoAnswerTestChaskey_Data Data_ = new CynotoAnswerTestChaskey_Data();
		public CynotoAnswerTestChaskey_Data Data
		{
			get => this.Data_!;
			set => this.Data_ = value ?? throw new System.ArgumentNullException(nameof(value));
		}

		public override CynotoHeader Header => this.Data.header!;

		protected override StructWrapper PktData => this.Data;

		public CynotoAnswerTestChaskey()
		{
			this.Data.header.length = (byte)this.Data.Size;
			this.Data.header.cmd = ID;
		}
	}

	/* CynotoRequestTestChaskey_Data */

	public class CynotoRequestTestChaskey_Data : StructWrapper
	{
		/// <summary>
		/// 288 bits = 36 bytes: the 4-byte header, then key and data as four 32-bit words each.
		/// </summary>
		public const int SizeBits  = 288;
		public const int SizeBytes = 36 ;

		protected override int SizeBytesLocal => SizeBytes;

		private readonly CynotoHeader Header;
		public CynotoHeader header => this.Header!;

		/// <summary>
		/// Array wrappers are placed by bit position, while the scalar fields elsewhere use byte
		/// offsets from BytePtr.
		/// </summary>
		private readonly Util.ArrayWrapper<uint> Key;
		public Util.ArrayWrapper<uint> key => this.Key!;

		/// <summary>
		/// This private field belongs to the _Data wrapper and is separate from the Data property
		/// of CynotoRequestTestChaskey.
		/// </summary>
		private readonly Util.ArrayWrapper<uint> Data;
		public Util.ArrayWrapper<uint> data => this.Data!;

		public CynotoRequestTestChaskey_Data(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
			this.Header = new CynotoHeader(underlying, bitIdx);

			// key starts at bit 32, right after the header. Taking the 4 as four 32-bit elements
			// gives 128 bits, so data starts at 32 + 128 = 160 and ends at 288, matching SizeBits.
			// Adding bitIdx keeps both arrays aligned with the wrapper's own start.
			this.Key = new Util.ArrayWrapper<uint>(32 + bitIdx, underlying, 4);
			this.Data = new Util.ArrayWrapper<uint>(160 + bitIdx, underlying, 4);;
		}

		public CynotoRequestTestChaskey_Data() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) {}

		public override string PrettyPrint(int indent = 0, bool hex = false)
		{
			string indentstr = new string(' ', indent);
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			
			sb.AppendLine($"{indentstr}header: # CynotoHeader");
			sb.AppendLine($"{this.header.PrettyPrint(indent + 2, hex)}");
			// Each array prints as a label line, then the wrapper's own listing indented two more
			// spaces.
			sb.AppendLine($"{indentstr}key: # uint");
			sb.AppendLine($"{this.key.PrettyPrint(indent + 2, hex)}");
			sb.AppendLine($"{indentstr}data: # uint");
			sb.AppendLine($"{this.data.PrettyPrint(indent + 2, hex)}");

			return sb.ToString().Trim('\n')!;
		}
	}

	/* CynotoAnswerTestChaskey_Data */

	public class CynotoAnswerTestChaskey_Data : StructWrapper
	{
		/// <summary>
		/// 160 bits = 20 bytes: the 4-byte header plus chaskey, four 32-bit words running from bit
		/// 32 to bit 160.
		/// </summary>
		public const int SizeBits  = 160;
		public const int SizeBytes = 20 ;

		protected override int SizeBytesLocal => SizeBytes;

		private readonly CynotoHeader Header;
		public CynotoHeader header => this.Header!;

		private readonly Util.ArrayWrapper<uint> Chaskey;
		public Util.ArrayWrapper<uint> chaskey => this.Chaskey!;

		public CynotoAnswerTestChaskey_Data(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
			this.Header = new CynotoHeader(underlying, bitIdx);

			// Same placement rule as the request's key: the array starts right after the 32-bit
			// header, offset by bitIdx.
			this.Chaskey = new Util.ArrayWrapper<uint>(32 + bitIdx, underlying, 4);;
		}

		public CynotoAnswerTestChaskey_Data() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) {}

		public override string PrettyPrint(int indent = 0, bool hex = false)
		{
			string indentstr = new string(' ', indent);
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			
			sb.AppendLine($"{indentstr}header: # CynotoHeader");
			sb.AppendLine($"{this.header.PrettyPrint(indent + 2, hex)}");
			// The array's label line is followed by its own indented listing, as in the request.
			sb.AppendLine($"{indentstr}chaskey: # uint");
			sb.AppendLine($"{this.chaskey.PrettyPrint(indent + 2, hex)}");

			return sb.ToString().Trim('\n')!;
		}
	}

	/* CynotoRequestWriteMem */

	public class CynotoRequestWriteMem : Util.Structs.CynotoReqBaseExt
	{
		public const   string NAME     = "WriteMem";
		/// <summary>
		/// Request id 19; the answer below uses 18.
		/// </summary>
		public const   ushort ID   =    19;

		public override string Name => NAME;
		public override ushort Id => ID;

		/// <summary>
		/// WriteMem is an extended request, so it exposes CynotoHeaderReqExtended.
		/// </summary>
		public override CynotoHeaderReqExtended Header => Data.header!;

		private CynotoRequestWriteMem_Data Data_ = new CynotoRequestWriteMem_Data();
		public CynotoRequestWriteMem_Data Data
		{
			get => this.Data_!;
			set => this.Data_ = value ?? throw new System.ArgumentNullException(nameof(value));
		}

		protected override StructWrapper PktData => this.Data;

		public CynotoRequestWriteMem()
		{
			// Stamps the 12-byte layout's size and id 19 into the extended header.
			this.Data.header.length = (byte)this.Data.Size;
			this.Data.header.cmd = ID;
		}
	}

	/* CynotoAnswerWriteMem */

	public class CynotoAnswerWriteMem : Util.Structs.CynotoAnsBase
	{
		public const   string NAME     = "WriteMem";
		/// <summary>
		/// Answer id, distinct from the request's 19.
		/// </summary>
		public const   ushort ID   =    18;

		public override string Name => NAME;
		public override ushort Id => ID;

		private CynotoAnswerWriteMem_Data Data_ = new CynotoAnswerWriteMem_Data();
		public CynotoAnswerWriteMem_Data Data
		{
			get => this.Data_!;
			set => this.Data_ = value ?? throw new System.ArgumentNullException(nameof(value));
		}

		public override CynotoHeader Header => this.Data.header!;

		protected override StructWrapper PktData => this.Data;

		public CynotoAnswerWriteMem()
		{
			// The answer gets its own size and id 18.
			this.Data.header.length = (byte)this.Data.Size;
			this.Data.header.cmd = ID;
		}
	}

	/* CynotoRequestWriteMem_Data */

	public class CynotoRequestWriteMem_Data : StructWrapper
	{
		/// <summary>
		/// 96 bits = 12 bytes; this layout maps only the extended header, with no fields after it.
		/// </summary>
		public const int SizeBits  = 96;
		public const int SizeBytes = 12   ;

		protected override int SizeBytesLocal => SizeBytes;

		private readonly CynotoHeaderReqExtended Header;
		public CynotoHeaderReqExtended header => this.Header!;

		public CynotoRequestWriteMem_Data(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
			// The extended header is placed at the wrapper's starting bit, over the same buffer.
			this.Header = new CynotoHeaderReqExtended(underlying, bitIdx);;
		}

		public CynotoRequestWriteMem_Data() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) {}

		public override string PrettyPrint(int indent = 0, bool hex = false)
		{
			string indentstr = new string(' ', indent);
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			
			// The label names the extended header type, matching the field's declared type.
			sb.AppendLine($"{indentstr}header: # CynotoHeaderReqExtended");
			sb.AppendLine($"{this.header.PrettyPrint(indent + 2, hex)}");

			return sb.ToString().Trim('\n')!;
		}
	}

}
