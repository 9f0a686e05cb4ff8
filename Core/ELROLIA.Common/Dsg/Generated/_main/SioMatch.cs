/*
 * Two 8-byte views, SioMatch and SioMatchCpu2, share one layout: four u16 fields placed back to
 * back at byte offsets 0, 2, 4 and 6. Each field is read and written directly in a Memory<byte>
 * that the StructWrapper base holds, so the object keeps no copy of the values. Several wrappers
 * over the same memory therefore see each other's writes. PrettyPrint renders the four fields as
 * aligned "name: value # u16" lines, either in decimal or as four hex digits. The classes match
 * field for field, so a change to one layout is not picked up by the other.
 */
#nullable enable

using ELROLIA.Common.Dsg;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System;
using System.Text;

namespace ELROLIA.Common.Dsg.Generated._main
{
public class SioMatch : StructWrapper
{
	/// <summary>
	/// 64 bits gives SizeBytes 8. That equals the value SizeBytesLocal returns and the length of
	/// the buffer the parameterless constructor allocates.
	/// </summary>
	public const int SizeBits = 64;
	public const int SizeBytes = SizeBits / 8;

	protected override int SizeBytesLocal => 8;

	/// <summary>
	/// There are no gaps between fields: offsets 0, 2, 4 and 6 cover all 8 bytes. Each setter
	/// writes straight into the shared buffer.
	/// </summary>
	public ushort errorMaskOut { get => Underlying.Get<ushort>(BytePtr); set => Underlying.Set<ushort>(BytePtr, value); }
	public ushort errorMaskInp { get => Underlying.Get<ushort>(BytePtr+2); set => Underlying.Set<ushort>(BytePtr+2, value); }
	public ushort errorCounter { get => Underlying.Get<ushort>(BytePtr+4); set => Underlying.Set<ushort>(BytePtr+4, value); }
	public ushort errorIdx { get => Underlying.Get<ushort>(BytePtr+6); set => Underlying.Set<ushort>(BytePtr+6, value); }

	/// <summary>
	/// bitIdx places the struct inside underlying. The accessors add fixed byte offsets to the
	/// BytePtr held by the base.
	/// </summary>
	public SioMatch(Memory<byte> underlying, int bitIdx): 
		base(underlying, bitIdx)
	{}
	public SioMatch(byte[] data): this(new Memory<byte>(data), 0) {}
	/// <summary>
	/// Allocates a fresh zeroed 8-byte buffer, so all four fields start at 0.
	/// </summary>
	public SioMatch(): this(new Memory<byte>(new byte[8]), 0) {}

	/// <summary>
	/// The indent plus the label is padded to 40 columns, and the value is left-aligned in 30. For
	/// example, errorCounter = 10 prints as 10, or as 0x000A in hex mode. Newlines at either end
	/// are trimmed so a caller can nest the output.
	/// </summary>
	public override string PrettyPrint(int indent = 0, bool hex = false)
	{
		var ind = new string(' ', indent);
		var sb = new StringBuilder();

		var hexStr = hex ? $"0x{errorMaskOut:X4}" : errorMaskOut.ToString();
		sb.AppendFormat((ind+"errorMaskOut:").PadRight(40) + "{0,-30} # u16\n", hexStr );

		hexStr = hex ? $"0x{errorMaskInp:X4}" : errorMaskInp.ToString();
		sb.AppendFormat((ind+"errorMaskInp:").PadRight(40) + "{0,-30} # u16\n", hexStr );

		hexStr = hex ? $"0x{errorCounter:X4}" : errorCounter.ToString();
		sb.AppendFormat((ind+"errorCounter:").PadRight(40) + "{0,-30} # u16\n", hexStr );

		hexStr = hex ? $"0x{errorIdx:X4}" : errorIdx.ToString();
		sb.AppendFormat((ind+"errorIdx:").PadRight(40) + "{0,-30} # u16\n", hexStr );

		return sb.ToString().Trim('\n');
	}
}

// ========================================================================
// CPU2 版本
// ========================================================================

public class SioMatchCpu2 : StructWrapper
{
	/// <summary>
	/// Same 64-bit layout of four u16 fields as SioMatch, at the same offsets.
	/// </summary>
	public const int SizeBits = 64;
	public const int SizeBytes = SizeBits / 8;

	protected override int SizeBytesLocal => 8;

	public ushort errorMaskOut { get => Underlying.Get<ushort>(BytePtr); set => Underlying.Set<ushort>(BytePtr, value); }
	public ushort errorMaskInp { get => Underlying.Get<ushort>(BytePtr+2); set => Underlying.Set<ushort>(BytePtr+2, value); }
	public ushort errorCounter { get => Underlying.Get<ushort>(BytePtr+4); set => Underlying.Set<ushort>(BytePtr+4, value); }
	public ushort errorIdx { get => Underlying.Get<ushort>(BytePtr+6); set => Underlying.Set<ushort>(BytePtr+6, value); }

	public SioMatchCpu2(Memory<byte> underlying, int bitIdx):
		base(underlying, bitIdx)
	{}
	public SioMatchCpu2(byte[] data): this(new Memory<byte>(data), 0) {}
	public SioMatchCpu2(): this(new Memory<byte>(new byte[8]), 0) {}

	/// <summary>
	/// Produces output identical to SioMatch.PrettyPrint for the same bytes.
	/// </summary>
	public override string PrettyPrint(int indent = 0, bool hex = false)
	{
		var ind = new string(' ', indent);
		var sb = new StringBuilder();

		var hexStr = hex ? $"0x{errorMaskOut:X4}" : errorMaskOut.ToString();
		sb.AppendFormat((ind+"errorMaskOut:").PadRight(40) + "{0,-30} # u16\n", hexStr );

		hexStr = hex ? $"0x{errorMaskInp:X4}" : errorMaskInp.ToString();
		sb.AppendFormat((ind+"errorMaskInp:").PadRight(40) + "{0,-30} # u16\n", hexStr );

		hexStr = hex ? $"0x{errorCounter:X4}" : errorCounter.ToString();
		sb.AppendFormat((ind+"errorCounter:").PadRight(40) + "{0,-30} # u16\n", hexStr );

		hexStr = hex ? $"0x{errorIdx:X4}" : errorIdx.ToString();
		sb.AppendFormat((ind+"errorIdx:").PadRight(40) + "{0,-30} # u16\n", hexStr );

		return sb.ToString().Trim('\n');
	}
}
}
