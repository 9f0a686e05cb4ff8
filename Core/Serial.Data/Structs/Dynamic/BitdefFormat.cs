/*
 * Shows an integer as the names of its set bits, looked up in a bit definition, followed by its
 * binary digits padded to the width of the data type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Protos.Dsg;

namespace Serial.Data.Structs.Dynamic;

public class BitdefFormat {
	private readonly BitDef _def;

	/// <summary>
	/// Sets the padding width of the binary text; any data type other than these six integer types
	/// throws.
	/// </summary>
	private int BitsLen => _def.DataTyp switch {
		DataType.U8 => 8,
		DataType.I8 => 8,
		DataType.U16 => 16,
		DataType.I16 => 16,
		DataType.U32 => 32,
		DataType.I32 => 32,
		_ => throw new ArgumentOutOfRangeException()
	};
	public string Name => _def.Name ?? throw new InvalidOperationException();

	public BitdefFormat(BitDef def) {
		_def = def ?? throw new ArgumentNullException(nameof(def));
	}

	public string FormatValue(long value) {
		// With U8 and value 5 this gives "00000101". The loop finds bits 0 and 2, so the result is
		// the names of those two bits followed by " (0b00000101)". A value of zero or less sets no
		// names.
		var str = Convert.ToString(value, 2).PadLeft(BitsLen, '0');
		var list = new List<string>();

		var bitIdx = 0;
		while (value > 0) {
			if ((value & 0b1) > 0) {
				// A set bit with no matching item is shown as "?".
				var member = _def.Items.FirstOrDefault(e => e.BitIdx == bitIdx)?.Name ?? "?";
				list.Add(member);
			}

			value >>= 1;
			bitIdx++;
		}

		return string.Join(", ", list) + " (0b" + str + ")";
	}
}
