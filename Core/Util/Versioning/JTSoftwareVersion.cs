/*
 * Pairs a JTSoftwareId with a JTVersion, parses both from one string of the form SRC, then ID,
 * then version, and compares them field by field.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Util.Versioning
{
    public readonly struct JTSoftwareVersion
    {
        /// <summary>
        /// Accepts text such as "SRC012-345v07pre2": the ID part "012-345" goes to JTSoftwareId and
        /// "v07pre2" goes to JTVersion. The major part needs two or three digits, and anything may
        /// follow "pre", even nothing.
        /// </summary>
        static readonly Regex MyRegex = new(@"^SRC(?<swid>(?<swid1>\d{3})-(?<swid2>\d{3}))(?<version>v(?<major>\d{2,3})(pre(?<preValue>.*))?)$");

        public JTSoftwareId ID { get; }
        public JTVersion Version { get; }

        /// <summary>
        /// Valid only with a nonzero ID and a positive major version.
        /// </summary>
        public bool IsValid => !ID.IsZero && Version.MajorVersion > 0;

        public int MajorVersion => Version.MajorVersion;

        public int PreVersion => Version.PreVersion;

        public JTSoftwareVersion(ushort id1, ushort id2, int majorVersion, int minorVersion)
        {
            ID = new JTSoftwareId(id1, id2);
            Version = new JTVersion(majorVersion, minorVersion, default);
        }

        public JTSoftwareVersion(JTSoftwareId id, JTVersion version)
        {
            ID = id;
            Version = version;
        }

        public JTSoftwareVersion(string version)
        {
            if (version is null) throw new ArgumentNullException(nameof(version));
            var match = MyRegex.Match(version);
            if (!match.Success) throw new ArgumentException("'" + version + "' is not a valid software version.");
            // In a successful match each of these named groups is captured exactly once, so Single
            // takes that capture.
            ID = new JTSoftwareId(match.Groups["swid"].Captures.Single().Value);
            Version = new JTVersion(match.Groups["version"].Captures.Single().Value);
        }

        public override bool Equals(object? obj) => obj is JTSoftwareVersion version && Equals(version);

        public bool Equals(JTSoftwareVersion other) => ID == other.ID && Version == other.Version;

        public override int GetHashCode() => HashCode.Combine(ID, Version);
        public override string ToString() => $"SRC{ID}{Version}" ?? throw new InvalidOperationException();

        public static bool IsValidVersionString(string versionString)
        {
            if (versionString is null) throw new ArgumentNullException(nameof(versionString));
            // Checks the pattern only; the version part is not parsed by JTVersion here.
            return MyRegex.IsMatch(versionString);
        }
    }
}
