namespace Util.Garvevex.main_cmds;

using Util;
using Util.Structs;

/// <summary>
/// `CalcCrcMem` request
/// </summary>
public class CynotoRequestCalcCrcMem : CynotoReqBase
{
	/// <summary> Name </summary>
	new public const string NAME = "CalcCrcMem";

	/// <summary> ID </summary>
	new public const ushort ID = 20;
	public override string Name => NAME;
	public override ushort Id => ID;

	public override CynotoHeader Header => Data.header!;

	private CynotoRequestCalcCrcMem_Data _data = new CynotoRequestCalcCrcMem_Data();
	/// <summary>
	///  Backend data-structure
	/// </summary>
	public CynotoRequestCalcCrcMem_Data Data
	{
		get => _data!;
		set => _data = value ?? throw new ArgumentNullException(nameof(value));
	}

	protected override StructWrapper PktData => Data;

	/// <summary>
	/// Create a new (default) packet.
	/// </summary>
	public CynotoRequestCalcCrcMem()
	{
		// The request is 11 bytes, and that total goes into the header length byte.
		Data.header.length = (byte)Data.Size;
		// Request and answer both use command 20, so the direction has to be told apart by
		// context, not by the code.
		Data.header.cmd = 20;
	}
}

/// <summary>
/// `CalcCrcMem` answer
/// </summary>
public class CynotoAnswerCalcCrcMem : CynotoAnsBase
{
	/// <summary> Name </summary>
	new public const string NAME = "CalcCrcMem";

	/// <summary> ID </summary>
	new public const ushort ID = 20;

	public override string Name => NAME;
	public override ushort Id => ID;

	private CynotoAnswerCalcCrcMem_Data _data = new CynotoAnswerCalcCrcMem_Data();
	/// <summary>
	///  Backend data-structure
	/// </summary>
	public CynotoAnswerCalcCrcMem_Data Data
	{
		get => _data!;
		set => _data = value ?? throw new ArgumentNullException(nameof(value));
	}

	public override CynotoHeader Header => Data.header!;

	protected override StructWrapper PktData => Data;

	/// <summary>
	/// Create a new (default) packet.
	/// </summary>
	public CynotoAnswerCalcCrcMem()
	{
		Data.header.length = (byte)Data.Size;
		Data.header.cmd = 20;
	}
}

/// <summary>
/// Layout: a 4-byte header, crc_type at byte 4, addr at 5-8 and length at 9-10, for 11 bytes (88
/// bits) with no padding.
/// </summary>
public class  CynotoRequestCalcCrcMem_Data : StructWrapper
{
	public const int SizeBits = 88;
	public const int SizeBytes = 11;

	protected override int SizeBytesLocal => SizeBytes;

	private readonly CynotoHeader _header;
	public CynotoHeader header => _header!;
	public byte crc_type { get => Underlying.Span[BytePtr + 4]; set => Underlying.Span[BytePtr + 4] = value; }

	/// <summary>
	/// addr is at the unaligned offset 5, which is why the Get/Set helpers are used for access.
	/// </summary>
	public uint addr { get => Underlying.Get<uint>(BytePtr + 5); set => Underlying.Set(BytePtr + 5, value); }

	/// <summary>
	/// length is a ushort, so a single request covers at most 65535 bytes of memory.
	/// </summary>
	public ushort length { get => Underlying.Get<ushort>(BytePtr + 9); set => Underlying.Set(BytePtr + 9, value); }

	public CynotoRequestCalcCrcMem_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
	{
		_header = new(underlying, bitIdx);
	}

	public CynotoRequestCalcCrcMem_Data() : this(new byte[SizeBytes], 0) { }

	public override string PrettyPrint(int indent = 0, bool hex = false)
	{
		var prefix = new string(' ', indent);
		var sb = new System.Text.StringBuilder();
		sb.AppendLine($"{prefix}header: # CynotoHeader");
		sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
		sb.AppendFormat((prefix + "crc_type:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{crc_type:X2}" : crc_type);
		sb.AppendFormat((prefix + "addr:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{addr:X8}" : addr);
		sb.AppendFormat((prefix + "length:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{length:X4}" : length);
		return sb.ToString().Trim('\n')!;
	}
}

/// <summary>
/// The answer is the 4-byte header followed by the 32-bit crc at offset 4, for 8 bytes.
/// </summary>
public class  CynotoAnswerCalcCrcMem_Data : StructWrapper
{
	public const int SizeBits = 64;
	public const int SizeBytes = 8;

	protected override int SizeBytesLocal => 8;

	private readonly CynotoHeader _header;
	public CynotoHeader header => _header!;
	public uint crc { get => Underlying.Get<uint>(BytePtr + 4); set => Underlying.Set(BytePtr + 4, value); }

	public CynotoAnswerCalcCrcMem_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
	{
		_header = new(underlying, bitIdx);
	}

	public CynotoAnswerCalcCrcMem_Data() : this(new byte[SizeBytes], 0) { }

	public override string PrettyPrint(int indent = 0, bool hex = false)
	{
		var prefix = new string(' ', indent);
		var sb = new System.Text.StringBuilder();
		sb.AppendLine($"{prefix}header: # CynotoHeader");
		sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
		sb.AppendFormat((prefix + "crc:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{crc:X8}" : crc);
		return sb.ToString().Trim('\n')!;
	}
}
