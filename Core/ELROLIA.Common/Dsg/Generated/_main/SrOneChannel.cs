/*
 * A 4-byte view holding two u16 fields, srValue at byte 0 and srValidMask at byte 2. Both are
 * accessed in place in a shared buffer, and PrettyPrint shows them as two aligned lines.
 */
#nullable enable

using ELROLIA.Common.Dsg;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System;
using System.Text;

namespace ELROLIA.Common.Dsg.Generated._main
{
public class SrOneChannel : StructWrapper
{
	public const int SizeBits = 32;
	public const int SizeBytes = SizeBits / 8;

	protected override int SizeBytesLocal => 4;

	public ushort srValue { get => Underlying.Get<ushort>(BytePtr); set => Underlying.Set<ushort>(BytePtr, value); }
	/// <summary>
	/// Second half of the 4-byte struct, at offset 2.
	/// </summary>
	public ushort srValidMask { get => Underlying.Get<ushort>(BytePtr+2); set => Underlying.Set<ushort>(BytePtr+2, value); }

	public SrOneChannel(Memory<byte> underlying, int bitIdx): 
		base(underlying, bitIdx)
	{}
	public SrOneChannel(byte[] data): this(new Memory<byte>(data), 0) {}
	/// <summary>
	/// Zeroed 4-byte buffer, so both fields start at 0.
	/// </summary>
	public SrOneChannel(): this(new Memory<byte>(new byte[4]), 0) {}

	public override string PrettyPrint(int indent = 0, bool hex = false)
	{
		var ind = new string(' ', indent);
		var sb = new StringBuilder();

		// X4 pads the u16 to four digits, e.g. 255 prints 0x00FF.
		var hexStr = hex ? $"0x{srValue:X4}" : srValue.ToString();
		sb.AppendFormat((ind+"srValue:").PadRight(40) + "{0,-30} # u16\n", hexStr );

		hexStr = hex ? $"0x{srValidMask:X4}" : srValidMask.ToString();
		sb.AppendFormat((ind+"srValidMask:").PadRight(40) + "{0,-30} # u16\n", hexStr );

		return sb.ToString().Trim('\n');
	}
}
}
