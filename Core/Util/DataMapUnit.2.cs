/*
 * Describes a unit by name, scale factor and suffix, and formats raw integer values as scaled
 * readings with that suffix.
 */
using System;
using System.Diagnostics;

namespace Util
{
    public class DataMapUnit
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string _name;
        public string Name => _name ?? throw new InvalidOperationException();

        public double Scalar { get; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string _unit;
        public string Unit => _unit ?? throw new InvalidOperationException();

        public DataMapUnit(string name, double scalar, string unit)
        {
            if (name == null) throw new ArgumentNullException(nameof(name));
            if (unit == null) throw new ArgumentNullException(nameof(unit));
            _name = name;
            Scalar = scalar;
            _unit = unit;
        }

        public string Template(long value)
        {
            // Scales the value, then keeps up to three decimals and drops trailing zeros, using
            // the current culture: 1500 with scalar 0.001 and unit "V" gives "1.5 V".
            var unitStr = (value * Scalar).ToString("0.###") + " " + Unit;
            return unitStr ?? throw new InvalidOperationException();
        }
    }
}
