/*
 * A 4-byte view of four one-byte fields at offsets 0–3. Each field is read and written through the
 * buffer's span indexer. PrettyPrint prints each field as decimal or as two hex digits.
 */
#nullable enable

using ELROLIA.Common.Dsg;
using ELROLIA.Common.Util;
using System;
using System.Text;

namespace ELROLIA.Common.Dsg.Generated._main
{
public class SwVersion : StructWrapper
{
	public const int SizeBits = 32;
	public const int SizeBytes = SizeBits / 8;

	protected override int SizeBytesLocal => 4;

	/// <summary>
	/// Field order is fixed by offset: major at 0, minjon at 1, version at 2, preVersion at 3.
	/// </summary>
	public byte major { get => Underlying.Span[BytePtr]; set => Underlying.Span[BytePtr] = value; }
	public byte minjon { get => Underlying.Span[BytePtr+1]; set => Underlying.Span[BytePtr+1] = value; }
	public byte version { get => Underlying.Span[BytePtr+2]; set => Underlying.Span[BytePtr+2] = value; }
	public byte preVersion { get => Underlying.Span[BytePtr+3]; set => Underlying.Span[BytePtr+3] = value; }

	public SwVersion(Memory<byte> underlying, int bitIdx):
		base(underlying, bitIdx)
	{}
	public SwVersion(byte[] data): this(new Memory<byte>(data), 0) {}
	/// <summary>
	/// Zeroed 4-byte buffer, so all four fields start at 0.
	/// </summary>
	public SwVersion(): this(new Memory<byte>(new byte[4]), 0) {}

	public override string PrettyPrint(int indent = 0, bool hex = false)
	{
		var ind = new string(' ', indent);
		var sb = new StringBuilder();

		// X2 formatting, e.g. 10 prints 0x0A.
		var hexStr = hex ? $"0x{major:X2}" : major.ToString();
		sb.AppendFormat((ind+"major:").PadRight(40) + "{0,-30} # u8\n", hexStr );

		hexStr = hex ? $"0x{minjon:X2}" : minjon.ToString();
		sb.AppendFormat((ind+"minjon:").PadRight(40) + "{0,-30} # u8\n", hexStr );

		hexStr = hex ? $"0x{version:X2}" : version.ToString();
		sb.AppendFormat((ind+"version:").PadRight(40) + "{0,-30} # u8\n", hexStr );

		hexStr = hex ? $"0x{preVersion:X2}" : preVersion.ToString();
		sb.AppendFormat((ind+"preVersion:").PadRight(40) + "{0,-30} # u8\n", hexStr );

		return sb.ToString().Trim('\n');
	}
}
}
