/*
 * An 8-byte view with two u16 fields at bytes 0 and 2, a one-byte info at byte 4, and a three-byte
 * crc array at bytes 5–7. All fields map onto a shared buffer. PrettyPrint prints the scalars as
 * aligned lines and crc as an indented nested block.
 */
#nullable enable

using ELROLIA.Common.Dsg;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System;
using System.Text;

namespace ELROLIA.Common.Dsg.Generated._main
{
public class StdCANPacket : StructWrapper
{
	public const int SizeBits = 64;
	public const int SizeBytes = SizeBits / 8;

	protected override int SizeBytesLocal => 8;

	public ushort memory1 { get => Underlying.Get<ushort>(BytePtr); set => Underlying.Set<ushort>(BytePtr, value); }
	public ushort memory2 { get => Underlying.Get<ushort>(BytePtr+2); set => Underlying.Set<ushort>(BytePtr+2, value); }
	/// <summary>
	/// A single byte accessed through the span indexer rather than Get&lt;T&gt;.
	/// </summary>
	public byte info { get => Underlying.Span[BytePtr+4]; set => Underlying.Span[BytePtr+4] = value; }
	public ArrayWrapper<byte> crc { get; }

	public StdCANPacket(Memory<byte> underlying, int bitIdx):
		base(underlying, bitIdx)
	{ 
		// The start at bit 40 + bitIdx is byte 5, directly after info. The three elements end at
		// byte 7, the last byte of the struct.
		crc = new ArrayWrapper<byte>(40 + bitIdx, underlying, [3]);
	}
	public StdCANPacket(byte[] data): this(new Memory<byte>(data), 0) {}
	/// <summary>
	/// Zeroed 8-byte buffer, so all fields and crc bytes start at 0.
	/// </summary>
	public StdCANPacket(): this(new Memory<byte>(new byte[8]), 0) {}

	public override string PrettyPrint(int indent = 0, bool hex = false)
	{
		var ind = new string(' ', indent);
		var sb = new StringBuilder();

		var hexStr = hex ? $"0x{memory1:X4}" : memory1.ToString();
		sb.AppendFormat((ind+"memory1:").PadRight(40) + "{0,-30} # u16\n", hexStr );

		hexStr = hex ? $"0x{memory2:X4}" : memory2.ToString();
		sb.AppendFormat((ind+"memory2:").PadRight(40) + "{0,-30} # u16\n", hexStr );

		hexStr = hex ? $"0x{info:X2}" : info.ToString();
		sb.AppendFormat((ind+"info:").PadRight(40) + "{0,-30} # u8\n", hexStr );

		sb.AppendLine($"{ind}crc: # byte");
		sb.AppendLine($"{crc.PrettyPrint(indent + 2, hex)}");

		return sb.ToString().Trim('\n');
	}
}
}
