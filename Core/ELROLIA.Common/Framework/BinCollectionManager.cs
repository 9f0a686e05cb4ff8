/*
 * Finds .bincoll archives in fixed and user-added folders, keeps the ones with identity 1.1 in an
 * in-memory cache, and answers lookups against it. Most lookups call Load first, so archives
 * placed in a search folder after construction are picked up on the next query. Load skips paths
 * it has already cached and nothing removes entries, so the cache only grows. Lookups match by
 * semantic version, git hash, file name, DSG hash, or the firmware hashes two CPUs report.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.Logging;
using ELROLIA.Common.Firmware;
using ELROLIA.Common.IO;
using ELROLIA.Common.Protos.PgDsg;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Framework;

public class BinCollectionManager : IBinCollectionManager
{
    private readonly ILogger<BinCollectionManager> _logger;
    private readonly List<BinCollection> _cache = [];
    private readonly List<string> _userAddedSearchDirectories = [];

    public BinCollectionManager(ILogger<BinCollectionManager> logger)
    {
        _logger = logger;
        Load();
    }

    /// <summary>
    /// Returns a snapshot sorted oldest first; it does not call Load, so it holds only what earlier
    /// calls loaded.
    /// </summary>
    public IEnumerable<BinCollection> BinCollections => _cache.OrderBy(bc => bc.DateCreatedUTC).ToList();

    /// <summary>
    /// Gets all the folders that should be searched for anything.
    /// </summary>
    public IEnumerable<string> SearchDirectories
    {
        get
        {
            // Order is the imported folder, the bincoll folder, the working directory as an
            // absolute path, then user-added folders in the order added; duplicates are kept.
            List<string> dirs = [DefaultPaths.ImportedBinCollectionsFolder, DefaultPaths.BinCollectionsFolder, Path.GetFullPath(".")];
            dirs.AddRange(_userAddedSearchDirectories);
            return [.. dirs];
        }
    }

    public void AddSearchDirectory(string directory)
    {
        // Stored as an absolute path so a later change of working directory does not change which
        // folder is searched.
        directory = Path.GetFullPath(directory);
        if (!Directory.Exists(directory))
        {
            throw new ArgumentException($"Directory {directory} does not exist");
        }
        _userAddedSearchDirectories.Add(directory);
    }

    private IEnumerable<string> FindBinCollectionsOnFileSystem()
    {
        // Only top-level files are scanned, and the extension check is case-sensitive.
        return SearchDirectories.Where(Directory.Exists)
            .SelectMany(Directory.GetFiles)
            .Where(f => f.EndsWith(".bincoll"));
    }


    public BinCollection? GetBinCollection(string versionOrGitHashOrFileName)
    {
        var name = versionOrGitHashOrFileName;
        Load();
        _logger.LogDebug("Trying to find bincoll {name}", name);

        // To be as close to release as much as possible, try to find a release version first.
        var releaseMatch = _cache.FirstOrDefault(bc => bc.SemanticVersion?.ToString() == name);
        if (releaseMatch != null)
        {
            _logger.LogDebug("Found bincoll {name} by semantic version.", releaseMatch.FileName);
            return releaseMatch;
        }

        var gitHashMatches = _cache.Where(bc => bc.GitHash == name).ToList();
        var releaseGitHashMatch = gitHashMatches.FirstOrDefault(b => b.SemanticVersion != null);
        if (releaseGitHashMatch != null) return releaseGitHashMatch;
        var anyGitHashMatch = gitHashMatches.FirstOrDefault();
        if (anyGitHashMatch != null) return anyGitHashMatch;

        var fileNameMatch = _cache.FirstOrDefault(bc => bc.FileNameWithoutExtension == name || bc.FileName == name);
        if (fileNameMatch != null)
        {
            _logger.LogDebug("Found bincoll {name} by file name.", fileNameMatch.FileName);
            return fileNameMatch;
        }

        _logger.LogInformation("No bincoll found for hash/version/filename: {name}.", name);
        return null;
    }

    public DsgOutput? GetDsgDefinition(string dsgHash)
    {
        Load();
        // Cached bincolls are tried first by comparing the hex form of their DSG hash without
        // regard to case; the folders are scanned only on a miss.
        var bincoll = _cache.FirstOrDefault(binCollection => binCollection.DsgProto.Hash.Hexlify().Equals(dsgHash, StringComparison.CurrentCultureIgnoreCase));
        if (bincoll != null) return bincoll.DsgProto;
        
        List<string> folders = [DefaultPaths.DefinitionsFolder];
        folders.AddRange(SearchDirectories);
        // Any file whose full path contains the hash as a substring counts, and the first in
        // folder order is parsed as a DsgOutput.
        var foundPb = folders.Where(Directory.Exists)
            .SelectMany(Directory.GetFiles)
            .FirstOrDefault(f => f.Contains(dsgHash));
        if (foundPb == null) throw new FileNotFoundException("Dsg definition " + dsgHash + " not found.");
        return DsgOutput.Parser.ParseFrom(File.ReadAllBytes(foundPb));
    }

    public DsgOutput? TryGetDsgDefinition(string dsgHash)
    {
        try
        {
            // Only a missing definition becomes null; parse errors still propagate.
            return GetDsgDefinition(dsgHash);
        }
        catch (FileNotFoundException)
        {
            return null;
        }
    }


    public bool Exists(string? versionOrGitHash)
    {
        if (versionOrGitHash == null) return false;
        Load();
        return _cache.Any(bc => bc.GitHash == versionOrGitHash || bc.SemanticVersion?.ToString() == versionOrGitHash);
    }

    public bool TryGetBincollFromFirmwareHashes(BootyInfo? cpu1, BootyInfo? cpu2, [NotNullWhen(true)] out BinCollection? bc)
    {
        bc = null;
        if (cpu1 == null || cpu2 == null) return false;
        Load();

        // Newest first, so when several bincolls carry the same hashes the most recently created
        // one wins. A bincoll matches only if both bootloader hashes and both main firmware hashes
        // equal what each CPU reported.
        foreach (var binColl in _cache.OrderByDescending(b => b.DateCreatedUTC))
        {
            var fw1 = binColl.GetFirmware(cpu1.SoftwareID);
            var fw2 = binColl.GetFirmware(cpu2.SoftwareID);
            var matchesCpu1 = fw1.BootloaderPart.DataHash == cpu1.BootloaderHash && fw2.BootloaderPart.DataHash == cpu2.BootloaderHash;
            if (!matchesCpu1) continue;
            var matchesCpu2 = fw1.MainFirmwarePart.DataHash == cpu1.FirmwareHash && fw2.MainFirmwarePart.DataHash == cpu2.FirmwareHash;
            if (!matchesCpu2) continue;
            bc = binColl;
            return true;
        }
        bc = null;
        return false;
    }

    public BinCollection? GetLatest()
    {
        Load();
        // Latest means the greatest DateCreatedUTC; null when nothing is cached.
        return _cache.OrderBy(bc => bc.DateCreatedUTC).LastOrDefault();
    }

    public void Load()
    {
        foreach (var bincollPath in FindBinCollectionsOnFileSystem())
        {
            if (_cache.Any(bc => bc.FilePath == bincollPath)) continue;

            try
            {
                var bc = BinCollection.LoadFromZip(bincollPath);
                var (major, minor) = bc.Identity;
                // Only identity 1.1 is accepted. Other identities never enter the cache, so they
                // are reopened and warned about again on each Load.
                if (major != 1 || minor != 1)
                {
                    _logger.LogWarning("Found unsupported bincoll {identity} at {path}.",
                        $"{major:d3}-{minor:d3}", bincollPath);
                    continue;
                }

                _cache.Add(bc);
            }
            catch (FormatException e)
            {
                // Parse failures are logged per file, so one bad archive does not stop the others
                // from loading; other exception types leave Load.
                _logger.LogError("Failed to parse bincoll at {file}: {message}", bincollPath, e.Message);
            }
            catch (InvalidDataException e)
            {
                _logger.LogError("Failed to parse bincoll at {file}: {message}", bincollPath, e.Message);
            }
        }

        // Runs for every cached bincoll on each Load, not only for those just added.
        foreach (var bincol in _cache)
        {
            bincol.EnsureCompilerIsExtractedAndSavePath();
            bincol.EnsureDefinitionExtracted();
        }
    }
}
