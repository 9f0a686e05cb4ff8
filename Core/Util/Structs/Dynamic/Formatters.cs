/*
 * Formats raw integer values for display. BitdefFormat lists the name of each set bit plus the
 * binary value padded to its base type's width. EnumFormat gives the matching item name, or the
 * decimal value if none matches, followed by the hex value.
 */
using ELROLIA.Common.Protos.PgDsg;
using Enum = ELROLIA.Common.Protos.PgDsg.Enum;

namespace Util.Structs.Dynamic;

public class BitdefFormat
{
	int BitsLen => _def.DataTyp switch {
		DataType.Uint8 => 8,
		DataType.Sint8 => 8,
		DataType.Uint16 => 16,
		DataType.Sint16 => 16,
		DataType.Uint32 => 32,
		DataType.Sint32 => 32,
		DataType.Ptr => 32,
		DataType.Ref => 32,
		DataType.Uflt => 32,
		DataType.Flt => 32,
		_ => throw new ArgumentOutOfRangeException()
	};

	readonly BitDef _def;

	public string Name => _def.Name!;
	
	public BitdefFormat(BitDef def)
	{
		_def = def;
	}

	public string FormatValue(long value)
	{
		var bits = Convert.ToString(value, 2);
		var paddedBits = bits.PadLeft(BitsLen, '0');

		var bitLabels  = new List<string>();
		int bitIdx = 0;

		// Each set bit adds its item's name, or "?" when no item has that index. For example, 5 on
		// a Uint8 definition yields the names of bits 0 and 2, then "(0b00000101)".
		while (value > 0) {
			if ((value & 1) > 0) {
				var itemAtBit = _def.Items.FirstOrDefault(e => e.BitIdx == bitIdx);
				bitLabels.Add(itemAtBit?.Name ?? "?");
			}

			value >>= 1;
			bitIdx++;
		}

		return string.Join(", ", bitLabels) + " (0b" + paddedBits + ")";
	}
}

public class Unit
{
	public Unit(string format, double scale)
	{
	}
}

public class EnumFormat
{
	readonly Enum _e;
	
	public EnumFormat(Enum e)
	{
		_e = e;
	}

	public string Name => _e.Name!;

	public string FormatValue(long value)
	{
		return (_e.Items.FirstOrDefault(i => i.Value == value)?.Name
			   ?? value.ToString())
			   + $" (0x{value:x})";
	}
}
