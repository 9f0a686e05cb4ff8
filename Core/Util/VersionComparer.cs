/*
 * Orders semantic versions by major, minor and patch, then by the pre-release text through
 * CompareComponent, and treats two versions as equal exactly when that order gives zero.
 */
using System;
using System.Collections.Generic;

namespace Util;
public sealed class VersionComparer : IEqualityComparer<SemanticVersion>, IComparer<SemanticVersion>
{
    public int Compare(SemanticVersion? left, SemanticVersion? right)
    {
        // A null version sorts before any non-null one, and two nulls compare equal.
        if (left is null) return right is null ? 0 : -1;
        if (right is null) return 1;
        int r = CompareToBoxed(left.Major, right.Major);
        if (r != 0) return r;
        r = CompareToBoxed(left.Minor, right.Minor);
        if (r != 0) return r;
        r = CompareToBoxed(left.Patch, right.Patch);
        if (r != 0) return r;
        return SemanticVersionStringExtensions.CompareComponent(left.Prerelease, right.Prerelease);
    }

    public bool Equals(SemanticVersion? left, SemanticVersion? right)
    {
        return Compare(left, right) == 0;
    }

    public int GetHashCode(SemanticVersion? obj)
    {
        if (obj is null)
            throw new ArgumentNullException(nameof(obj), "[NullGuard] obj is null.");
        return obj.GetHashCode();
    }

    /// <summary>
    /// A missing number sorts before any present one: null against 0 gives -1, and two nulls give
    /// 0.
    /// </summary>
    static private int CompareToBoxed(int? left, int? right)
    {
        if (!left.HasValue)
            return !right.HasValue ? 0 : -1;
        return !right.HasValue ? 1 : left.Value.CompareTo(right.Value);
    }
}
