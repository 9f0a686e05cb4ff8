namespace Util.Garvevex.main_cmds;

using Util;
using Util.Structs;

/// <summary>
/// `Echo` request
/// </summary>
public class CynotoRequestEcho : CynotoReqBase
{
	/// <summary> Name </summary>
	new public const string NAME = "Echo";

	/// <summary> ID </summary>
	new public const ushort ID = 4;
	public override string Name => NAME;
	public override ushort Id => ID;

	public override CynotoHeader Header => Data.header!;

	private CynotoRequestEcho_Data _data = new CynotoRequestEcho_Data();
	/// <summary>
	///  Backend data-structure
	/// </summary>
	public CynotoRequestEcho_Data Data
	{
		get => _data!;
		set => _data = value ?? throw new ArgumentNullException(nameof(value));
	}

	protected override StructWrapper PktData => Data;

	/// <summary>
	/// Create a new (default) packet.
	/// </summary>
	public CynotoRequestEcho()
	{
		// The header length is the full 8 bytes: the 4-byte header plus the 4 echo bytes.
		Data.header.length = (byte)Data.Size;
		// Request and answer share command 4, and the answer mirrors the request size.
		Data.header.cmd = 4;
	}
}

/// <summary>
/// `Echo` answer
/// </summary>
public class CynotoAnswerEcho : CynotoAnsBase
{
	/// <summary> Name </summary>
	new public const string NAME = "Echo";

	/// <summary> ID </summary>
	new public const ushort ID = 4;

	public override string Name => NAME;
	public override ushort Id => ID;

	private CynotoAnswerEcho_Data _data = new CynotoAnswerEcho_Data();
	/// <summary>
	///  Backend data-structure
	/// </summary>
	public CynotoAnswerEcho_Data Data
	{
		get => _data!;
		set => _data = value ?? throw new ArgumentNullException(nameof(value));
	}

	public override CynotoHeader Header => Data.header!;

	protected override StructWrapper PktData => Data;

	/// <summary>
	/// Create a new (default) packet.
	/// </summary>
	public CynotoAnswerEcho()
	{
		Data.header.length = (byte)Data.Size;
		Data.header.cmd = 4;
	}
}

/// <summary>
/// Layout: a 4-byte header followed by a fixed 4-byte data array, for 8 bytes (64 bits).
/// </summary>
public class  CynotoRequestEcho_Data : StructWrapper
{
	public const int SizeBits = 64;
	public const int SizeBytes = 8;

	protected override int SizeBytesLocal => 8;

	private readonly CynotoHeader _header;
	public CynotoHeader header => _header!;
	private readonly ArrayWrapper<byte> _data;
	public ArrayWrapper<byte> data => _data!;

	public CynotoRequestEcho_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
	{
		_header = new(underlying, bitIdx);
		// The offset is in bits: 32 bits is byte 4, directly after the header. The array has a
		// fixed count of 4 bytes.
		_data = new(32 + bitIdx, underlying, 4);
	}

	public CynotoRequestEcho_Data() : this(new byte[SizeBytes], 0) { }

	public override string PrettyPrint(int indent = 0, bool hex = false)
	{
		var prefix = new string(' ', indent);
		var sb = new System.Text.StringBuilder();
		sb.AppendLine($"{prefix}header: # CynotoHeader");
		sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
		sb.AppendLine($"{prefix}data: # byte");
		sb.AppendLine($"{data.PrettyPrint(indent + 2, hex)}");
		return sb.ToString().Trim('\n')!;
	}
}
