/*
 * A 24-byte view of six u32 fields at offsets 0, 4, 8, 12, 16 and 20. Each field is read and
 * written in place in the underlying Memory<byte> through the StructWrapper base. PrettyPrint
 * lists all six fields as aligned lines and uses eight zero-padded hex digits per value when hex
 * is set.
 */
#nullable enable

using ELROLIA.Common.Dsg;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System;
using System.Text;

namespace ELROLIA.Common.Dsg.Generated._main
{
public class SmallFlasherArgs1 : StructWrapper
{
	/// <summary>
	/// 192 bits / 8 = 24 bytes, which is six 4-byte fields. SizeBytesLocal reuses this constant.
	/// </summary>
	public const int SizeBits = 192;
	public const int SizeBytes = SizeBits / 8;

	protected override int SizeBytesLocal => SizeBytes;

	/// <summary>
	/// Offsets step by 4 with no padding, so the last field ends exactly at byte 24.
	/// </summary>
	public uint options { get => Underlying.Get<uint>(BytePtr); set => Underlying.Set<uint>(BytePtr, value); }
	public uint dst { get => Underlying.Get<uint>(BytePtr+4); set => Underlying.Set<uint>(BytePtr+4, value); }
	public uint data_size { get => Underlying.Get<uint>(BytePtr+8); set => Underlying.Set<uint>(BytePtr+8, value); }
	public uint erase_size { get => Underlying.Get<uint>(BytePtr+12); set => Underlying.Set<uint>(BytePtr+12, value); }
	public uint crc_data { get => Underlying.Get<uint>(BytePtr+16); set => Underlying.Set<uint>(BytePtr+16, value); }
	public uint crc_header { get => Underlying.Get<uint>(BytePtr+20); set => Underlying.Set<uint>(BytePtr+20, value); }

	public SmallFlasherArgs1(Memory<byte> underlying, int bitIdx):
		base(underlying, bitIdx)
	{}
	public SmallFlasherArgs1(byte[] data): this(new Memory<byte>(data), 0) {}
	/// <summary>
	/// Zeroed 24-byte buffer, so every field starts at 0.
	/// </summary>
	public SmallFlasherArgs1(): this(new Memory<byte>(new byte[24]), 0) {}

	public override string PrettyPrint(int indent = 0, bool hex = false)
	{
		var ind = new string(' ', indent);
		var sb = new StringBuilder();

		// X8 pads to eight digits, e.g. 4096 prints 0x00001000.
		var hexStr = hex ? $"0x{options:X8}" : options.ToString();
		sb.AppendFormat((ind+"options:").PadRight(40) + "{0,-30} # u32\n", hexStr );

		hexStr = hex ? $"0x{dst:X8}" : dst.ToString();
		sb.AppendFormat((ind+"dst:").PadRight(40) + "{0,-30} # u32\n", hexStr );

		hexStr = hex ? $"0x{data_size:X8}" : data_size.ToString();
		sb.AppendFormat((ind+"data_size:").PadRight(40) + "{0,-30} # u32\n", hexStr );

		hexStr = hex ? $"0x{erase_size:X8}" : erase_size.ToString();
		sb.AppendFormat((ind+"erase_size:").PadRight(40) + "{0,-30} # u32\n", hexStr );

		hexStr = hex ? $"0x{crc_data:X8}" : crc_data.ToString();
		sb.AppendFormat((ind+"crc_data:").PadRight(40) + "{0,-30} # u32\n", hexStr );

		hexStr = hex ? $"0x{crc_header:X8}" : crc_header.ToString();
		sb.AppendFormat((ind+"crc_header:").PadRight(40) + "{0,-30} # u32\n", hexStr );

		return sb.ToString().Trim('\n');
	}
}
}
