using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace ELROLIA.Common.Firmware;

/// <summary>
///     The SRC string format is "SRCXXX-YYYv{MAJOR}pre{PRE}", for example "SRC001-900v36pre5".
///     This is called the firmwareString, where "001-900" is the "firmware software ID" and
///     "v36pre5" is the "firmware version".
/// </summary>
public readonly struct JTSoftwareVersion
{
    /// <summary>
    /// Anchored at both ends, while the version part allows any text after "pre"; JTVersion then
    /// decides whether that text is numeric or a test marker.
    /// </summary>
    static readonly Regex MyRegex = new(
        @"^SRC(?<swid>(?<swid1>\d{3})-(?<swid2>\d{3}))(?<version>v(?<major>\d{2,3})(pre(?<preValue>.*))?)$"
    );

    public JTSoftwareID ID { get; }
    public JTVersion Version { get; }

    /// <summary>
    ///     True if the ID is non-zero and the major version is greater than zero.
    /// </summary>
    public bool IsValid => !ID.IsZero && Version.MajorVersion > 0;

    public int MajorVersion => Version.MajorVersion;

    public int PreVersion => Version.PreVersion;

    public JTSoftwareVersion(ushort id1, ushort id2, int majorVersion, int minorVersion)
    {
        ID = new JTSoftwareID(id1, id2);
        Version = new JTVersion(majorVersion, minorVersion);
    }

    public JTSoftwareVersion(JTSoftwareID id, JTVersion version)
    {
        ID = id;
        Version = version;
    }

    public JTSoftwareVersion(string version)
    {
        var m = MyRegex.Match(version);
        if (!m.Success)
            throw new ArgumentException($"'{version}' is not a valid software version.");
        // Each named group matches once, so Single cannot fail after a successful match.
        ID = new JTSoftwareID(m.Groups["swid"].Captures.Single().Value);
        Version = new JTVersion(m.Groups["version"].Captures.Single().Value);
    }

    #region equality members

    public override bool Equals(object? obj)
    {
        return obj is JTSoftwareVersion other && Equals(other);
    }

    public bool Equals(JTSoftwareVersion other)
    {
        return ID == other.ID && Version == other.Version;
    }

    public override int GetHashCode()
    {
        return HashCode.Combine(ID, Version);
    }

    #endregion

    public override string ToString()
    {
        return $"SRC{ID}{Version}";
    }

    public static bool IsValidVersionString(string versionString)
    {
        return MyRegex.IsMatch(versionString);
    }
}
