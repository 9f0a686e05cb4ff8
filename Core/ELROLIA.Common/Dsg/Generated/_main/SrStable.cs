/*
 * A 20-byte view made of three parts: a one-byte SAFE_RLY_STATUS at byte 0, a three-byte array at
 * bytes 1–3, and eight u16 readings at offsets 4 through 18. The scalar fields are read and
 * written directly in the underlying buffer. The array is an ArrayWrapper built once in the
 * constructor over the same memory, so writes through the property and through the array are
 * visible to each other. PrettyPrint prints the enum, then the array as an indented block, then
 * the eight readings.
 */
#nullable enable

using ELROLIA.Common.Dsg;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System;
using System.Text;

namespace ELROLIA.Common.Dsg.Generated._main
{
public class SrStable : StructWrapper
{
	/// <summary>
	/// 160 bits = 20 bytes, which is 1 + 3 + 8 × 2.
	/// </summary>
	public const int SizeBits = 160;
	public const int SizeBytes = SizeBits / 8;

	protected override int SizeBytesLocal => SizeBytes;

	/// <summary>
	/// Stored as one byte and cast to the enum, so a byte with no matching member still converts
	/// and prints as its number.
	/// </summary>
	public SAFE_RLY_STATUS srState { get => (SAFE_RLY_STATUS)Underlying.Get<byte>(BytePtr); set => Underlying.Set<byte>(BytePtr, (byte)value); }
	/// <summary>
	/// Three-byte array filling bytes 1–3, between srState and sr1AOffAdc.
	/// </summary>
	public ArrayWrapper<byte> test { get; }
	/// <summary>
	/// The u16 readings occupy offsets 4, 6 and so on up to 18, in the order listed here.
	/// </summary>
	public ushort sr1AOffAdc { get => Underlying.Get<ushort>(BytePtr+4); set => Underlying.Set<ushort>(BytePtr+4, value); }
	public ushort sr1AOnAdc { get => Underlying.Get<ushort>(BytePtr+6); set => Underlying.Set<ushort>(BytePtr+6, value); }
	public ushort sr1BOffAdc { get => Underlying.Get<ushort>(BytePtr+8); set => Underlying.Set<ushort>(BytePtr+8, value); }
	public ushort sr1BOnAdc { get => Underlying.Get<ushort>(BytePtr+10); set => Underlying.Set<ushort>(BytePtr+10, value); }
	public ushort sr2AOffAdc { get => Underlying.Get<ushort>(BytePtr+12); set => Underlying.Set<ushort>(BytePtr+12, value); }
	public ushort sr2AOnAdc { get => Underlying.Get<ushort>(BytePtr+14); set => Underlying.Set<ushort>(BytePtr+14, value); }
	public ushort sr2BOffAdc { get => Underlying.Get<ushort>(BytePtr+16); set => Underlying.Set<ushort>(BytePtr+16, value); }
	public ushort sr2BOnAdc { get => Underlying.Get<ushort>(BytePtr+18); set => Underlying.Set<ushort>(BytePtr+18, value); }

	public SrStable(Memory<byte> underlying, int bitIdx):
		base(underlying, bitIdx)
	{ 
		// ArrayWrapper takes its start in bits. Here 8 + bitIdx is byte 1 of this struct, and [3]
		// gives three elements ending at byte 3.
		test = new ArrayWrapper<byte>(8 + bitIdx, underlying, [3]);
	}
	public SrStable(byte[] data): this(new Memory<byte>(data), 0) {}
	public SrStable(): this(new Memory<byte>(new byte[20]), 0) {}

	public override string PrettyPrint(int indent = 0, bool hex = false)
	{
		var ind = new string(' ', indent);
		var sb = new StringBuilder();

		// Casts to byte in hex mode so the value shows as two digits, e.g. 0x02, instead of the
		// enum name.
		var hexStr = hex ? $"0x{(byte)srState:X2}" : srState.ToString();
		sb.AppendFormat((ind+"srState:").PadRight(40) + "{0,-30} # u8\n", hexStr );

		// The array goes on its own lines, indented two more spaces under a "test:" header.
		sb.AppendLine($"{ind}test: # byte");
		sb.AppendLine($"{test.PrettyPrint(indent + 2, hex)}");

		hexStr = hex ? $"0x{sr1AOffAdc:X4}" : sr1AOffAdc.ToString();
		sb.AppendFormat((ind+"sr1AOffAdc:").PadRight(40) + "{0,-30} # u16\n", hexStr );

		hexStr = hex ? $"0x{sr1AOnAdc:X4}" : sr1AOnAdc.ToString();
		sb.AppendFormat((ind+"sr1AOnAdc:").PadRight(40) + "{0,-30} # u16\n", hexStr );

		hexStr = hex ? $"0x{sr1BOffAdc:X4}" : sr1BOffAdc.ToString();
		sb.AppendFormat((ind+"sr1BOffAdc:").PadRight(40) + "{0,-30} # u16\n", hexStr );

		hexStr = hex ? $"0x{sr1BOnAdc:X4}" : sr1BOnAdc.ToString();
		sb.AppendFormat((ind+"sr1BOnAdc:").PadRight(40) + "{0,-30} # u16\n", hexStr );

		hexStr = hex ? $"0x{sr2AOffAdc:X4}" : sr2AOffAdc.ToString();
		sb.AppendFormat((ind+"sr2AOffAdc:").PadRight(40) + "{0,-30} # u16\n", hexStr );

		hexStr = hex ? $"0x{sr2AOnAdc:X4}" : sr2AOnAdc.ToString();
		sb.AppendFormat((ind+"sr2AOnAdc:").PadRight(40) + "{0,-30} # u16\n", hexStr );

		hexStr = hex ? $"0x{sr2BOffAdc:X4}" : sr2BOffAdc.ToString();
		sb.AppendFormat((ind+"sr2BOffAdc:").PadRight(40) + "{0,-30} # u16\n", hexStr );

		hexStr = hex ? $"0x{sr2BOnAdc:X4}" : sr2BOnAdc.ToString();
		sb.AppendFormat((ind+"sr2BOnAdc:").PadRight(40) + "{0,-30} # u16\n", hexStr );

		return sb.ToString().Trim('\n');
	}
}
}
