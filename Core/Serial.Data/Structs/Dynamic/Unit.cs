/*
 * Constructing a Unit only checks that the format is not null.
 */
using System;
using Protos.Dsg;

namespace Serial.Data.Structs.Dynamic;

public class Unit {
	public Unit(string format, double scale) {
		if (format is null) {
			throw new ArgumentNullException(nameof(format));
		}

	}
}
