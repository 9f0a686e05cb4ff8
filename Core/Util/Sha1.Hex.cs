namespace Util;

public partial class Sha1
{
    /// <summary>
    /// Parses the 40 hex digits of a SHA-1, in either case.
    /// </summary>
    /// <exception cref="FormatException">The text is no hex.</exception>
    /// <exception cref="ArgumentException">The text is not 20 bytes long.</exception>
    public Sha1(string sha1String) : this(StringConversions.HexToBin(sha1String)) { }
}

public partial class ShortSha1
{
    /// <summary>
    /// Parses the 8 hex digits of a short SHA-1, in either case.
    /// </summary>
    /// <exception cref="FormatException">The text is no hex.</exception>
    /// <exception cref="ArgumentException">The text is not 4 bytes long.</exception>
    public ShortSha1(string sha1String) : this(StringConversions.HexToBin(sha1String)) { }
}
