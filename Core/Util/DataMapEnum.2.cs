/*
 * Translates a numeric value into its defined name, falling back to the number's own text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Util
{
    public class DataMapEnum
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string _name;
        public string Name => _name ?? throw new InvalidOperationException();

        private readonly Dictionary<long, string> _definitions;

        public DataMapEnum(string name, Dictionary<long, string> definitions)
        {
            if (name == null) throw new ArgumentNullException(nameof(name));
            if (definitions == null) throw new ArgumentNullException(nameof(definitions));
            _name = name;
            // A private copy, so the caller's dictionary can change without affecting lookups.
            _definitions = new Dictionary<long, string>(definitions);
        }

        public string GetDefinition(long value)
        {
            // Unknown values render as their decimal text; for example, -3 with no entry gives
            // "-3".
            return (_definitions.ContainsKey(value) ? _definitions[value] : value.ToString()) ?? throw new InvalidOperationException();
        }
    }
}
