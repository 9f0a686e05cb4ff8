using System;

namespace Util;

/// <summary>
/// Hex text of bytes: two lower-case digits per byte, as Hexlify gives; parsing accepts either case.
/// </summary>
public static class FastHexConversions
{
    public static string ToHexString(ReadOnlySpan<byte> bytes) => Convert.ToHexStringLower(bytes);

    public static byte[] FromHexString(string hexString) => Convert.FromHexString(hexString);
}
