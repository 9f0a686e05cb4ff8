/*
 * Decides which bin collections are shown and downloaded and can supply a version mapping. The
 * default filter accepts everything and has no mapping.
 */
using ELROLIA.Common.Framework;
using ELROLIA.Common.Util;
using SemanticVersion = Util.SemanticVersion;

namespace ELROLIA.Common.Firmware;

/// <summary>
///     Provides a filtering/loading mechanism for raw and release-supported bin collections.
/// </summary>
public interface IBinCollectionFilter
{
    bool ShouldShow(BinCollection bc);

    bool ShouldDownload(SemanticVersion binCollectionVersion);

    VersionMapping? VersionMapping { get; }

    VersionMapping? LoadVersionMapping();
}

public class DefaultBinCollectionFilter : IBinCollectionFilter
{
    public bool ShouldShow(BinCollection bc)
    {
        return true;
    }

    public bool ShouldDownload(SemanticVersion binCollectionVersion)
    {
        return true;
    }

    /// <summary>
    /// This class never sets this property and LoadVersionMapping returns null, so it stays null.
    /// </summary>
    public VersionMapping? VersionMapping { get; private set; }

    public VersionMapping? LoadVersionMapping()
    {
        return null;
    }
}
