/*
 * Decides which bin collections the app lists and downloads, based on the app's own version and
 * release channel. ShouldShow and ShouldDownload both run IsCompatible and then gate RC and drop
 * builds by channel, while sharp releases pass once they are compatible. IsCompatible reads the
 * VersionMapping property, which LoadVersionMapping fills from the YAML file at
 * DefaultPaths.VersionMappingsPath. Until a load succeeds the mapping is null and every version
 * counts as compatible, so LoadVersionMapping has to run before filtering for the version check to
 * take effect.
 */
using Microsoft.Extensions.Logging;
using GarviZa.Data;
using ELROLIA.Common.Firmware;
using ELROLIA.Common.Framework;
using ELROLIA.Common.Util;
using System;
using SemanticVersion = Util.SemanticVersion;
using System.IO;

namespace GarviZa;

public class GarviZaBinCollectionFilter : IBinCollectionFilter
{
    private readonly ILogger<GarviZaBinCollectionFilter> _logger;
    private readonly IAppInfo _appInfo;

    /// <summary>
    /// Stays null until LoadVersionMapping finds and parses the file; while it is null,
    /// IsCompatible accepts every version.
    /// </summary>
    public VersionMapping VersionMapping { get; set; }

    public GarviZaBinCollectionFilter(IAppInfo appInfo)
    {
        ArgumentNullException.ThrowIfNull(appInfo);

        _logger = Logging.GetLogger<GarviZaBinCollectionFilter>();
        _appInfo = appInfo;
    }

    public bool IsCompatible(SemanticVersion binCollectionVersion)
    {
        ArgumentNullException.ThrowIfNull(binCollectionVersion);

        _logger.LogDebug("Checking compatibility for {bc}", binCollectionVersion);

        if (VersionMapping == null)
        {
            _logger.LogWarning("VersionMapping is not set, assume compatible with all versions.");
            return true;
        }

        // A major version of 0 is treated as a debug build and skips the mapping check, so an app
        // at 0.5.1 accepts any collection.
        if (_appInfo.Version.Major == 0)
        {
            _logger.LogDebug("App is debug, assume compatible with all versions.");
            return true;
        }

        var isCompatible = VersionMapping.AreCompatible(_appInfo.Version, binCollectionVersion);
        _logger.LogDebug("{AppVersion} - {bc}: {compatible}", _appInfo.Version, binCollectionVersion, isCompatible);

        return isCompatible;
    }

    public bool ShouldShow(BinCollection bc)
    {
        ArgumentNullException.ThrowIfNull(bc);

        // A collection without a version never reaches IsCompatible, so the version mapping plays
        // no part in whether it is shown.
        if (bc.SemanticVersion == null)
        {
            // Unversioned collections appear only outside the Live and PreRelease channels.
            return _appInfo.ReleaseChannel is not (ReleaseChannel.Live or ReleaseChannel.PreRelease);
        }

        if (!IsCompatible(bc.SemanticVersion))
        {
            return false;
        }

        if (bc.IsManuallyImported)
        {
            bool isNotDevBuild = _appInfo.ReleaseChannel is ReleaseChannel.Live or ReleaseChannel.PreRelease;
            return !isNotDevBuild || bc.SemanticVersion != null;
        }

        if (bc.SemanticVersion.IsSharpRelease)
        {
            return true;
        }

        // RC builds are hidden only on the Live channel; drop builds are hidden on both Live and
        // PreRelease.
        if (bc.SemanticVersion.IsRcRelease)
        {
            return _appInfo.ReleaseChannel != ReleaseChannel.Live;
        }

        if (bc.SemanticVersion.IsDropRelease)
        {
            return _appInfo.ReleaseChannel is not (ReleaseChannel.Live or ReleaseChannel.PreRelease);
        }

        return true;
    }

    /// <summary>
    /// Applies the same channel gates as ShouldShow, but it takes only a version, so it has no
    /// branch for unversioned or manually imported collections.
    /// </summary>
    public bool ShouldDownload(SemanticVersion binCollectionVersion)
    {
        ArgumentNullException.ThrowIfNull(binCollectionVersion);

        bool isCompatible = IsCompatible(binCollectionVersion) || _appInfo.Version?.Major == 0;

        if (binCollectionVersion.IsSharpRelease)
        {
            return isCompatible;
        }

        if (binCollectionVersion.IsRcRelease)
        {
            return isCompatible && _appInfo.ReleaseChannel != ReleaseChannel.Live;
        }

        if (binCollectionVersion.IsDropRelease)
        {
            return isCompatible && _appInfo.ReleaseChannel is not (ReleaseChannel.Live or ReleaseChannel.PreRelease);
        }

        return isCompatible;
    }

    public VersionMapping LoadVersionMapping()
    {
        // The result is stored in VersionMapping as well as returned, so a missing or unparsable
        // file resets the property to null.
        return VersionMapping = ReadVersionMappingFromDisk();
    }

    private VersionMapping? ReadVersionMappingFromDisk()
    {
        string file = DefaultPaths.VersionMappingsPath;

        if (!File.Exists(file))
        {
            return null;
        }

        try
        {
            // Only a FormatException from parsing is caught and logged; any other exception, such
            // as an I/O failure while reading, reaches the caller.
            var m = VersionMapping.LoadFromYaml(File.ReadAllText(file));
            _logger.LogInformation("Loaded version mapping {file}.", file);
            return m;
        }
        catch (FormatException ex)
        {
            _logger.LogError(ex, "Failed to load version mapping {file}.", file);
        }

        return null;
    }
}
