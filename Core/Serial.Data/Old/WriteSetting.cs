/*
 * Holds one pending settings change as block name, member name, optional index and the value kept
 * as text. Parse builds it from text such as "Main.speed[2] = 0x1F", giving block Main, member
 * speed, index 2 and value "0x1F". ToString writes it back in the same "block.member[index]=value"
 * form. WriteSettingConverter uses the pair for YAML.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Text.RegularExpressions;
using NullGuard;

namespace Serial.Data.Old
{
    public class WriteSetting
    {
        /// <summary>
        /// With IgnorePatternWhitespace, spaces and # comments in the pattern are ignored, so
        /// literal spaces are allowed only around '='. The value may carry a leading minus and be
        /// decimal digits, 0x hex or 0b binary with underscores. It is kept as a string, not
        /// converted. The pattern is anchored at both ends, so trailing text makes the match fail.
        /// </summary>
        private static readonly Regex Regex = new Regex(@"
                                                    ^(?<blockName> [a-zA-Z_][a-zA-Z_0-9]*)  # match block name
                                                    [.]                                     # match dot
                                                    (?<memberName> [a-zA-Z_][a-zA-Z_0-9]*)  # match member
                                                    (\[(?<index> \d+)\])?                   # match 0-1 indexer [x]
                                                    \s*[=]\s*                               # match equals
                                                    (?<value>
                                                    \-? 
                                                    (\d+                                 # either regular value
                                                    |0x[\da-fA-F]+                         # or hex
                                                    |0b[01_]+)                             # or bin
                                                    )
                                                    $
                                                    ", RegexOptions.IgnorePatternWhitespace);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string _blockName;
        /// <see cref="BlockName"/>
        /// <value>The backing value of the <see cref="BlockName"/> property.</value>
        public string BlockName => _blockName ?? throw new InvalidOperationException();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string _memberName;
        /// <see cref="MemberName"/>
        /// <value>The backing value of the <see cref="MemberName"/> property.</value>
        public string MemberName => _memberName ?? throw new InvalidOperationException();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string _newValue;
        /// <see cref="NewValue"/>
        /// <value>The backing value of the <see cref="NewValue"/> property.</value>
        public string NewValue => _newValue ?? throw new InvalidOperationException();
        /// <summary>
        /// Tells WriteTo and ToString whether Index was given. The four-argument constructor sets
        /// it true, and the three-argument one sets it false.
        /// </summary>
        public bool Indexed { get; }
        public int Index { get; }

        public WriteSetting(string blockName, string memberName, int index, string newValue)
        {
            _blockName = blockName;
            _memberName = memberName;
            _newValue = newValue;
            Index = index;
            Indexed =  true;
        }

        public WriteSetting(string blockName, string memberName, string newValue)
        {
            _blockName = blockName;
            _memberName = memberName;
            _newValue = newValue;
            Index = 0;
            Indexed = false;
        }

        /// <summary>
        /// Trims surrounding whitespace before matching. It always calls the four-argument
        /// constructor, so a parsed setting is Indexed even without brackets: it gets Index 0, and
        /// ToString renders "[0]".
        /// </summary>
        public static WriteSetting Parse(string setting)
        {
            setting = setting.Trim();
            var match = Regex.Match(setting);
            if (!match.Success)
            {
                throw new ArgumentException($"Setting '{setting}' did not match regex. Is the string correctly formatted?");
            }

            var groups = match.Groups;
            var blockName = groups["blockName"].Value;
            var memberName = groups["memberName"].Value;
            // The index digits are parsed with the invariant culture. A digit run too large for
            // int makes int.Parse throw OverflowException.
            var index = groups["index"].Success ? int.Parse( groups["index"].Value, CultureInfo.InvariantCulture) : 0;
            var valueString = groups["value"].Value;
            return new WriteSetting(blockName, memberName, index, valueString);
        }

        public override string ToString()
        {
            return $"{BlockName}.{MemberName}{(Indexed ? $"[{Index}]" : "")}={NewValue}";
        }
    }
}
