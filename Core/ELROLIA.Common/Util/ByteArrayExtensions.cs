using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Util;

/// <summary>
/// The byte helpers the ELROLIA code uses beyond those of Util.ByteArrayExtensions (Get/Set,
/// Hexlify, GetUIntXX), which it calls directly.
/// </summary>
public static class ByteArrayExtensions
{
    /// <summary>
    /// Hex of at most maxBytes bytes, with "..." and the total length appended when cut, for logs.
    /// </summary>
    public static string HexlifyTruncate(this ReadOnlySpan<byte> span, int maxBytes)
    {
        return span.Length <= maxBytes ? span.Hexlify() : $"{span[..maxBytes].Hexlify()}... ({span.Length} bytes)";
    }
}
