using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;

namespace Util;

/// <summary>
/// Represents a SHA-1 hash.
/// </summary>
/// <seealso cref="IEquatable{Sha1}" />
public partial class Sha1 : IEquatable<Sha1>
{
    /// <summary>
    /// This single instance is shared. GetBytes returns a copy, so callers cannot alter its
    /// contents.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    static private readonly Sha1 _empty = new Sha1( new byte[ 20 ] );

    static public Sha1 Empty => _empty ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.Sha1 Util.Sha1::Empty()' is null.");
    private readonly byte[] _bytes;

    /// <summary>
    /// Gets the short SHA-1.
    /// </summary>
    /// <value>
    /// The short SHA-1.
    /// </value>
    public ShortSha1 ShortSha1
        => new ShortSha1(_bytes[..4]) ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ShortSha1 Util.Sha1::ShortSha1()' is null.");

    /// <summary>
    /// Initializes a new instance of the <see cref="Sha1"/> class.
    /// </summary>
    /// <param name="bytes">The bytes to wrap.</param>
    /// <exception cref="ArgumentNullException"><tt>bytes</tt> is <c>null</c>.</exception>
    /// <exception cref="ArgumentException">The number of in <paramref>bytes</paramref> in <paramref name="bytes"/> is not 20.</exception>
    public Sha1(IEnumerable<byte> bytes)
    {
        if (bytes == null) throw new System.ArgumentNullException("bytes", "[NullGuard] bytes is null.");
        // The input is copied, so later changes to the caller's sequence don't affect this hash.
        // The length check runs on the copy, so a lazy sequence is enumerated only once.
        _bytes = bytes.ToArray();
        // Twenty bytes is the SHA-1 digest size.
        if (!(_bytes.Length == 20)) throw new ArgumentException("Byte array must be exactly 20 bytes long");
    }

    /// <summary>
    /// Returns if this <see cref="Sha1"/> instance is equal to another <see cref="Sha1"/> instance.
    /// </summary>
    /// <param name="other">The other <see cref="Sha1"/> instance.</param>
    /// <returns><c>True</c> if they are equals, otherwise <c>False</c>.</returns>
    public bool Equals(Sha1? other) => Sha1.Equals(this, other);

    /// <summary>
    /// Parses a hex encoded SHA-1.
    /// </summary>
    /// <param name="sha1String">The SHA-1 string to be parsed.</param>
    /// <param name="sha1">The parsed SHA-1.</param>
    /// <returns><c>True</c> if successfull, <c>False</c> otherwise.</returns>
    static public bool TryParse(string? sha1String, [NotNullWhen(true)] out Sha1? sha1)
    {
        // Null or empty input throws instead of returning false. Only the other failures below
        // return false.
        if (string.IsNullOrEmpty(sha1String)) throw new ArgumentNullException(nameof(sha1String));
        // Forty hex characters encode the 20 digest bytes.
        if (sha1String.Length != 40)
        {
            sha1 = null;
            return false;
        }

        // FormatException and ArgumentOutOfRangeException from the string constructor become a
        // false result. Any other exception propagates.
        try
        {
            sha1 = new Sha1( sha1String );
            return true;
        }
        catch (FormatException) { }
        catch (ArgumentOutOfRangeException) { }

        sha1 = null;
        return false;
    }

    /// <summary>
    /// Calculates the SHA-1 hash from bytes.
    /// </summary>
    /// <param name="bytes">The bytes to calculate the SHA-1 hash from.</param>
    /// <returns>The SHA-1 hash.</returns>
    static public Sha1 CalculateSha1( byte[] bytes )
    {
        if( bytes == null ) throw new ArgumentNullException( nameof( bytes ) );

        // The algorithm instance is disposed after each call, so nothing is shared between calls.
        using var sha1 = SHA1.Create();
        var hash = sha1.ComputeHash( bytes );
        var sha1Hash = new Sha1( hash );

        return sha1Hash ?? throw new InvalidOperationException( "[NullGuard] Return value of method 'Util.Sha1 Util.Sha1::CalculateSha1(System.Byte[])' is null.");
    }

    /// <summary>
    /// Calculates the SHA-1 hash from a stream.
    /// </summary>
    /// <param name="dataStream">The stream to calculate the SHA-1 hash from.</param>
    /// <returns>The SHA-1 hash.</returns>
    static public Sha1 CalculateSha1(Stream dataStream)
    {
        if( dataStream == null ) throw new ArgumentNullException( nameof( dataStream ) );

        using (var sha1 = SHA1.Create())
        {
            // Hashes from the stream's current position to its end. The stream is left at its end
            // and is not disposed, so the caller keeps ownership.
            var hash = sha1.ComputeHash(dataStream);
            var sha1Hash = new Sha1(hash);

            return sha1Hash ?? throw new InvalidOperationException( "[NullGuard] Return value of method 'Util.Sha1 Util.Sha1::CalculateSha1(System.IO.Stream)' is null.");
        }
    }

    /// <summary>
    /// Calculates the SHA-1 hash from a string.
    /// </summary>
    /// <param name="stringToCalculateFrom">The string to calculate the SHA-1 hash from.</param>
    /// <returns>The SHA-1 hash.</returns>
    static public Sha1 CalculateSha1(string stringToCalculateFrom) =>
        CalculateSha1(
            Encoding.UTF8.GetBytes(
                stringToCalculateFrom ?? throw new System.ArgumentNullException("stringToCalculateFrom", "[NullGuard] stringToCalculateFrom is null.")
            )
        ) ?? throw new System.InvalidOperationException("[NullGuard] Return value of method 'Util.Sha1 Util.Sha1::CalculateSha1(System.String)' is null.");

    /// <summary>
    /// Check if two instances of the <see cref="Sha1"/> class equals.
    /// </summary>
    /// <param name="s1">The first instance of a <see cref="Sha1"/> to compare with.</param>
    /// <param name="s2">The second instance of a <see cref="Sha1"/> to compare with.</param>
    /// <returns><c>True</c> if they are equal. Otherwise <c>False</c>.</returns>
    static public bool Equals(Sha1? s1, Sha1? s2)
        => s1 == null && s2 == null ||
            s1 != null && s2 != null &&
            s1._bytes.SequenceEqual(s2._bytes);

    /// <summary>
    /// Returns a <see cref="string" /> that represents the value of the instance.
    /// </summary>
    /// <returns>A <see cref="string" /> that represents the value of the instance.</returns>
    public override string ToString() => _bytes.Hexlify() ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.String Util.Sha1::ToString()' is null.");

    /// <summary>
    /// Returns a hash code for this instance.
    /// </summary>
    /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.</returns>
    /// <seealso cref="M:System.Object.GetHashCode" />
    public override int GetHashCode() => ToString().GetHashCode(StringComparison.InvariantCulture);

    /// <summary>
    /// Determines whether the specified <see cref="object" />, is equal to this instance.
    /// </summary>
    /// <param name="obj">The <see cref="object" /> to compare with this instance.</param>
    /// <returns>
    ///   <c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.
    /// </returns>
    public override bool Equals(object? obj) =>
            obj is Sha1 sha1 && this.Equals(sha1);

    /// <summary>
    /// Gets a copy of the bytes.
    /// </summary>
    public byte[] GetBytes() => _bytes.ToArray() ?? throw new System.InvalidOperationException("[NullGuard] Return value of method 'System.Byte[] Util.Sha1::GetBytes()' is null.");

}

/// <summary>
/// These extension methods let callers write bytes.CalculateSha1() and bytes.CalculateShortSha1().
/// </summary>
static public class Sha1Extensions
{

    /// <summary>
    /// Calculates the SHA-1
    /// </summary>
    /// <param name="bytes">The bytes to calculate the SHA-1 hash from.</param>
    /// <returns>The SHA-1 hash.</returns>
    static public Sha1 CalculateSha1(this byte[] bytes)
    {
        if( bytes == null ) throw new ArgumentNullException( nameof( bytes ), "[NullGuard] bytes is null." );
        Sha1 result = Sha1.CalculateSha1(bytes);
        return result ?? throw new System.InvalidOperationException("[NullGuard] Return value of method 'Util.Sha1 Util.Sha1Extensions::CalculateSha1(System.Byte[])' is null.");
    }

    /// <summary>
    /// Calculates the short SHA-1
    /// </summary>
    /// <param name="bytes">The bytes to calculate the SHA-1 hash from.</param>
    /// <returns>The short SHA-1 hash.</returns>
    static public ShortSha1 CalculateShortSha1(this byte[] bytes)
    {
        if( bytes == null ) throw new ArgumentNullException( nameof( bytes ), "[NullGuard] bytes is null." );
        // The short form is the first 4 bytes of the full digest.
        var result = CalculateSha1(bytes).ShortSha1;
        return result ?? throw new System.InvalidOperationException("[NullGuard] Return value of method 'Util.ShortSha1 Util.Sha1Extensions::CalculateShortSha1(System.Byte[])' is null.");
    }
}

/// <summary>
/// Represents the first 32 bit of a SHA-1 hash.
/// </summary>
public partial class ShortSha1
{
    /// <summary>
    /// This array always holds exactly 4 bytes and is never handed out directly.
    /// </summary>
    private readonly byte[] _bytes;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    static private readonly ShortSha1 _empty = new(new byte[ 4 ]);
    
    static public ShortSha1 Empty => _empty ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ShortSha1 Util.ShortSha1::Empty()' is null.");
    
    public uint Uint32 => _bytes.GetUInt32(0);

    /// <summary>
    /// "X8" gives eight uppercase hex digits with leading zeros, e.g. 0xAB becomes "000000AB". The
    /// string constructor then parses that text.
    /// </summary>
    public ShortSha1(uint u32) : this(u32.ToString("X8")) { }

    /// <exception cref="ArgumentNullException"></exception>
    /// <exception cref="ArgumentException"></exception>
    public ShortSha1(byte[] bytes)
    {
        if (bytes is null) throw new ArgumentNullException(nameof(bytes));
        // Four bytes is the 32-bit prefix of a SHA-1 digest.
        if (bytes.Length != 4) throw new ArgumentException("Byte array must be exactly 4 bytes long");

        // Copy the bytes to make sure that the instance is immutable
        _bytes = bytes.ToArray();
    }

    /// <summary>
    /// Parses a hex encoded short SHA-1.
    /// </summary>
    /// <param name="sha1String">The SHA-1 string to be parsed.</param>
    /// <param name="sha1">The parsed short SHA-1.</param>
    /// <returns><c>True</c> if successfull, <c>False</c> otherwise.</returns>
    static public bool TryParse(string? sha1String, [NotNullWhen(true)] out ShortSha1? sha1)
    {
        // Null or empty input throws. A wrong length or a bad format returns false.
        if (string.IsNullOrEmpty(sha1String)) throw new ArgumentNullException(nameof(sha1String));
        // Eight hex characters encode the 4 prefix bytes.
        if (sha1String.Length != 8)
        {
            sha1 = null;
            return false;
        }

        try
        {
            sha1 = new ShortSha1(sha1String);
            return true;
        }
        catch (FormatException)
        { }
        catch (ArgumentNullException) { }
        catch (ArgumentOutOfRangeException) { }

        sha1 = null;
        return false;
    }

    /// <summary>
    /// Determines whether the specified <see cref="object" />, is equal to this instance.
    /// </summary>
    /// <param name="obj">The <see cref="object" /> to compare with this instance.</param>
    /// <returns>
    ///   <c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.
    /// </returns>
    public override bool Equals(object? obj) =>
            obj is ShortSha1 sha1 ? ShortSha1.Equals(this, sha1) : false;

    /// <summary>
    /// Returns a hash code for this instance.
    /// </summary>
    /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.</returns>
    /// <seealso cref="M:System.Object.GetHashCode" />
    public override int GetHashCode() => ToString().GetHashCode();

    /// <summary>
    /// Returns if this <see cref="ShortSha1"/> instance is equal to another <see cref="ShortSha1"/> instance.
    /// </summary>
    /// <param name="other">The other <see cref="ShortSha1"/> instance.</param>
    /// <returns><c>True</c> if they are equals, otherwise <c>False</c>.</returns>
    public bool Equals(ShortSha1? other) => ShortSha1.Equals(this, other);

    /// <summary>
    /// Two nulls compare unequal here, unlike Sha1.Equals, where two nulls are equal.
    /// </summary>
    static public bool Equals(ShortSha1? s1, ShortSha1? s2) =>
            s1 != null && s2 != null && s1._bytes.SequenceEqual(s2._bytes);

    /// <summary>
    /// Returns a <see cref="string" /> that represents the value of the instance.
    /// </summary>
    /// <returns>A <see cref="string" /> that represents the value of the instance.</returns>
    public override string ToString() => _bytes.Hexlify() ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.String Util.ShortSha1::ToString()' is null.");

    /// <summary>
    /// Returns a copy, so callers cannot change this instance.
    /// </summary>
    public byte[] GetBytes() => _bytes.ToArray() ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.Byte[] Util.ShortSha1::GetBytes()' is null.");
}
