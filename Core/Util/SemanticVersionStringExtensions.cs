using System;

namespace Util;

internal static class SemanticVersionStringExtensions
{
    /// <summary>
    /// An empty, whitespace or "*" tag ranks above any real tag, so "1.0.0" sorts after
    /// "1.0.0-beta". Real tags are compared one dot-separated identifier at a time.
    /// </summary>
    internal static int CompareComponent(this string? component, string? other)
    {
        var lIsEmpty = string.IsNullOrWhiteSpace(component);
        var rIsEmpty = string.IsNullOrWhiteSpace(other);

        // Handle cases where both are empty or both are wildcards.
        if ((lIsEmpty && rIsEmpty) || (component == "*" && other == "*"))
            return 0;

        // Handle a case where only one is empty
        //  - Empty pre-release version has precedence over pre-release versions.
        if (lIsEmpty || component == "*")
            return 1;
        if (rIsEmpty || other == "*")
            return -1;

        // Both pre-releases contain something. So we need to parse and compare them.

        var identifiers1 = component!.Split(separator, StringSplitOptions.RemoveEmptyEntries);
        // RemoveEmptyEntries makes "a..b" compare the same as "a.b".
        var identifiers2 = other!.Split(separator, StringSplitOptions.RemoveEmptyEntries);

        // If all shared identifiers match, the tag with more identifiers ranks higher, e.g.
        // "alpha" < "alpha.1".
        for (int i = 0; i < Math.Min(identifiers1.Length, identifiers2.Length); i++)
        {
            var identifier1 = identifiers1[i];
            var identifier2 = identifiers2[i];

            // Numeric identifiers compare by value, so "2" < "10". A numeric identifier always
            // ranks below a non-numeric one.
            var id1IsNumeric = int.TryParse(identifier1, out var num1);
            var id2IsNumeric = int.TryParse(identifier2, out var num2);

            // Numeric should be less than non numeric
            if (id1IsNumeric && id2IsNumeric)
            {
                if (num1.CompareTo(num2) != 0)
                    return num1.CompareTo(num2);
            }
            else
            {
                if (id1IsNumeric)
                    return -1;
                if (id2IsNumeric)
                    return 1;

                // Non-numeric identifiers compare ordinally and ignore case, so "Beta" equals
                // "beta".
                var comparison = string.Compare(identifier1, identifier2, StringComparison.OrdinalIgnoreCase);
                if (comparison != 0)
                    return comparison;
            }
        }

        // Length affects precedence
        return identifiers1.Length.CompareTo(identifiers2.Length);
    }

    static private readonly char[] separator = new[] { '.' };

}
