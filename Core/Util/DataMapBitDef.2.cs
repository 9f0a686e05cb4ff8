/*
 * Maps bit positions to names, so a numeric flags value can be rendered as the names of its set
 * bits.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Util
{
    public class DataMapBitDef
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string _name;
        public string Name => _name ?? throw new InvalidOperationException();

        private readonly Dictionary<int, string> _definitions;

        public DataMapBitDef(string name, Dictionary<int, string> definitions)
        {
            if (name == null) throw new ArgumentNullException(nameof(name));
            if (definitions == null) throw new ArgumentNullException(nameof(definitions));
            _name = name;
            // Copies the caller's dictionary, so later edits to it leave these definitions
            // unchanged.
            _definitions = new Dictionary<int, string>(definitions);
        }

        public string[] GetValues(long valueToRender)
        {
            // Zero yields just "NONE". Otherwise, 5 with keys 0, 1 and 2 gives the names for bits
            // 0 and 2 in key order, and set bits without a name are dropped.
            return valueToRender != 0
                ? (
                    _definitions.OrderBy(x => x.Key).Where(kv => (valueToRender & 1L << kv.Key) != 0).Select(x => x.Value).ToArray()
                ) ?? throw new InvalidOperationException()
                : new[] { "NONE" };
        }
    }
}
