/*
 * Holds a two-part software ID written as two three-digit groups joined by a hyphen, parsing that
 * text and printing it back zero-padded.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace Util.Versioning
{
    public readonly struct JTSoftwareId
    {
        /// <summary>
        /// Exactly three digits per group, anchored at both ends, so "12-345" or "012-3456" fail.
        /// </summary>
        static readonly Regex SwidRegex = new(@"^(?<swid1>\d{3})-(?<swid2>\d{3})$");

        public ushort Major { get; }
        public ushort Minor { get; }

        public bool IsZero => Major == 0 && Minor == 0;

        public JTSoftwareId(ushort major, ushort minor)
        {
            Major = major;
            Minor = minor;
        }

        public JTSoftwareId(string softwareID)
        {
            if (softwareID is null) throw new ArgumentNullException(nameof(softwareID));
            var match = SwidRegex.Match(softwareID);
            if (!match.Success) throw new ArgumentException("'" + softwareID + "' is not a valid software ID.");
            // "012-345" gives Major 12 and Minor 345, and ToString restores "012-345".
            Major = ushort.Parse(match.Groups["swid1"].Value);
            Minor = ushort.Parse(match.Groups["swid2"].Value);
        }

        /// <summary>
        /// D3 pads but does not cap, so parts above 999 from the numeric constructor print more
        /// digits, and that text no longer matches SwidRegex.
        /// </summary>
        public override string ToString() => $"{Major:D3}-{Minor:D3}" ?? throw new InvalidOperationException();

        public override bool Equals(object obj) => obj is JTSoftwareId id && Equals(id);

        public bool Equals(JTSoftwareId other) => Major == other.Major && Minor == other.Minor;

        [DebuggerStepThrough]
        public static bool operator ==(JTSoftwareId left, JTSoftwareId right) => left.Major == right.Major && left.Minor == right.Minor;
        [DebuggerStepThrough]
        public static bool operator !=(JTSoftwareId left, JTSoftwareId right) => left.Major != right.Major || left.Minor != right.Minor;

        public override int GetHashCode() => HashCode.Combine(Major, Minor);
    }
}
