/*
 * Parses and orders version labels such as v12, v12pre3 and v12preX. A version is built either
 * from text matched by a regular expression or from major and pre numbers. Both routes fill the
 * same three fields, which drive equality, ordering and hashing, and ToString returns the text
 * kept at construction.
 */
using System;
using System.Text.RegularExpressions;
using System.Diagnostics;

namespace Util.Versioning
{
	/// <summary>
	/// Value type ordered by major version, then whether it is a major release, then pre-release
	/// number, then the raw pre-release text. Major releases (pre 0) sort after all pre-releases of
	/// the same major, test releases (pre 255) included.
	/// </summary>
	public readonly struct JTVersion : IEquatable<JTVersion>, IComparable<JTVersion>
	{
		/// <summary>
		/// Prints v00 and, with pre 0, counts as a major release.
		/// </summary>
		public static readonly JTVersion Zero = new JTVersion(0, 0);

		/// <summary>
		/// Anchored only at the end, so text before the v is ignored; major takes two or three
		/// digits, and everything after pre is captured.
		/// </summary>
		private static readonly Regex Regex = new Regex(@"v(?<major>\d{2,3})(pre(?<preValue>.*))?$");

		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly int majorVersion;
		public int MajorVersion => majorVersion;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly int preVersion;
		public int PreVersion => preVersion;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly string? preValueString;
		public string? PreValueString => preValueString;

		public bool IsTestRelease => PreVersion == 255;

		public bool IsPreRelease => PreVersion != 0;

		public bool IsMajorRelease => PreVersion == 0;

		private readonly string _toString;

		/// <summary>
		/// v12 gives major 12, pre 0 and null pre text; v12pre3 gives pre 3 with text "3"; v12preX
		/// and v12pre give pre 255 with text "X" or empty; v12pre0 and v12pre300 throw.
		/// </summary>
		public JTVersion(string versionString)
		{
			_toString = "v00pre0";
			Match match = Regex.Match(versionString);

			if (!match.Success)
				#region exception

				throw new ArgumentException("The value '" + versionString + "' was not a valid version string.");

			#endregion

			// The whole input, including any text before the v, becomes what ToString returns.
			_toString = versionString;
			majorVersion = Int32.Parse(match.Groups["major"].Value);

			//Check if this is a pre version

			if (match.Groups["preValue"].Success)
			{
				#region Prerelease

				string preValueString = match.Groups["preValue"].Value;
				this.preValueString = preValueString;
				if (Int32.TryParse(preValueString, out int value))
				{
					if (value is > 0 and <= 255)
					{
						preVersion = value;
					}
					else
						throw new ArgumentException("PreVersion must be > 0 and < 255");
				}
				else
				{
					// Test release
					preVersion = 255;
				}

				#endregion
			}
			else
			{
				#region Major release

				preVersion = 0;
				preValueString = null;

				#endregion
			}
		}

		/// <summary>
		/// Both numbers must lie in 0 to 255. (5, 0) prints v05, (5, 3) prints v05pre3 and (5, 255,
		/// "rc") prints v05prerc.
		/// </summary>
		public JTVersion(int majorVersion, int preVersion, string? preString = null)
		{
			_toString = "v00pre0";
			if (majorVersion is < 0 or > 255)
				throw new ArgumentOutOfRangeException(nameof(majorVersion));

			if (preVersion is < 0 or > 255)
				throw new ArgumentOutOfRangeException(nameof(preVersion));

			this.majorVersion = majorVersion;
			this.preVersion = preVersion;

			if (preVersion == 255)
			{
				_toString = $"v{majorVersion:d2}pre{preString}";
			}
			else if (preVersion == 0)
			{
				_toString = $"v{majorVersion:d2}";
			}
			else
			{
				_toString = $"v{majorVersion:d2}pre{preVersion}{preString}";
			}

			// Without preString, the pre text defaults to what parsing the printed string would
			// give, so new JTVersion(5, 3) equals "v05pre3" and new JTVersion(5, 255) equals
			// "v05pre".
			preValueString = preString ?? preVersion switch
			{
				255 => "",
				0 => null,
				_ => preVersion.ToString()
			};
		}

		[DebuggerStepThrough]
		public bool IsOlderThan(JTVersion other) => CompareTo(other) < 0;

		[DebuggerStepThrough]
		public bool IsNewerThan(JTVersion other) => CompareTo(other) > 0;

		[DebuggerStepThrough]
		public override bool Equals(object? obj) => obj is JTVersion jtVersion && Equals(jtVersion);

		[DebuggerStepThrough]
		public bool Equals(JTVersion other) => this == other;

		/// <summary>
		/// Leaves out the pre text, which still agrees with equality because equal versions share
		/// major and pre numbers.
		/// </summary>
		[DebuggerStepThrough]
		public override int GetHashCode() => HashCode.Combine(MajorVersion, PreVersion);

		/// <summary>
		/// Tuple comparison: v12pre3 is (12, false, 3, "3") and v12 is (12, true, 0, null); false
		/// sorts before true, so any pre-release comes first.
		/// </summary>
		[DebuggerStepThrough]
		public int CompareTo(JTVersion other) =>
			(MajorVersion, IsMajorRelease, PreVersion, PreValueString).CompareTo((other.MajorVersion, other.IsMajorRelease, other.PreVersion, other.PreValueString));

		[DebuggerStepThrough]
		public override string ToString() => _toString ?? "wtf";

		[DebuggerStepThrough] public static bool operator ==(JTVersion left, JTVersion right) =>
			left.MajorVersion == right.MajorVersion && left.PreVersion == right.PreVersion && left.PreValueString == right.PreValueString;

		[DebuggerStepThrough] public static bool operator !=(JTVersion left, JTVersion right) =>
			left.MajorVersion != right.MajorVersion || left.PreVersion != right.PreVersion || left.PreValueString != right.PreValueString;

		[DebuggerStepThrough] public static bool operator <(JTVersion left, JTVersion right) => left.CompareTo(right) < 0;
		[DebuggerStepThrough] public static bool operator <=(JTVersion left, JTVersion right) => left.CompareTo(right) <= 0;
		[DebuggerStepThrough] public static bool operator >(JTVersion left, JTVersion right) => left.CompareTo(right) > 0;
		[DebuggerStepThrough] public static bool operator >=(JTVersion left, JTVersion right) => left.CompareTo(right) >= 0;

		/// <summary>
		/// A string that does not match the pattern throws ArgumentException during the conversion.
		/// </summary>
		public static implicit operator JTVersion(string versionString) => new JTVersion(versionString);
	}
}
