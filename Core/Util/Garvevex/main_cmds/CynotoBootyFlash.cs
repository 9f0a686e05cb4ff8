namespace Util.Garvevex.main_cmds;

using Util;
using Util.Structs;

/// <summary>
/// `BootyFlash` request
/// </summary>
public class CynotoRequestBootyFlash : CynotoReqBaseExt
{
	/// <summary> Name </summary>
	new public const string NAME = "BootyFlash";

	/// <summary> ID </summary>
	new public const ushort ID = 15;
	public override string Name => NAME;
	public override ushort Id => ID;

	public override CynotoHeaderReqExtended Header => Data.header!;

	private CynotoRequestBootyFlash_Data _data = new CynotoRequestBootyFlash_Data();
	/// <summary>
	///  Backend data-structure
	/// </summary>
	public CynotoRequestBootyFlash_Data Data
	{
		get => _data!;
		set => _data = value ?? throw new ArgumentNullException(nameof(value));
	}

	protected override StructWrapper PktData => Data;

	/// <summary>
	/// Create a new (default) packet.
	/// </summary>
	public CynotoRequestBootyFlash()
	{
		// Size is 30 bytes, which fits in the single length byte of the header.
		Data.header.length = (byte)Data.Size;
		Data.header.cmd = 15;
	}
}

/// <summary>
/// `BootyFlash` answer
/// </summary>
public class CynotoAnswerBootyFlash : CynotoAnsBase
{
	/// <summary> Name </summary>
	new public const string NAME = "BootyFlash";

	/// <summary> ID </summary>
	new public const ushort ID = 14;

	public override string Name => NAME;
	public override ushort Id => ID;

	private CynotoAnswerBootyFlash_Data _data = new CynotoAnswerBootyFlash_Data();
	/// <summary>
	///  Backend data-structure
	/// </summary>
	public CynotoAnswerBootyFlash_Data Data
	{
		get => _data!;
		set => _data = value ?? throw new ArgumentNullException(nameof(value));
	}

	public override CynotoHeader Header => Data.header!;

	protected override StructWrapper PktData => Data;

	/// <summary>
	/// Create a new (default) packet.
	/// </summary>
	public CynotoAnswerBootyFlash()
	{
		Data.header.length = (byte)Data.Size;
		Data.header.cmd = 14;
	}
}

/// <summary>
/// Layout: a 12-byte extended header, mode at byte 12, which_key at 13, counter at 14-17, then
/// three uint nounce words at 18-29. That gives 18 + 3*4 = 30 bytes (240 bits).
/// </summary>
public class  CynotoRequestBootyFlash_Data : StructWrapper
{
	public const int SizeBits = 240;
	public const int SizeBytes = 30;

	protected override int SizeBytesLocal => SizeBytes;

	private readonly CynotoHeaderReqExtended _header;
	public CynotoHeaderReqExtended header => _header!;
	public BOOTY_FLASH_MODE mode { get => (BOOTY_FLASH_MODE)Underlying.Get<byte>(BytePtr + 12); set => Underlying.Set(BytePtr + 12, (byte)value); }

	public byte which_key { get => Underlying.Span[BytePtr + 13]; set => Underlying.Span[BytePtr + 13] = value; }

	/// <summary>
	/// counter starts at byte 14, which is not 4-byte aligned, so access goes through Get/Set
	/// rather than a typed span.
	/// </summary>
	public uint counter { get => Underlying.Get<uint>(BytePtr + 14); set => Underlying.Set(BytePtr + 14, value); }

	private readonly ArrayWrapper<uint> _nounce;
	public ArrayWrapper<uint> nounce => _nounce!;

	public CynotoRequestBootyFlash_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
	{
		_header = new(underlying, bitIdx);
		// The array offset is given in bits: 144 bits is byte 18, right after counter. Adding
		// bitIdx keeps it correct when the struct is embedded at an offset.
		_nounce = new(144 + bitIdx, underlying, 3);
	}

	public CynotoRequestBootyFlash_Data() : this(new byte[SizeBytes], 0) { }

	public override string PrettyPrint(int indent = 0, bool hex = false)
	{
		var prefix = new string(' ', indent);
		var sb = new System.Text.StringBuilder();
		sb.AppendLine($"{prefix}header: # CynotoHeaderReqExtended");
		sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
		sb.AppendFormat((prefix + "mode:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)mode:X2}" : mode);
		sb.AppendFormat((prefix + "which_key:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{which_key:X2}" : which_key);
		sb.AppendFormat((prefix + "counter:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{counter:X8}" : counter);
		sb.AppendLine($"{prefix}nounce: # uint");
		sb.AppendLine($"{nounce.PrettyPrint(indent + 2, hex)}");
		return sb.ToString().Trim('\n')!;
	}
}

/// <summary>
/// The answer is the 4-byte header plus one signed result byte at offset 4, for 5 bytes.
/// </summary>
public class  CynotoAnswerBootyFlash_Data : StructWrapper
{
	public const int SizeBits = 40;
	public const int SizeBytes = 5;

	protected override int SizeBytesLocal => 5;

	private readonly CynotoHeader _header;
	public CynotoHeader header => _header!;
	/// <summary>
	/// ret is read as a signed byte, so result codes above 127 on the wire come back negative.
	/// </summary>
	public BOOTY_FLASH_RETURN ret { get => (BOOTY_FLASH_RETURN)Underlying.Get<sbyte>(BytePtr + 4); set => Underlying.Set(BytePtr + 4, (sbyte)value); }

	public CynotoAnswerBootyFlash_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
	{
		_header = new(underlying, bitIdx);
	}

	public CynotoAnswerBootyFlash_Data() : this(new byte[SizeBytes], 0) { }

	public override string PrettyPrint(int indent = 0, bool hex = false)
	{
		var prefix = new string(' ', indent);
		var sb = new System.Text.StringBuilder();
		sb.AppendLine($"{prefix}header: # CynotoHeader");
		sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
		sb.AppendFormat((prefix + "ret:").PadRight(SizeBits) + "{0,-30} # i8\n", hex ? $"0x{(sbyte)ret:X2}" : ret);
		return sb.ToString().Trim('\n')!;
	}
}
