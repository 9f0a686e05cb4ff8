using System;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace ELROLIA.Common.Firmware;

/// <summary>
///     Represents a software version. The format of the string is described in
///     this file. Examples are "v13", "v03pre4", "v55pretest".
/// </summary>
public readonly struct JTVersion : IComparable<JTVersion>, IEquatable<JTVersion>
{
    public static readonly JTVersion Zero = new(0, 0);
    /// <summary>
    /// Only the end is anchored, so leading text such as "SRC001-900" is tolerated and the full
    /// input is kept as the display string.
    /// </summary>
    static readonly Regex Regex = new(@"v(?<major>\d{2,3})(pre(?<preValue>.*))?$");
    readonly int _majorVersion;
    readonly int _preVersion;
    readonly string _preValueString;
    readonly string? _toString;

    /// <summary>
    ///     Returns the JT major version, normally just called "MajorVersion".
    /// </summary>
    public int MajorVersion => _majorVersion;

    /// <summary>
    ///     Returns the pre-release id. This is numeric, but "test" (or "testrelease") releases
    ///     are returned as '255'.
    /// </summary>
    public int PreVersion => _preVersion;

    /// <summary>
    ///     Returns the textual representation of the pre-release designator. Will either be
    ///     the numeric value of <c>PreVersion</c>, null for a normal (numeric) release, or "test".
    /// </summary>
    public string? PreValueString => _preValueString;

    public bool IsTestRelease => PreVersion == 255;

    public bool IsPreRelease => PreVersion != 0;

    public bool IsMajorRelease => PreVersion == 0;

    public JTVersion(string versionString)
    {
        // Placeholder for the throwing path; overwritten once the match succeeds.
        _toString = "v00pre0";
        var m = Regex.Match(versionString);
        if (!m.Success)
            throw new ArgumentException($"The value '{versionString}' was not a valid version string.");
        _toString = versionString;
        _majorVersion = int.Parse(m.Groups["major"].Value);
        if (m.Groups["preValue"].Success)
        {
            var pStr = m.Groups["preValue"].Value;
            _preValueString = pStr;
            // Numeric suffixes must be 1..255, so "pre0" throws; 255 itself is accepted and then
            // counts as a test release.
            if (int.TryParse(pStr, out var i))
            {
                if (i > 0 && i <= 255)
                    _preVersion = i;
                else
                    throw new ArgumentException("PreVersion must be > 0 and < 255");
            }
            else
            {
                // Any non-numeric suffix, such as "test" or an empty one from "v13pre", maps to
                // 255, while the text is kept so different suffixes stay distinct.
                _preVersion = 255;
            }
        }
        else
        {
            _preVersion = 0;
            _preValueString = null!;
        }
    }

    /// <summary>
    /// Stores only the fields; the display string is rebuilt and may differ from a parsed string,
    /// e.g. (3, 4) prints "v03pre4".
    /// </summary>
    public JTVersion(int majorVersion, int preVersion, string? preString = null)
    {
        _toString = "v00pre0";
        if (majorVersion is < 0 or > 255) throw new ArgumentOutOfRangeException(nameof(majorVersion));
        if (preVersion is < 0 or > 255) throw new ArgumentOutOfRangeException(nameof(preVersion));

        _majorVersion = majorVersion;
        _preVersion = preVersion;

        if (preVersion == 255)
            _toString = $"v{majorVersion:d2}pre{preString}";
        else if (preVersion == 0)
            _toString = $"v{majorVersion:d2}";
        else
            _toString = $"v{majorVersion:d2}pre{preVersion}{preString}";

        // Major releases keep a null suffix; the string constructor does the same, so a built
        // "v13" equals a parsed "v13".
        _preValueString = preString ?? preVersion switch
        {
            255 => "",
            0 => null!,
            _ => preVersion.ToString()
        };
    }

    #region comparison

    [DebuggerStepThrough]
    public bool IsOlderThan(JTVersion other)
    {
        return CompareTo(other) < 0;
    }

    [DebuggerStepThrough]
    public bool IsNewerThan(JTVersion other)
    {
        return CompareTo(other) > 0;
    }

    #endregion

    #region equality members

    [DebuggerStepThrough]
    public override bool Equals(object? obj)
    {
        return obj is JTVersion other && Equals(other);
    }

    [DebuggerStepThrough]
    public bool Equals(JTVersion other)
    {
        return this == other;
    }

    [DebuggerStepThrough]
    public override int GetHashCode()
    {
        // The suffix text is left out of the hash; equal values still hash alike because equality
        // also needs equal major and pre numbers.
        return HashCode.Combine(MajorVersion, PreVersion);
    }

    [DebuggerStepThrough]
    public int CompareTo(JTVersion other)
    {
        // Tuple order: major first, then whether it is a major release, then pre number, then
        // suffix text. A major release (pre 0) thus sorts after its pre-releases, e.g.
        // v13pre1 < v13pretest < v13.
        return (MajorVersion, IsMajorRelease, PreVersion, PreValueString).CompareTo((other.MajorVersion,
            other.IsMajorRelease, other.PreVersion, other.PreValueString));
    }
    #endregion

    [DebuggerStepThrough]
    public override string ToString()
    {
        return _toString ?? "wtf";
    }

    #region operators

    [DebuggerStepThrough]
    public static bool operator ==(JTVersion left, JTVersion right)
    {
        // Equality also compares the suffix text, so "v13pretest" and "v13prefoo" differ though
        // both have pre number 255.
        return left.MajorVersion == right.MajorVersion && left.PreVersion == right.PreVersion &&
               left.PreValueString == right.PreValueString;
    }

    [DebuggerStepThrough]
    public static bool operator !=(JTVersion left, JTVersion right)
    {
        return left.MajorVersion != right.MajorVersion || left.PreVersion != right.PreVersion ||
               left.PreValueString != right.PreValueString;
    }

    [DebuggerStepThrough]
    public static bool operator <(JTVersion left, JTVersion right)
    {
        return left.CompareTo(right) < 0;
    }

    [DebuggerStepThrough]
    public static bool operator <=(JTVersion left, JTVersion right)
    {
        return left.CompareTo(right) <= 0;
    }

    [DebuggerStepThrough]
    public static bool operator >(JTVersion left, JTVersion right)
    {
        return left.CompareTo(right) > 0;
    }

    [DebuggerStepThrough]
    public static bool operator >=(JTVersion left, JTVersion right)
    {
        return left.CompareTo(right) >= 0;
    }

    /// <summary>
    /// Lets string literals stand in for versions; invalid text throws at the conversion.
    /// </summary>
    public static implicit operator JTVersion(string versionString)
    {
        return new JTVersion(versionString);
    }

    #endregion
}
