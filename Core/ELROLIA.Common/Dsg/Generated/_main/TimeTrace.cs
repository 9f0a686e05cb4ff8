/*
 * A 2-byte view whose single u16 errCnt sits at byte 0 of the shared buffer. PrettyPrint renders
 * it as one aligned line.
 */
#nullable enable

using ELROLIA.Common.Dsg;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System;
using System.Text;

namespace ELROLIA.Common.Dsg.Generated._main
{
public class TimeTrace : StructWrapper
{
	/// <summary>
	/// 16 bits = 2 bytes, and errCnt fills the whole struct.
	/// </summary>
	public const int SizeBits = 16;
	public const int SizeBytes = SizeBits / 8;

	protected override int SizeBytesLocal => 2;

	public ushort errCnt { get => Underlying.Get<ushort>(BytePtr); set => Underlying.Set<ushort>(BytePtr, value); }

	public TimeTrace(Memory<byte> underlying, int bitIdx):
		base(underlying, bitIdx)
	{}
	public TimeTrace(byte[] data): this(new Memory<byte>(data), 0) {}
	/// <summary>
	/// Zeroed 2-byte buffer, so errCnt starts at 0.
	/// </summary>
	public TimeTrace(): this(new Memory<byte>(new byte[2]), 0) {}

	public override string PrettyPrint(int indent = 0, bool hex = false)
	{
		var ind = new string(' ', indent);
		var sb = new StringBuilder();

		var hexStr = hex ? $"0x{errCnt:X4}" : errCnt.ToString();
		sb.AppendFormat((ind+"errCnt:").PadRight(40) + "{0,-30} # u16\n", hexStr );

		return sb.ToString().Trim('\n');
	}
}
}
