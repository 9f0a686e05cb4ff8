using System;
using System.Text.RegularExpressions;

namespace Util;

/// <summary>
/// A version "major[.minor[.patch]][-prerelease][+build]". Missing components are null; ordering
/// is that of <see cref="VersionComparer"/>. Release kinds follow the tags that VersionMapping
/// builds: no tag is a sharp release, "rc…" a release candidate and "drop…" a drop.
/// </summary>
public sealed class SemanticVersion : IComparable<SemanticVersion>
{
    private static readonly Regex Pattern = new(
        @"^(?<major>\d+)(\.(?<minor>\d+))?(\.(?<patch>\d+))?(-(?<pre>[0-9A-Za-z.\-]+))?(\+(?<build>[0-9A-Za-z.\-]+))?$");

    private readonly string _build;

    public int? Major { get; }
    public int? Minor { get; }
    public int? Patch { get; }
    public string Prerelease { get; }

    public bool IsSharpRelease => string.IsNullOrEmpty(Prerelease);
    public bool IsRcRelease => Prerelease.StartsWith("rc", StringComparison.OrdinalIgnoreCase);
    public bool IsDropRelease => Prerelease.StartsWith("drop", StringComparison.OrdinalIgnoreCase);

    public SemanticVersion(int major, int minor, int patch, string preTag, string build)
    {
        Major = major;
        Minor = minor;
        Patch = patch;
        Prerelease = preTag ?? "";
        _build = build ?? "";
    }

    /// <exception cref="FormatException">The text is no version.</exception>
    public SemanticVersion(string version)
    {
        ArgumentNullException.ThrowIfNull(version);
        var m = Pattern.Match(version.Trim());
        if (!m.Success) throw new FormatException($"'{version}' is not a semantic version.");
        Major = int.Parse(m.Groups["major"].Value);
        Minor = m.Groups["minor"].Success ? int.Parse(m.Groups["minor"].Value) : null;
        Patch = m.Groups["patch"].Success ? int.Parse(m.Groups["patch"].Value) : null;
        Prerelease = m.Groups["pre"].Value;
        _build = m.Groups["build"].Value;
    }

    public static bool TryParse(string? version, out SemanticVersion? semanticVersion)
    {
        semanticVersion = version != null && Pattern.IsMatch(version.Trim()) ? new SemanticVersion(version) : null;
        return semanticVersion != null;
    }

    public int CompareTo(SemanticVersion? other) => new VersionComparer().Compare(this, other);

    public static bool operator <(SemanticVersion? left, SemanticVersion? right) => new VersionComparer().Compare(left, right) < 0;
    public static bool operator >(SemanticVersion? left, SemanticVersion? right) => new VersionComparer().Compare(left, right) > 0;

    public override string ToString()
    {
        var text = $"{Major}";
        if (Minor != null) text += $".{Minor}";
        if (Patch != null) text += $".{Patch}";
        if (Prerelease != "") text += $"-{Prerelease}";
        if (_build != "") text += $"+{_build}";
        return text;
    }
}
