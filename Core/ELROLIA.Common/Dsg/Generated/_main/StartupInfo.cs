/*
 * An 8-byte view with three parts: a u32 start_reason at byte 0, a one-byte reset_counter at byte
 * 4, and a three-byte pad array at bytes 5–7. All three map onto a shared buffer. PrettyPrint
 * shows the two scalars as aligned lines and pad as a nested block.
 */
#nullable enable

using ELROLIA.Common.Dsg;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System;
using System.Text;

namespace ELROLIA.Common.Dsg.Generated._main
{
/// <summary>
/// start reason, and reset_counter
/// </summary>
public class StartupInfo : StructWrapper
{
	public const int SizeBits = 64;
	public const int SizeBytes = SizeBits / 8;

	protected override int SizeBytesLocal => 8;

	public uint start_reason { get => Underlying.Get<uint>(BytePtr); set => Underlying.Set<uint>(BytePtr, value); }
	/// <summary>
	/// A single byte read through the span indexer rather than Get&lt;T&gt;, so its range is 0–255.
	/// </summary>
	public byte reset_counter { get => Underlying.Span[BytePtr+4]; set => Underlying.Span[BytePtr+4] = value; }
	public ArrayWrapper<byte> pad { get; }

	public StartupInfo(Memory<byte> underlying, int bitIdx):
		base(underlying, bitIdx)
	{ 
		// Bit 40 + bitIdx is byte 5, so the three pad bytes fill bytes 5–7 and complete the 8-byte
		// size.
		pad = new ArrayWrapper<byte>(40 + bitIdx, underlying, [3]);
	}
	public StartupInfo(byte[] data): this(new Memory<byte>(data), 0) {}
	public StartupInfo(): this(new Memory<byte>(new byte[8]), 0) {}

	public override string PrettyPrint(int indent = 0, bool hex = false)
	{
		var ind = new string(' ', indent);
		var sb = new StringBuilder();

		var hexStr = hex ? $"0x{start_reason:X8}" : start_reason.ToString();
		sb.AppendFormat((ind+"start_reason:").PadRight(40) + "{0,-30} # u32\n", hexStr );

		// X2 is used for the byte field, e.g. 3 prints 0x03.
		hexStr = hex ? $"0x{reset_counter:X2}" : reset_counter.ToString();
		sb.AppendFormat((ind+"reset_counter:").PadRight(40) + "{0,-30} # u8\n", hexStr );

		sb.AppendLine($"{ind}pad: # byte");
		sb.AppendLine($"{pad.PrettyPrint(indent + 2, hex)}");

		return sb.ToString().Trim('\n');
	}
}
}
