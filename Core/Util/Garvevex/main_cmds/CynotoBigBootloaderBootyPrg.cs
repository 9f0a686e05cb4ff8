namespace Util.Garvevex.main_cmds;

using Util;
using Util.Structs;

/// <summary>
/// `BigBootloaderBootyPrg` request
/// </summary>
public class CynotoRequestBigBootloaderBootyPrg : CynotoReqBaseExt
{
	/// <summary> Name </summary>
	new public const string NAME = "BigBootloaderBootyPrg";

	/// <summary> ID </summary>
	new public const ushort ID = 35;
	public override string Name => NAME;
	public override ushort Id => ID;

	public override CynotoHeaderReqExtended Header => Data.header!;

	private CynotoRequestBigBootloaderBootyPrg_Data _data = new CynotoRequestBigBootloaderBootyPrg_Data();
	/// <summary>
	///  Backend data-structure
	/// </summary>
	public CynotoRequestBigBootloaderBootyPrg_Data Data
	{
		get => _data!;
		set => _data = value ?? throw new ArgumentNullException(nameof(value));
	}

	protected override StructWrapper PktData => Data;

	/// <summary>
	/// Create a new (default) packet.
	/// </summary>
	public CynotoRequestBigBootloaderBootyPrg()
	{
		// The header length byte holds the whole packet size, header included: 14 bytes here (a
		// 12-byte extended header, then cpu and mode). The cast to byte only holds while the size
		// stays under 256.
		Data.header.length = (byte)Data.Size;
		// The command code repeats ID. Change both together or the packet is sent under the wrong
		// command.
		Data.header.cmd = 35;
	}
}

/// <summary>
/// `BigBootloaderBootyPrg` answer
/// </summary>
public class CynotoAnswerBigBootloaderBootyPrg : CynotoAnsBase
{
	/// <summary> Name </summary>
	new public const string NAME = "BigBootloaderBootyPrg";

	/// <summary> ID </summary>
	new public const ushort ID = 34;

	public override string Name => NAME;
	public override ushort Id => ID;

	private CynotoAnswerBigBootloaderBootyPrg_Data _data = new CynotoAnswerBigBootloaderBootyPrg_Data();
	/// <summary>
	///  Backend data-structure
	/// </summary>
	public CynotoAnswerBigBootloaderBootyPrg_Data Data
	{
		get => _data!;
		set => _data = value ?? throw new ArgumentNullException(nameof(value));
	}

	public override CynotoHeader Header => Data.header!;

	protected override StructWrapper PktData => Data;

	/// <summary>
	/// Create a new (default) packet.
	/// </summary>
	public CynotoAnswerBigBootloaderBootyPrg()
	{
		Data.header.length = (byte)Data.Size;
		Data.header.cmd = 34;
	}
}

/// <summary>
/// Wire layout: bytes 0-11 are the extended request header, byte 12 is cpu and byte 13 is mode, for
/// 14 bytes (112 bits) in total.
/// </summary>
public class  CynotoRequestBigBootloaderBootyPrg_Data : StructWrapper
{
	public const int SizeBits = 112;
	public const int SizeBytes = 14;

	protected override int SizeBytesLocal => SizeBytes;

	private readonly CynotoHeaderReqExtended _header;
	public CynotoHeaderReqExtended header => _header!;
	/// <summary>
	/// Offsets are relative to BytePtr, so the struct can sit at any position inside a larger
	/// buffer.
	/// </summary>
	public byte cpu { get => Underlying.Span[BytePtr + 12]; set => Underlying.Span[BytePtr + 12] = value; }

	/// <summary>
	/// mode is stored as one raw byte. A value outside the enum still reads back as a cast number,
	/// not an error.
	/// </summary>
	public BBLBP_MODE mode { get => (BBLBP_MODE)Underlying.Get<byte>(BytePtr + 13); set => Underlying.Set(BytePtr + 13, (byte)value); }

	public CynotoRequestBigBootloaderBootyPrg_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
	{
		// The header shares the same memory and start position as the packet, so header writes
		// change the packet bytes directly.
		_header = new(underlying, bitIdx);
	}

	/// <summary>
	/// The default constructor allocates a zeroed buffer of exactly SizeBytes, starting at bit 0.
	/// </summary>
	public CynotoRequestBigBootloaderBootyPrg_Data() : this(new byte[SizeBytes], 0) { }

	public override string PrettyPrint(int indent = 0, bool hex = false)
	{
		var prefix = new string(' ', indent);
		var sb = new System.Text.StringBuilder();
		sb.AppendLine($"{prefix}header: # CynotoHeaderReqExtended");
		sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
		sb.AppendFormat((prefix + "cpu:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{cpu:X2}" : cpu);
		sb.AppendFormat((prefix + "mode:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)mode:X2}" : mode);
		// Trim removes the trailing newline so nested dumps do not leave blank lines.
		return sb.ToString().Trim('\n')!;
	}
}

/// <summary>
/// The answer carries only the 4-byte plain header, with no payload.
/// </summary>
public class  CynotoAnswerBigBootloaderBootyPrg_Data : StructWrapper
{
	public const int SizeBits = 32;
	public const int SizeBytes = 4;

	protected override int SizeBytesLocal => 4;

	private readonly CynotoHeader _header;
	public CynotoHeader header => _header!;

	public CynotoAnswerBigBootloaderBootyPrg_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
	{
		_header = new(underlying, bitIdx);
	}

	public CynotoAnswerBigBootloaderBootyPrg_Data() : this(new byte[SizeBytes], 0) { }

	public override string PrettyPrint(int indent = 0, bool hex = false)
	{
		var prefix = new string(' ', indent);
		var sb = new System.Text.StringBuilder();
		sb.AppendLine($"{prefix}header: # CynotoHeader");
		sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
		return sb.ToString().Trim('\n')!;
	}
}
