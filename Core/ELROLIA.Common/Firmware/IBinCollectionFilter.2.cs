/*
 * Contract that decides whether a bin collection is shown and whether a version is downloaded, and
 * that offers a version mapping to load and read.
 */
using ELROLIA.Common.Framework;
using ELROLIA.Common.Util;

namespace ELROLIA.Common.Firmware;

public interface IBinCollectionFilter
{
    public bool ShouldShow(BinCollection bc);
    public bool ShouldDownload(SemanticVersion binCollectionVersion);
    public VersionMapping LoadVersionMapping();
    public VersionMapping VersionMapping { get; }
}
