using ELROLIA.Common.Protos.PgDsg;
using System.Linq;
using System.Text.RegularExpressions;

namespace ELROLIA.Common.IO.Online;

/// <summary>
/// Caches one memory map per argument compound and one .NET composite format string per log
/// definition, so each log type is only parsed on first use.
/// </summary>
public class QLogCache
{
    private DsgOutput _dsg;
    private readonly Dictionary<Compound, DsgMemoryMap> _cache;
    private readonly Dictionary<QLogMsg, string> _formatStrings;

    public QLogCache(DsgOutput dsg)
    {
        _dsg = dsg;
        _cache = new();
        _formatStrings = new();
    }

    public (DsgMemoryMap memmap, string format) GetFormatForLog(QLogMsg logDef)
    {
        // The format string is built only when the compound is first seen. A second log definition
        // sharing an already cached compound gets no entry, and the lookup below throws
        // KeyNotFoundException.
        if (!_cache.TryGetValue(logDef.Args1, out var memmap))
        {
            memmap = _cache[logDef.Args1] = DsgMemoryMap.Build(_dsg, logDef.Args1);
            // The first two children are skipped and members starting with "__" are hidden, so
            // only these appear in the default "name={index}" list.
            _formatStrings[logDef] = LoadFormatString(logDef.FormatStr, memmap, memmap.Children.Skip(2).Where(c => !c.MemberName.StartsWith("__")));
        }
        return (memmap, _formatStrings[logDef]);
    }

    private string LoadFormatString(string fmt, DsgMemoryMap dsgMemoryMap, IEnumerable<DsgMemoryMap> formatChildren)
    {
        if (string.IsNullOrWhiteSpace(fmt))
        {
            // With no format text, every visible member is listed as "name={index}", where the
            // index is its position among all children, including the skipped ones.
            return string.Join(", ", formatChildren.Select(c => $"{c.MemberName}={{{dsgMemoryMap.Children.IndexOf(c)}}}"));
        }

        string ret = fmt;

        // Matches one brace pair with no nested braces, e.g. "{speed:.06f}", which gives the
        // member name "speed" and the spec ".06f".
        Regex regex = new("{[^{}]*}");

        foreach (Match match in regex.Matches(fmt))
        {
            var v = match.Value; // E.g. {speed:.06f}
            var split = v[1..^1].Split(':');
            if(dsgMemoryMap.Children.SingleOrDefault(c => c.MemberName == split[0]) is { } memberMap)
            {
                if(split.Length != 1)
                {
                    var format = PyToCsFormatSpecifier(split[1]);
                    // The custom format is stored on the shared cached member map, so it applies
                    // to every later log that uses this map.
                    memberMap.Format = "{0:" + format + "}";
                }
                var memberIndex = dsgMemoryMap.Children.IndexOf(memberMap);
                // Every occurrence of the same placeholder text is replaced at once, so repeated
                // matches are harmless.
                ret = ret.Replace(match.Value, $"{{{memberIndex}}}");
            } 
            else
            {
                // Unmatched names are left visible in the output instead of being dropped, so a
                // bad format still renders.
                ret = ret.Replace(match.Value, "(unknown member: " + split[0] + ")");
                continue;
            }
        }

        return ret;
    }

    /// <summary>
    /// Turns a Python-style spec into .NET form by trimming leading '.' and '0' and moving the type
    /// letter first: ".06f" becomes "6f" and then "f6"; a zero precision keeps its 0, so ".0f"
    /// becomes "f0". An input made only of dots and zeros, or an empty one, ends up empty and the
    /// index ^1 throws.
    /// </summary>
    public static string PyToCsFormatSpecifier(string pyFormatSpecifier)
    {
        var trimmed = pyFormatSpecifier.TrimStart('.', '0');   // eg. .06f, s
        pyFormatSpecifier = trimmed.Length > 0 && !char.IsDigit(trimmed[0]) && trimmed.Length < pyFormatSpecifier.TrimStart('.').Length ? "0" + trimmed : trimmed;
        pyFormatSpecifier = pyFormatSpecifier[^1] + pyFormatSpecifier[..^1];  // Swap order
        return pyFormatSpecifier;
    }
}
