using System;
using System.Collections.Generic;

namespace Util;

public sealed class VersionComparer : IEqualityComparer<SemanticVersion>, IComparer<SemanticVersion>
{
    /// <summary>
    /// A null version sorts first. Then Major, Minor and Patch are compared, where a missing part
    /// ranks below any number. Prerelease comes last, so 1.0.0-rc sorts before 1.0.0.
    /// </summary>
    public int Compare(SemanticVersion? left, SemanticVersion? right)
    {
        if (left == null)
        {
            if (right != null)
            {
                return -1;
            }

            return 0;
        }

        if (right == null)
        {
            return 1;
        }

        // Compare Major, Minor, Patch
        int result = CompareToBoxed(left.Major, right.Major);
        if (result != 0)
        {
            return result;
        }

        result = CompareToBoxed(left.Minor, right.Minor);
        if (result != 0)
        {
            return result;
        }

        result = CompareToBoxed(left.Patch, right.Patch);
        if (result != 0)
        {
            return result;
        }

        result = left.Prerelease.CompareComponent(right.Prerelease);
        return result;
    }

    public bool Equals(SemanticVersion? left, SemanticVersion? right)
    {
        return Compare(left, right!) == 0;
    }

    public int GetHashCode(SemanticVersion? obj)
    {
        // Null throws here even though Equals accepts null on either side.
        ArgumentNullException.ThrowIfNull(obj);

        return obj.GetHashCode();
    }

    /// <summary>
    /// Null sorts as less than any actual value.
    /// </summary>
    /// <param name="left"> Left side. </param>
    /// <param name="right"> Right side. </param>
    /// <returns> Comparison result. </returns>
    private static int CompareToBoxed(int? left, int? right)
    {
        // Null sorts as less than any actual value.
        if (!left.HasValue)
        {
            if (right.HasValue)
            {
                return -1;
            }

            return 0;
        }

        if (right.HasValue)
        {
            return left.Value.CompareTo(right.Value);
        }

        return 1;
    }
}
