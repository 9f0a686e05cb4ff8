/*
 * A 4-byte view with a one-byte TV_SRC_MEMTYPE at byte 0, a byte dst_index at byte 1, and a u16
 * src_index at bytes 2–3. Each field is read and written in place. PrettyPrint shows the enum by
 * name, or as its raw byte in hex mode.
 */
#nullable enable

using ELROLIA.Common.Dsg;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System;
using System.Text;

namespace ELROLIA.Common.Dsg.Generated._main
{
public class TVSpec : StructWrapper
{
	public const int SizeBits = 32;
	public const int SizeBytes = SizeBits / 8;

	protected override int SizeBytesLocal => 4;

	public TV_SRC_MEMTYPE src_memtype { get => (TV_SRC_MEMTYPE)Underlying.Get<byte>(BytePtr); set => Underlying.Set<byte>(BytePtr, (byte)value); }
	/// <summary>
	/// dst_index ranges over 0–255. src_index is a u16 and ranges over 0–65535.
	/// </summary>
	public byte dst_index { get => Underlying.Span[BytePtr+1]; set => Underlying.Span[BytePtr+1] = value; }
	public ushort src_index { get => Underlying.Get<ushort>(BytePtr+2); set => Underlying.Set<ushort>(BytePtr+2, value); }

	public TVSpec(Memory<byte> underlying, int bitIdx):
		base(underlying, bitIdx)
	{}
	public TVSpec(byte[] data): this(new Memory<byte>(data), 0) {}
	public TVSpec(): this(new Memory<byte>(new byte[4]), 0) {}

	public override string PrettyPrint(int indent = 0, bool hex = false)
	{
		var ind = new string(' ', indent);
		var sb = new StringBuilder();

		var hexStr = hex ? $"0x{(byte)src_memtype:X2}" : src_memtype.ToString();
		sb.AppendFormat((ind+"src_memtype:").PadRight(40) + "{0,-30} # u8\n", hexStr );

		hexStr = hex ? $"0x{dst_index:X2}" : dst_index.ToString();
		sb.AppendFormat((ind+"dst_index:").PadRight(40) + "{0,-30} # u8\n", hexStr );

		// X4 formatting for the u16, e.g. 300 prints 0x012C.
		hexStr = hex ? $"0x{src_index:X4}" : src_index.ToString();
		sb.AppendFormat((ind+"src_index:").PadRight(40) + "{0,-30} # u16\n", hexStr );

		return sb.ToString().Trim('\n');
	}
}
}
