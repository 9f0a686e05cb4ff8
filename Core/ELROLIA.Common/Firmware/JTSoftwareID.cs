using System;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace ELROLIA.Common.Firmware;

/// <summary>
///     The SRC string format is "SRCXXX-YYYv{MAJOR}pre{PRE}", for example "SRC001-900v36pre5".
///     This is called the firmwareString, where "001-900" is the "firmware software ID" and
///     "v36pre5" is the "firmware version".
/// </summary>
public readonly struct JTSoftwareID
{
    /// <summary>
    /// Exactly three digits per part, so parsed values range from 0 to 999 even though the fields
    /// accept up to 65535.
    /// </summary>
    static readonly Regex SoftwareIDRegex = new(@"^(?<swid1>\d{3})-(?<swid2>\d{3})$");

    /// <summary>
    ///     The first three-digit portion of a software ID string.
    /// </summary>
    public ushort Major { get; }

    /// <summary>
    ///     The second three-digit portion of a software ID string.
    /// </summary>
    public ushort Minor { get; }

    /// <summary>
    /// Zero marks an unset ID; JTSoftwareVersion.IsValid treats it as invalid.
    /// </summary>
    public bool IsZero => Major == 0 && Minor == 0;

    public JTSoftwareID(int major, int minor)
    {
        // The int overload checks range because the ushort casts below would otherwise wrap
        // silently, e.g. 65536 would become 0.
        if (major is < 0 or > 65535) throw new ArgumentOutOfRangeException(nameof(major));
        if (minor is < 0 or > 65535) throw new ArgumentOutOfRangeException(nameof(minor));

        Major = (ushort)major;
        Minor = (ushort)minor;
    }

    public JTSoftwareID(ushort major, ushort minor)
    {
        Major = major;
        Minor = minor;
    }

    /// <summary>
    ///     <param name="softwareID">A string in the form "XXX-YYY".</param>
    /// </summary>
    public JTSoftwareID(string softwareID)
    {
        var m = SoftwareIDRegex.Match(softwareID);
        if (!m.Success)
            throw new ArgumentException($"'{softwareID}' is not a valid software ID.");
        Major = ushort.Parse(m.Groups["swid1"].Value);
        Minor = ushort.Parse(m.Groups["swid2"].Value);
    }

    /// <summary>
    ///     Returns a string "XXX-YYY".
    /// </summary>
    public override string ToString()
    {
        // Padded to three digits so "001-900" round-trips; values above 999 print wider and will
        // not parse back.
        return $"{Major:D3}-{Minor:D3}";
    }

    #region equality members

    public override bool Equals(object? obj)
    {
        return obj is JTSoftwareID other && Equals(other);
    }

    public bool Equals(JTSoftwareID other)
    {
        return Major == other.Major && Minor == other.Minor;
    }

    [DebuggerStepThrough]
    public static bool operator ==(JTSoftwareID left, JTSoftwareID right)
    {
        return left.Major == right.Major && left.Minor == right.Minor;
    }

    [DebuggerStepThrough]
    public static bool operator !=(JTSoftwareID left, JTSoftwareID right)
    {
        return left.Major != right.Major || left.Minor != right.Minor;
    }

    public override int GetHashCode()
    {
        return HashCode.Combine(Major, Minor);
    }

    #endregion
}
