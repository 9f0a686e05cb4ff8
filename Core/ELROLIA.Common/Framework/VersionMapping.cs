/*
 * Parses a YAML table of version ranges and answers whether two semantic versions are compatible.
 * LoadFromYaml reads only the entry under the keys "SRC200-001" and then "SC001-001". It turns
 * each pair into a range for the first version and a list of ranges for the second. AreCompatible
 * then scans those pairs in file order.
 */
using ELROLIA.Common.Util;
using ELROLIA.Common.Serialization;
using SemanticVersion = Util.SemanticVersion;

namespace ELROLIA.Common.Framework;

public class VersionMapping
{
    public List<(SemverRange Version, List<SemverRange> CompatibleRanges)> VersionRanges { get; } =
        new List<(SemverRange Version, List<SemverRange> CompatibleRanges)>();

    public static VersionMapping LoadFromYaml(string yaml)
    {
        var versionMappingFile = new VersionMapping();
        var data = YamlHelpers.Deserializer.Deserialize<Dictionary<string, Dictionary<string, List<List<List<object>>>>>>(yaml);
        // A missing key throws KeyNotFoundException instead of yielding an empty mapping.
        var mapping = data["SRC200-001"]["SC001-001"];

        foreach (var pair in mapping)
        {
            var semverRange = new SemverRange(pair[0]);
            List<SemverRange> compatibleRanges = pair[1].Select(r => new SemverRange((List<object>)r)).ToList();
            versionMappingFile.VersionRanges.Add((semverRange, compatibleRanges));
        }

        return versionMappingFile;
    }

    public bool AreCompatible(SemanticVersion v1, SemanticVersion v2)
    {
        // The check is not symmetric: v1 is matched against each entry's own range, and v2 against
        // that entry's compatible list. The first match returns true, and an empty table gives
        // false.
        foreach (var range in VersionRanges)
        {
            if (!range.Version.VersionIsInside(v1))
                continue;


            foreach (var compatibleRange in range.CompatibleRanges)
            {
                if (compatibleRange.VersionIsInside(v2))
                    return true;
            }
        }

        return false;
    }

    public class SemverRange
    {
        public SemanticVersion RangeStart { get; }
        public SemanticVersion RangeEnd { get; }

        /// <summary>
        /// Each range has the form [startParts, endParts, tag], with the numbers written as
        /// strings. For example, [["1","2","0","7"], ["1","2","0","12"], "drop"] gives the tags
        /// "drop007" and "drop012".
        /// </summary>
        public SemverRange(List<object> range)
        {
            if (range.Count != 3)
                throw new FormatException($"Range requires 3 elements but got {range.Count}");

            List<int> start = ((List<object>)range[0]).Cast<string>().Select(int.Parse).ToList();
            List<int> end = ((List<object>)range[1]).Cast<string>().Select(int.Parse).ToList();

            string startTag = (string)range[2];
            string endTag = startTag;
            // "rc" appends the fourth part unpadded, and "drop" pads it to three digits. Any other
            // tag is used unchanged at both ends, and any fourth part is ignored. With "rc" or
            // "drop", fewer than four parts throws ArgumentOutOfRangeException.
            switch (startTag)
            {
                case "rc":
                    startTag += $"{start[3]}";
                    endTag += $"{end[3]}";
                    break;
                case "drop":
                    startTag += $"{start[3]:d3}";
                    endTag += $"{end[3]:d3}";
                    break;
            }

            RangeStart = new SemanticVersion(start[0], start[1], start[2], startTag, "");
            RangeEnd = new SemanticVersion(end[0], end[1], end[2], endTag, "");
        }

        public bool VersionIsInside(SemanticVersion version)
        {
            // Both ends of the range are inclusive.
            return version.CompareTo(RangeStart) >= 0 && version.CompareTo(RangeEnd) <= 0;
        }
    }
}
