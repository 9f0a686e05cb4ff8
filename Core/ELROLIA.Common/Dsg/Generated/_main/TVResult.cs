/*
 * A 48-byte view split into two byte arrays over the same buffer: cpu1 with 32 elements at bytes
 * 0–31, and cpu2 with 16 elements at bytes 32–47. It has no scalar fields. PrettyPrint nests both
 * arrays under their headers.
 */
#nullable enable

using ELROLIA.Common.Dsg;
using ELROLIA.Common.Util;
using System;
using System.Text;

namespace ELROLIA.Common.Dsg.Generated._main
{
public class TVResult : StructWrapper
{
	public const int SizeBits = 384;
	public const int SizeBytes = SizeBits / 8;

	protected override int SizeBytesLocal => SizeBytes;

	public ArrayWrapper<byte> cpu1 { get; }
	public ArrayWrapper<byte> cpu2 { get; }

	public TVResult(Memory<byte> underlying, int bitIdx):
		base(underlying, bitIdx)
	{ 
		// cpu1 starts at the struct's own bit index. cpu2 starts at 256 bits, which is byte 32,
		// directly after cpu1's 32 bytes.
		cpu1 = new ArrayWrapper<byte>(bitIdx, underlying, [32]);
		cpu2 = new ArrayWrapper<byte>(256 + bitIdx, underlying, [16]);
	}
	public TVResult(byte[] data): this(new Memory<byte>(data), 0) {}
	/// <summary>
	/// Zeroed 48-byte buffer covering both arrays.
	/// </summary>
	public TVResult(): this(new Memory<byte>(new byte[48]), 0) {}

	public override string PrettyPrint(int indent = 0, bool hex = false)
	{
		var ind = new string(' ', indent);
		var sb = new StringBuilder();

		sb.AppendLine($"{ind}cpu1: # byte");
		sb.AppendLine($"{cpu1.PrettyPrint(indent + 2, hex)}");

		sb.AppendLine($"{ind}cpu2: # byte");
		sb.AppendLine($"{cpu2.PrettyPrint(indent + 2, hex)}");

		return sb.ToString().Trim('\n');
	}
}
}
