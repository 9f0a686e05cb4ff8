/*
 * A 31-byte view with a one-byte UI_MENU at byte 0, 22 LED_STATE entries from byte 1, and 8 raw
 * row bytes at bytes 23–30. Both arrays are ArrayWrappers over the same buffer, built once in the
 * constructor. PrettyPrint prints the menu and then each array as a nested block.
 */
#nullable enable

using ELROLIA.Common.Dsg;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System;
using System.Text;

namespace ELROLIA.Common.Dsg.Generated._main
{
public class UIDisplay : StructWrapper
{
	public const int SizeBits = 248;
	/// <summary>
	/// Written as the literal 31 rather than SizeBits / 8. Both give 31, so a size change has to
	/// update both.
	/// </summary>
	public const int SizeBytes = 31;

	protected override int SizeBytesLocal => SizeBytes;

	public UI_MENU selected_menu { get => (UI_MENU)Underlying.Get<byte>(BytePtr); set => Underlying.Set<byte>(BytePtr, (byte)value); }
	public ArrayWrapper<LED_STATE> leds { get; }
	/// <summary>
	/// LED 행 데이터 원본 (각 행 1바이트씩)
	/// </summary>
	public ArrayWrapper<byte> ledRowRawData { get; }

	public UIDisplay(Memory<byte> underlying, int bitIdx):
		base(underlying, bitIdx)
	{ 
		// The leds array starts at bit 8, which is byte 1. ledRowRawData begins at bit 184 = 8 +
		// 22 × 8, so the 22 LED entries take one byte each.
		leds = new ArrayWrapper<LED_STATE>(8 + bitIdx, underlying, [22]);
		ledRowRawData = new ArrayWrapper<byte>(184 + bitIdx, underlying, [8]);
	}
	public UIDisplay(byte[] data): this(new Memory<byte>(data), 0) {}
	public UIDisplay(): this(new Memory<byte>(new byte[31]), 0) {}

	public override string PrettyPrint(int indent = 0, bool hex = false)
	{
		var ind = new string(' ', indent);
		var sb = new StringBuilder();

		// Hex mode casts the enum to byte, e.g. value 2 prints 0x02.
		var hexStr = hex ? $"0x{(byte)selected_menu:X2}" : selected_menu.ToString();
		sb.AppendFormat((ind+"selected_menu:").PadRight(40) + "{0,-30} # u8\n", hexStr );

		sb.AppendLine($"{ind}leds: # LED_STATE");
		sb.AppendLine($"{leds.PrettyPrint(indent + 2, hex)}");

		sb.AppendLine($"{ind}ledRowRawData: # byte");
		sb.AppendLine($"{ledRowRawData.PrettyPrint(indent + 2, hex)}");

		return sb.ToString().Trim('\n');
	}
}
}
