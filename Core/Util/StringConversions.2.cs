using System;
using System.Linq;
using System.Text;

namespace Util;

/// <summary>
/// Static class to provide utilities for various string conversion operations.
/// </summary>
public static class StringConversions
{
    /// <summary>
    /// Converts a string to camel case.
    /// </summary>
    /// <param name="theString"> String to convert. </param>
    /// <returns> The camel case version of theString. </returns>
    public static string ToCamelCase(this string theString)
    {
        ArgumentNullException.ThrowIfNull(theString);

        string pascalCase = ToPascalCase(theString);

        // Empty or all-underscore input leaves pascalCase empty, so Substring throws
        // ArgumentOutOfRangeException.
        return pascalCase.Substring(0, 1).ToLowerInvariant() + pascalCase[1..];
    }

    /// <summary>
    /// Converts a string to pascal case.
    /// </summary>
    /// <param name="theString"> String to convert. </param>
    /// <returns> The pascal case version of theString. </returns>
    public static string ToPascalCase(this string theString)
    {
        ArgumentNullException.ThrowIfNull(theString);

        // Underscores only separate words and are dropped. Only the first character of each piece
        // is raised, so "my_value" gives "MyValue" and "HTTP_code" gives "HTTPCode".
        return theString
            .Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries)
            .Select(s => char.ToUpperInvariant(s[0]) + s.Substring(1, s.Length - 1))
            .Aggregate(string.Empty, (s1, s2) => s1 + s2);
    }

    /// <summary>
    /// Creates a comma separated list of strings.
    /// </summary>
    /// <param name="collection"> Collection of strings.</param>
    /// <returns>A comma separated list of strings.</returns>
    public static string CommaSeparated(this System.Collections.Generic.IEnumerable<string> collection)
    {
        ArgumentNullException.ThrowIfNull(collection);
        // String.Join writes null elements as empty strings.
        return string.Join(", ", collection);
    }

    public static string SplitWords(this string text, bool preserveAcronyms = true)
    {
        ArgumentNullException.ThrowIfNull(text);

        return AddSpacesToSentence(text, preserveAcronyms)!;
    }

    /// <summary>
    /// Empty or whitespace-only text throws ArgumentNullException, not ArgumentException.
    /// </summary>
    public static string AddSpacesToSentence(string text, bool preserveAcronyms = true)
    {
        if (string.IsNullOrWhiteSpace(text))
        {
            throw new ArgumentNullException(nameof(text));
        }

        StringBuilder builder = new StringBuilder(text.Length * 2);
        // The first character is copied as is, so the result never starts with an added space.
        builder.Append(text[0]);

        for (int i = 1; i < text.Length; i++)
        {
            if (char.IsUpper(text[i]))
            {
                char prev = text[i - 1];
                // The space stands in past the end. It is not lower case, so a final capital
                // splits only on its predecessor.
                char next = ' ';
                if ((i + 1) < text.Length)
                {
                    next = text[i + 1];
                }

                // When we hit an upper case letter we want to add a space chunk
                // If the current character is preceded by a lowercase letter
                // OR if we don't preserve acronyms and the current character is preceded by an uppercase letter
                // OR if the current character is followed by a lowercase letter
                if (char.IsLower(prev) || (!preserveAcronyms && char.IsUpper(prev)) || char.IsLower(next))
                {
                    // With preserveAcronyms, "XMLParser" becomes "XML Parser" because 'P' is
                    // followed by 'a'. Without it, the result is "X M L Parser".
                    builder.Append(' ');
                }
            }

            builder.Append(text[i]);
        }

        return builder.ToString();
    }

    /// <summary>
    /// Converts a hex string, with or without spaces, to a byte array.
    /// </summary>
    /// <param name="hexString"> Hex string.</param>
    /// <returns> Byte array.</returns>
    public static byte[] BytesFromString(string hexString)
    {
        ArgumentNullException.ThrowIfNull(hexString);
        return FastHexConversions.FromHexString(hexString)!;
    }

    /// <summary>
    /// Converts a hex string, with or without spaces, to a byte array.
    /// </summary>
    /// <param name="hexString"> Hex string.</param>
    /// <returns> Byte array.</returns>
    public static byte[] HexToBin(this string hexString)
    {
        ArgumentNullException.ThrowIfNull(hexString);
        return BytesFromString(hexString)!;
    }
}
