/*
 * Resolves hardware, settings and memory-map definitions by keeping local copies on disk and
 * fetching them through S3Helper when a copy is missing. Hardware definitions live in one shared
 * YAML file in the app data folder. ParseDefs reads that file and the code looks entries up by
 * hardware id. Other definitions are separate files named by their SHA-1 in DefsFileDir. The V06
 * getters call GetPathToDefinition, which first runs EnsureFileExists, so the returned path
 * normally points at a downloaded file.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System;
using System.Threading;
using Newtonsoft.Json;
using Serial.Data;
using Serial.Data.Old;
using Util;
using Util.Logging;
using YamlDotNet.Serialization;
using YamlDotNet.Serialization.NamingConventions;
using MissingDefinitionException = Serial.Data.MissingDefinitionException;

namespace Serial
{
    public partial class S3DefsManager : IDefsManager
    {
        private static readonly ILogger Log = Logging.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public string DefsFileDir { get; }

        /// <summary>
        /// Resolves the directory to an absolute path and creates it at construction, so later path
        /// joins do not depend on the working directory.
        /// </summary>
        public S3DefsManager(string localDefsDir)
        {
            DefsFileDir = Path.GetFullPath(localDefsDir);
            Directory.CreateDirectory(DefsFileDir);
        }

        private const string HwDefDownloadUrl = "https://definitions.example/public/hwdefs.yaml";

        /// <summary>
        /// Downloads the cached file first if it is absent. A missing id triggers at most one
        /// refresh. If the file was just downloaded in this call, the method returns null at once.
        /// Otherwise it downloads again, reparses, and returns null if the id is still not found.
        /// </summary>
        public async Task<HardwareDefinition?> GetHardwareDefinition(int hwId, CancellationToken ct = default)
        {
            var hwDefPath = Path.Combine(Paths.AppDataFolder, "hwdefs.yaml");
            var synced = false;
            if (!File.Exists(hwDefPath))
            {
                await SaveHwDefFromS3(hwDefPath, ct);
                synced = true;
            }

            var defs = ParseDefs(hwDefPath);
            if (defs.ContainsKey(hwId))
                return defs[hwId];

            if (synced)
            {
                Log.Error($"Didn't find HW definition with hwId {hwId}!");
                return null;
            }
            
            // The SaveToFile result is not checked here, so ParseDefs reads whatever file is on
            // disk afterwards.
            await SaveHwDefFromS3(hwDefPath, ct);
            
            defs = ParseDefs(hwDefPath);
            
            if (defs.ContainsKey(hwId))
                return defs[hwId];
            
            Log.Error($"Didn't find HW definition with hwId {hwId}!");
            return null;
        }

        private async Task SaveHwDefFromS3(string hwDefPath, CancellationToken ct = default)
        {
            await S3Helper.SaveToFile(HwDefDownloadUrl, hwDefPath, ct);
        }

        /// <summary>
        /// Returns null only when the path does not exist afterwards. A hash that cannot be found
        /// remotely throws MissingDefinitionException from EnsureFileExists instead.
        /// </summary>
        public async Task<SettingsDefinition?> GetSettingsDefinitionV06(Sha1 sha1, CancellationToken ct = default)
        {
            var path = await GetPathToDefinition(sha1, ct);
            if (File.Exists(path))
            {
                return SettingsDefinition.FromFile(path);
            }

            return null;
        }

        public async Task<MemmapDefinition?> GetMemmapV06(Sha1 sha1, CancellationToken ct = default)
        {
            var path = await GetPathToDefinition(sha1, ct);
            if (File.Exists(path))
            {
                return MemmapDefinition.FromFile(path);
            }

            return null;
        }

        public async Task<string> GetPathToDefinition(Sha1 sha1, CancellationToken ct = default)
        {
            await EnsureFileExists(sha1, ct);
            
            var outPath = Path.Join(DefsFileDir, sha1.ToString());
            Log.Debug($"{sha1} is at {outPath}");
            return outPath;
        }

        /// <summary>
        /// A hash counts as present when any file path in DefsFileDir contains its string form, and
        /// then nothing is downloaded. Otherwise the method lists "public/defs" remotely, takes the
        /// first entry containing the hash, and saves it with the hash as its file name. It throws
        /// MissingDefinitionException when the listing is null or no entry matches.
        /// </summary>
        public async Task EnsureFileExists(Sha1 sha1, CancellationToken ct = default)
        {
            var sha1String = sha1.ToString();
            if (!Directory.Exists(DefsFileDir))
                Directory.CreateDirectory(DefsFileDir);

            var files = Directory.GetFiles(DefsFileDir);
            if (!files.Any(f => f.Contains(sha1String)))
            {
                Log.Debug($"File {sha1} was not on disk, syncing from S3.");
                // File is not on disk, so sync from S3.
                var s3Files = await S3Helper.GetFiles("public/defs", ct);
                if (s3Files is null)
                {
                    Log.Error("S3Helper.GetFiles returned null.");
                    throw new MissingDefinitionException(sha1);
                }

                var downloadUrl = s3Files.FirstOrDefault(s => s.Contains(sha1String));
                if (downloadUrl is not null)
                {
                    Log.Debug($"Found {sha1} on S3, downloading.");
                    // Download file.
                    var downloadPath = Path.Combine(DefsFileDir, sha1String);
                    var wasSuccess = await S3Helper.SaveToFile(downloadUrl, downloadPath, ct);
                    if (wasSuccess)
                    {
                        Log.Debug($"{sha1} Downloaded.");
                        return;
                    }
                }
                else
                {
                    Log.Error($"Could not find {sha1} on S3!");
                    throw new MissingDefinitionException(sha1);
                }
            }

            // Reached when the file was already present or when SaveToFile reported failure. This
            // second scan decides whether to throw.
            files = Directory.GetFiles(DefsFileDir);
            if (!files.Any(f => f.Contains(sha1String)))
            {
                throw new MissingDefinitionException(sha1);
            }
        }
    }
}
