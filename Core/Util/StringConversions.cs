/*
 * Extension helpers that reshape identifier-style text: underscore names become Pascal or camel
 * case, run-together words get spaces, string lists become a comma list, and hex text becomes
 * bytes. ToCamelCase builds on ToPascalCase, SplitWords on AddSpacesToSentence, and HexToBin on
 * BytesFromString.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Util
{
    public static class StringConversions
    {
        public static string ToCamelCase(this string theString)
        {
            if (theString == null) throw new ArgumentNullException(nameof(theString));
            var pascal = ToPascalCase(theString);
            // Only the first character is lowered: "motor_speed" becomes "MotorSpeed" and then
            // "motorSpeed".
            return pascal.Substring(0, 1).ToLowerInvariant() + pascal[1..];
        }

        public static string ToPascalCase(this string theString)
        {
            if (theString == null) throw new ArgumentNullException(nameof(theString));
            // Empty pieces from repeated or edge underscores are dropped, and only each piece's
            // first letter is raised, so "_MOTOR__speed" gives "MOTORSpeed".
            var ret = theString.Split(new[] {'_'}, StringSplitOptions.RemoveEmptyEntries).Select(s => char.ToUpperInvariant(s[0]) + s[1..]).Aggregate(string.Empty, (s1, s2) => s1 + s2);
            return ret ?? throw new InvalidOperationException();
        }

        public static string CommaSeparated(this IEnumerable<string> collection)
        {
            if (collection == null) throw new ArgumentNullException(nameof(collection));
            return string.Join(", ", collection) ?? throw new InvalidOperationException();
        }

        public static string SplitWords(this string text, bool preserveAcronyms = true)
        {
            if (text == null) throw new ArgumentNullException(nameof(text));
            return AddSpacesToSentence(text, preserveAcronyms) ?? throw new InvalidOperationException();
        }

        public static string AddSpacesToSentence(string text, bool preserveAcronyms = true)
        {
            // Whitespace-only text is rejected with ArgumentNullException, just like null.
            if (string.IsNullOrWhiteSpace(text))
                throw new ArgumentNullException(nameof(text));
            var newText = new StringBuilder(text.Length * 2);
            newText.Append(text[0]);
            for (var i = 1; i < text.Length; i++)
            {
                var c = text[i];
                if (char.IsUpper(c))
                {
                    var previousChar = text[i - 1];
                    var nextChar = ' ';
                    if (i + 1 < text.Length)
                        nextChar = text[i + 1];
                    // A space goes before a capital that follows a lowercase letter or that starts
                    // a new word inside a run of capitals; past the last character the next
                    // character is taken as a space. "ParseXMLFile" yields "Parse XML File", or
                    // "Parse X M L File" when acronyms are not preserved.
                    if (char.IsLower(previousChar) || (!preserveAcronyms && char.IsUpper(previousChar)) || char.IsLower(nextChar))
                        newText.Append(' ');
                }

                newText.Append(text[i]);
            }

            return newText.ToString();
        }

        public static byte[] BytesFromString(string hexString)
        {
            if (hexString == null) throw new ArgumentNullException(nameof(hexString));
            var bytes = FastHexConversions.FromHexString(hexString);
            return bytes ?? throw new InvalidOperationException();
        }

        public static byte[] HexToBin(this string hexString)
        {
            if (hexString == null) throw new ArgumentNullException(nameof(hexString));
            var bytes = BytesFromString(hexString);
            return bytes ?? throw new InvalidOperationException();
        }
    }
}
