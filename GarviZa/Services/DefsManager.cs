/*
 * Finds hardware definitions and per-firmware definition files, keeps local copies under the app
 * data folder, and downloads missing ones from S3. For hardware definitions, OnStartup seeds
 * hwdefs.yaml from an embedded resource. The lookup methods download the file if it is absent and
 * then parse it. ParseHwDefs falls back to FirmwareDataHelper.HardwareDefinitions when the file is
 * absent or cannot be parsed. Settings and memmap lookups go through GetPathToDefinition, which
 * calls EnsureFileExists to find or download a file named by the hash. _hwDefsCache is written
 * only by GetHardwareDefinition.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Gemini;
using Gemini.Modules.MainWindow;
using Protos.GarviZa;
using Serial;
using Serial.Data;
using Serial.Data.Old;
using GarviZa.Modules.Diagnostic;
using GarviZa.Properties;
using Util;
using Util.Logging;
using Util.Serialization.Yaml;

namespace GarviZa.Services;

public class DefsManager : IDefsManager, IStartupTask
{
    private static readonly ILogger Log = Logging.GetLogger(MethodBase.GetCurrentMethod()?.DeclaringType!);
    private readonly IDiagnosticsManager _diagnosticsManager;
    public string DefsFileDir
    {
        get
        {
            return Path.Combine(Paths.AppDataFolder, "defs") ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String GarviZa.Services.DefsManager::DefsFileDir()' is null.");
        }
    }
    public string HwDefsPath
    {
        get
        {
            return Path.Combine(Paths.AppDataFolder, "hwdefs.yaml") ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String GarviZa.Services.DefsManager::HwDefsPath()' is null.");
        }
    }


    public DefsManager(IDiagnosticsManager diagnosticsManager)
    {
        if (diagnosticsManager == null)
        {
            throw new ArgumentNullException(nameof(diagnosticsManager), "[NullGuard] diagnosticsManager is null.");
        }

        _diagnosticsManager = diagnosticsManager;
        // Creates the defs folder up front so that the Directory.GetFiles calls in
        // EnsureFileExists have a folder to list.
        Directory.CreateDirectory(DefsFileDir);
    }

    /// <summary>
    /// Copies the bundled HW definitions to the app data folder on startup if they are missing.
    /// </summary>
    /// <exception cref="ArgumentNullException"></exception>
    public async Task OnStartup(string[] args, IProgress<string> progress)
    {
        if (args == null)
        {
            throw new ArgumentNullException(nameof(args), "[NullGuard] args is null.");
        }

        if (progress == null)
        {
            throw new ArgumentNullException(nameof(progress), "[NullGuard] progress is null.");
        }

        progress.Report(Resources.FetchingDefinitions);
        // Only a missing file is seeded, so an existing hwdefs.yaml is kept as it is, even if it
        // is older than the bundled one.
        if (!File.Exists(HwDefsPath))
        {
            using var file         = File.Create(HwDefsPath);
            using var assemblyFile = typeof(IDefsManager).Assembly.GetManifestResourceStream("Serial.Data.hwdefs.yaml");
            if (assemblyFile != null)
            {
                await assemblyFile.CopyToAsync(file);
                await file.FlushAsync();
            }
        }
    }

    /// <summary>
    /// Find hw defs, SaveHwDefFromS3.
    /// </summary>
    /// <exception cref="InvalidOperationException"></exception>
    public async Task<Dictionary<int, HardwareDefinition>> GetHardwareDefinitions()
    {
        // With overwrite false, this only downloads when hwdefs.yaml is absent. The file is then
        // reparsed on every call, and _hwDefsCache is neither read nor filled here.
        await SaveHwDefFromS3(false);
        var hwDefs = ParseHwDefs();
        return hwDefs ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.Threading.Tasks.Task`1<System.Collections.Generic.Dictionary`2<System.Int32,Serial.Data.Old.HardwareDefinition>> GarviZa.Services.DefsManager::GetHardwareDefinitions()' is null.");
    }

    /// <summary>
    /// Holds the result of the last parse made by GetHardwareDefinition. Each miss replaces the
    /// whole dictionary, so the cache can also end up holding the built-in fallback table.
    /// </summary>
    private Dictionary<int, HardwareDefinition> _hwDefsCache;

    /// <summary>
    /// Utility method to loaded hw def by an id.
    /// </summary>
    public async Task<HardwareDefinition> GetHardwareDefinition(int hwId, CancellationToken ct = default)
    {
        if (_hwDefsCache != null && _hwDefsCache.ContainsKey(hwId))
        {
            return _hwDefsCache[hwId];
        }

        // Despite the name, this is true only when this call downloaded the file because it was
        // absent. It is false when a file was already on disk.
        var fileExists = await SaveHwDefFromS3(false, ct);
        _hwDefsCache = ParseHwDefs();

        if (_hwDefsCache.ContainsKey(hwId))
        {
            return _hwDefsCache[hwId];
        }

        // A fresh download that still lacks the id is just logged. Otherwise the id may be missing
        // from an older local file, so the else branch forces an overwrite download and reparses.
        // Example: hwId 7 is not in the existing yaml, so this returns false, the file is
        // overwritten from S3, and 7 is looked up again.
        if (fileExists)
        {
            Log.Error($"Didn't find HW definition with hwId {hwId}!", nameof(GetHardwareDefinition));
        }
        else
        {
            await SaveHwDefFromS3(true, ct);
            _hwDefsCache = ParseHwDefs();

            if (_hwDefsCache.ContainsKey(hwId))
            {
                return _hwDefsCache[hwId];
            }

            Log.Error($"Didn't find HW definition with hwId {hwId}!", nameof(GetHardwareDefinition));
        }

        return null;
    }

    /// <summary>
    /// Downloads the hwdefs.yaml file from the public S3 bucket if it doesn't exist or if overwrite is set.
    /// </summary>
    /// <returns>Returns whether the file was downloaded.</returns>
    private async Task<bool> SaveHwDefFromS3(bool overwrite, CancellationToken ct = default)
    {
        var hwDefFileExists = File.Exists(HwDefsPath);

        // Returns early without any network access when the file exists and overwrite is not
        // requested.
        if (hwDefFileExists && !overwrite)
        {
            return false;
        }

        // The URL comes from the command-line argument singleton. SaveToFile's result is not
        // checked, so true is returned once the call completes.
        await S3Helper.SaveToFile(SMCommandLineArgs.Instance.HwDefsUrl, HwDefsPath, ct);
        return true;
    }

    /// <summary>
    /// Parse the hwdefs.yaml file.
    /// </summary>
    private Dictionary<int, HardwareDefinition> ParseHwDefs()
    {
        // Keys are the definitions' ProdDataValue. If two entries share a key, the indexer
        // assignment lets the later one replace the earlier one.
        var map = new Dictionary<int, HardwareDefinition>();

        if (File.Exists(HwDefsPath))
        {
            try
            {
                var yaml = File.ReadAllText(HwDefsPath);
                // If the document has no hardwares list, the foreach throws, and the general catch
                // below logs it and falls through to the fallback.
                var defs = YamlHelpers.Deserializer.Deserialize<YamlHwDefDoc>(yaml).hardwares;
                foreach (var def in defs)
                {
                    var definition = new HardwareDefinition(def.name, def.id, def.cpu1, def.cpu2);
                    map[definition.ProdDataValue] = definition;
                }

                return map;
            }
            catch (YamlDotNet.Core.YamlException fileException)
            {
                Log.Error("Failed to parse yaml hw-def doc!", fileException);
            }
            catch (Exception e)
            {
                Log.Error("Failed to parse yaml hw-def doc!", e);
            }
        }

        // Reached when the file is absent or parsing threw. The built-in table is returned, so
        // callers still receive a dictionary.
        return FirmwareDataHelper.HardwareDefinitions;
    }

    /// <summary>
    /// Find Settings definition.
    /// </summary>
    public async Task<SettingsDefinition> GetSettingsDefinitionV06(Sha1 sha1, CancellationToken ct = default)
    {
        if (sha1 == null)
        {
            throw new ArgumentNullException(nameof(sha1), "[NullGuard] sha1 is null.");
        }

        var definitionFilePath = await GetPathToDefinition(sha1, ct);
        // GetPathToDefinition returns null when the file could not be obtained, and
        // File.Exists(null) is false, so the result is null in that case.
        return File.Exists(definitionFilePath)
            ? SettingsDefinition.FromFile(definitionFilePath)
            : null;
    }
    /// <summary>
    /// Find Memmap definition.
    /// </summary>
    public async Task<MemmapDefinition> GetMemmapV06(Sha1 sha1, CancellationToken ct = default)
    {
        if (sha1 == null)
        {
            throw new ArgumentNullException(nameof(sha1), "[NullGuard] sha1 is null.");
        }

        var definitionFilePath = await GetPathToDefinition(sha1, ct);
        return File.Exists(definitionFilePath)
            ? MemmapDefinition.FromFile(definitionFilePath)
            : null;
    }

    public async Task<string> GetPathToDefinition(Sha1 sha1, CancellationToken ct = default)
    {
        if (sha1 == null)
        {
            throw new ArgumentNullException(nameof(sha1), "[NullGuard] sha1 is null.");
        }

        var fileExistsOnDisc = await EnsureFileExists(sha1, ct);
        if (!fileExistsOnDisc)
        {
            return null;
        }

        // Uses the bare hash as the file name, which is the name EnsureFileExists gives to
        // downloads. The two definition getters check File.Exists before reading the path.
        var fileLocation = Path.Join(DefsFileDir, sha1.ToString());
        Log.Debug($"{sha1} is at {fileLocation}", nameof(GetPathToDefinition));
        return fileLocation;
    }

    /// <summary>
    /// Makes sure that there is a copy of the file with the provided hash on the disc.
    /// </summary>
    /// <returns>Returns a bool whether file exists on disc or not.</returns>
    public async Task<bool> EnsureFileExists(Sha1 sha1, CancellationToken ct = default)
    {
        if (sha1 == null)
        {
            throw new ArgumentNullException(nameof(sha1), "[NullGuard] sha1 is null.");
        }

        var sha1String = sha1.ToString();
        if (!Directory.Exists(DefsFileDir))
        {
            Directory.CreateDirectory(DefsFileDir);
        }

        // GetFiles returns full paths, so this is a substring match on the whole path. Any file
        // whose name contains the hash, such as "<hash>.yaml", counts as present.
        var findExisting = Directory.GetFiles(DefsFileDir).Any(f => f.Contains(sha1String));
        if (!findExisting)
        {
            Log.Debug($"File {sha1} was not on disk, syncing from S3.", nameof(EnsureFileExists));
            // Lists the objects under the "public/defs" prefix on every local miss and takes the
            // first name that contains the hash.
            var defFiles              = await S3Helper.GetFiles("public/defs", ct);
            var definitionFile = defFiles.FirstOrDefault(s => s.Contains(sha1String));

            if (definitionFile != null)
            {
                Log.Debug($"Found {sha1} on S3, downloading.", nameof(EnsureFileExists));
                var filePath = Path.Combine(DefsFileDir, sha1String);
                // When SaveToFile reports false, the method does not return here and falls through
                // to the final disk check.
                if (await S3Helper.SaveToFile(definitionFile, filePath, ct))
                {
                    Log.Debug($"{sha1} Downloaded.", nameof(EnsureFileExists));
                    return true;
                }
            }
            else
            {
                // A hash that is absent on S3 is logged and also reported through the diagnostics
                // manager, with the hash in the app message.
                Log.Error($"Could not find {sha1} on S3!", nameof(EnsureFileExists));
                var report = _diagnosticsManager.GetReportBase();
                report.AppMessage = $"Definition file was not found on S3: {sha1}";
                await _diagnosticsManager.SendDiagnosticReport(report);
            }
        }

        // The final answer comes from the disk, not from the download steps. A failed download
        // gives false, while a file that appeared by other means gives true.
        return Directory.GetFiles(DefsFileDir).Any(f => f.Contains(sha1String));
    }
}
