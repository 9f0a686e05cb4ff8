/*
 * Orders two prerelease labels of a semantic version, returning a negative, zero or positive
 * value; VersionComparer calls it once major, minor and patch tie. An empty label or "*" ranks
 * above a real label. Real labels are compared identifier by identifier after splitting on dots.
 */
using System;

namespace Util;

internal static class SemanticVersionStringExtensions
{
    internal static int CompareComponent(this string component, string other)
    {
        bool noComponent = string.IsNullOrWhiteSpace(component);
        bool noOtherComponent = string.IsNullOrWhiteSpace(other);
        if ((noComponent && noOtherComponent) || (component == "*" && other == "*"))
        {
            return 0;
        }

        // The release version has a higher precedence
        if (noComponent || component == "*")
        {
            return 1;
        }

        if (noOtherComponent || other == "*")
        {
            return -1;
        }

        // RemoveEmptyEntries drops empty identifiers, so "1..2" compares like "1.2".
        string[] thisComponents = component.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
        string[] otherComponents = other.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);

        // For "alpha.1" against "alpha.beta", "alpha" ties, then numeric "1" meets "beta" and the
        // result is -1. When every shared identifier ties, the label with more identifiers ranks
        // higher, so "alpha" sorts below "alpha.1".
        for (int i = 0; i < Math.Min(thisComponents.Length, otherComponents.Length); i++)
        {
            string thisComponent = thisComponents[i];
            string otherComponent = otherComponents[i];

            bool hasIndex = int.TryParse(thisComponent, out int thisNumeric);
            bool otherHasIndex = int.TryParse(otherComponent, out int otherNumeric);

            // When both are numeric they compare as integers, so "2" sorts before "10" even though
            // ordinal text would put it after.
            if (hasIndex && otherHasIndex)
            {
                if (thisNumeric.CompareTo(otherNumeric) != 0)
                {
                    return thisNumeric.CompareTo(otherNumeric);
                }
            }
            else
            {
                // Numeric values have lower precedence
                if (hasIndex)
                {
                    return -1;
                }

                if (otherHasIndex)
                {
                    return 1;
                }

                // Two non-numeric identifiers compare ordinally ignoring case, so "Beta" equals
                // "beta".
                int compareResult = string.Compare(thisComponent, otherComponent, StringComparison.OrdinalIgnoreCase);
                if (compareResult != 0)
                {
                    return compareResult;
                }
            }
        }

        // If we made it this far, all use this as a tie breaker.
        return thisComponents.Length.CompareTo(otherComponents.Length);
    }
}
