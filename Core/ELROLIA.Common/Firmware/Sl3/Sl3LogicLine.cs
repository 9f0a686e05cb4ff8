/*
 * Parses one logic line of the form 'name = Func(key=value, ...) | attr=value, ...' into the
 * assigned variable name, the function name, an ordered list of inputs and a dictionary of
 * optional attributes.
 */
using System.Text.RegularExpressions;

namespace ELROLIA.Common.Firmware.Sl3
{
    public partial class Sl3LogicLine
    {
        private static readonly Regex Regex = MyRegex();

        public string VarName { get; }

        public string FuncName { get; }

        public List<(string, string)> Inputs { get; } = new();

        public Dictionary<string, string> Attributes { get; } = new();

        /// <summary>
        /// Example: 'a.b = AND(in=x, in=y) | t=5' gives VarName 'a.b', FuncName 'AND', inputs (in,
        /// x) and (in, y), and attribute t = 5. Every input piece must contain '=', or parts[1]
        /// throws IndexOutOfRangeException. A repeated attribute key throws from Dictionary.Add.
        /// </summary>
        public Sl3LogicLine(string line)
        {
            line = line.Trim();
            var match = Regex.Match(line);
            if (!match.Success)
            {
                throw new ArgumentException("Bad format.");
            }

            this.VarName = match.Groups[1].Value;
            this.FuncName = match.Groups[2].Value;
            var inputs = match.Groups[3].Value;
            foreach (var input in inputs.Split(','))
            {
                var parts = input.Split('=');
                this.Inputs.Add((parts[0].Trim(), parts[1].Trim()));
            }

            var attributesRaw = match.Groups[4].Value.Trim().Split(',');
            // Without the '|' part the group is empty and splitting yields one blank entry, which
            // this check skips.
            if (attributesRaw.Length != 0 && !string.IsNullOrWhiteSpace(attributesRaw[0]))
            {
                foreach (var attribute in attributesRaw)
                {
                    var parts = attribute.Split('=');
                    this.Attributes.Add(parts[0].Trim(), parts[1].Trim());
                }
            }
        }

        /// <summary>
        /// Returns every value for the name in its original order, since input names may repeat; an
        /// unknown name throws.
        /// </summary>
        public string[] GetInputs(string inputName)
        {
            if (this.Inputs.Any(i => i.Item1 == inputName))
            {
                return this.Inputs.Where(i => i.Item1 == inputName).Select(i => i.Item2).ToArray();
            }

            throw new ArgumentException("Invalid input name: " + inputName);
        }

        [GeneratedRegex(@"^(\w+(?:\.\w+)*)\s*=\s*(\w+)\s*\(\s*([^)]*)\s*\)\s*(?:\|\s*(.+))?$")]
        private static partial Regex MyRegex();
    }
}
