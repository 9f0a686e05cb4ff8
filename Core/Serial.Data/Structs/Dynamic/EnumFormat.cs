/*
 * Shows an integer as the name of the enum item that has that value, or as the number itself when
 * no item matches, followed by its hex value; for example, 3 with no match gives "3 (0x3)".
 */
using System;
using System.Linq;
using Protos.Dsg;

namespace Serial.Data.Structs.Dynamic;

public class EnumFormat {
	private readonly Protos.Dsg.Enum _e;

	public EnumFormat(Protos.Dsg.Enum e) {
		_e = e ?? throw new ArgumentNullException(nameof(e));
	}

	public string Name => _e.Name ?? throw new InvalidOperationException();

	public string FormatValue(long value) {
		return (_e.Items.FirstOrDefault(i => i.Value == value)?.Name ?? value.ToString())
		       + $" (0x{value:x})";
	}
}
