/*
 * Reads a .bincoll zip archive and exposes its contents. LoadFromZip, or LoadIfMatching after a
 * version check, reads _manifest.yaml and loads every firmware .mbd entry and the DSG and
 * emulation protobuf definitions into memory. The instance keeps only the archive path, so later
 * calls reopen the zip to pull out single entries. EnsureCompilerIsExtractedAndSavePath extracts
 * the compiler for the current OS into a folder named after its version and records the path in
 * C3ExeTemporary. EnsureDefinitionExtracted writes the DSG definition to a file named after its
 * hash. Both skip work when the target already exists on disk.
 */
using System.Collections.Generic;
using System.IO.Compression;
using System.Text.RegularExpressions;
using Google.Protobuf;
using Microsoft.Extensions.Logging;
using ELROLIA.Common.Framework;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using SemanticVersion = Util.SemanticVersion;
using Util.Exceptions;

namespace ELROLIA.Common.Firmware;

public class BinCollection
{
    private static readonly ILogger<BinCollection> _logger = Logging.GetLogger<BinCollection>();

    /// <summary>
    /// Matches SC, three digits, a dash, three digits, then _ or v and any tail ending in .bincoll;
    /// for example SC002-104v1.2.3.bincoll gives id_major 002, id_minor 104 and hash_or_semver
    /// 1.2.3.
    /// </summary>
    public static readonly Regex BincollNameRegex = new Regex(@"^SC(?<id_major>\d{3})-(?<id_minor>\d{3})(_|v)(?<hash_or_semver>.*)\.bincoll$");

    public string FilePath { get; init; }

    public bool IsManuallyImported
    {
        // Compares the directory part with the import folder as plain strings with no
        // normalisation, so the same folder written in another form counts as not imported.
        get { return Path.GetDirectoryName(FilePath) == DefaultPaths.ImportedBinCollectionsFolder; }
    }

    public string FileNameWithoutExtension
    {
        get { return Path.GetFileNameWithoutExtension(FilePath); }
    }

    public string FileName
    {
        get { return Path.GetFileName(FilePath); }
    }

    public global::Util.SemanticVersion? SemanticVersion { get; }
    /// <summary>
    /// The semantic version wins and the git hash is used only when none was parsed. The
    /// constructor rejects instances where both are null, so this throw is not reached for objects
    /// it built.
    /// </summary>
    public string VersionOrGitHash => (SemanticVersion?.ToString() ?? GitHash ?? throw new UnexpectedNullException("Constructor already checks that either is not null."));

    public BinCollectionManifest Manifest { get; }

    public (int, int) Identity => (Manifest.Metadata.Identity.Major, Manifest.Metadata.Identity.Minor);

    public DateTime DateCreatedUTC { get; }

    public string? GitHash => Manifest.Metadata.Version.GitHash;

    public string? Description => Manifest.Metadata.Description;

    public Protos.PgDsg.DsgOutput? DsgProto { get; private set; }
    public string? C3ExeTemporary { get; set; }
    public Protos.PgDsg.DsgOutput? DsgProtoC3 { get; private set; }

    public Protos.PgDsg.DsgOutput? EmulInterface { get; private set; }

    /// <summary>
    /// Keyed by the software ID read from each .mbd, which LoadFromZip checks against that entry's
    /// manifest identity; a later entry with the same ID overwrites the earlier one.
    /// </summary>
    public Dictionary<JTSoftwareID, MbdFile> Firmwares { get;  } = new Dictionary<JTSoftwareID, MbdFile>();

    /// <summary>
    /// A semantic version that is present but lacks major, minor or patch is rejected first.
    /// Metadata is checked for null before GitHash, which reads through it, is used. A CreatedUtc
    /// that fails to parse leaves DateCreatedUTC at DateTime's default instead of throwing.
    /// </summary>
    private BinCollection(global::Util.SemanticVersion? semanticVersion, BinCollectionManifest manifest, string path)
    {
        SemanticVersion = semanticVersion;
        if (SemanticVersion?.Patch == null || SemanticVersion.Major == null || SemanticVersion.Minor == null) {
            if (SemanticVersion != null) throw new FormatException($"Invalid semantic version for bincoll: {semanticVersion}.");
        }

        Manifest = manifest;
        FilePath = path;

        if (manifest.Metadata == null) throw new FormatException("Mainfest contained no metadata.");
        // Stricter than BinCollectionVersion.Verify, which also accepts OtherVersion alone; such a
        // manifest reads fine but is rejected here.
        if (GitHash == null && SemanticVersion == null) throw new FormatException("Both GitHash and SemanticVersion cannot be null.");


        DateTime createdUtc;

        if (DateTime.TryParse(Manifest.Metadata.Version.CreatedUtc, out createdUtc))
        {
            DateCreatedUTC = createdUtc;
        }
    }

    public MbdFile GetFirmware(JTSoftwareID id) => Firmwares[id];

    /// <summary>
    /// Reads only the manifest first and does a full load only on an exact, case-sensitive match
    /// with either the manifest's semantic version or its git hash; otherwise returns null. A
    /// missing manifest throws instead.
    /// </summary>
    public static BinCollection? LoadIfMatching(string path, string versionOrGitHash) {
        using (var archive = ZipFile.OpenRead(path)) {
            var manifestEntry = archive.GetEntry("_manifest.yaml");
            if (manifestEntry == null) throw new FormatException("The BinCollection was invalid: manifest was not found.");


            var manifest = BinCollectionManifest.ReadManifest(manifestEntry.Open());

            if (manifest.Metadata.Version.SemanticVersion == versionOrGitHash) {
                return LoadFromZip(path);
            }
            
            if (manifest.Metadata.Version.GitHash == versionOrGitHash) {
                return LoadFromZip(path);
            }

            return null;
        }
    }

    public static BinCollectionManifest GetManifest(ZipArchive archive) {
        var manifestEntry = archive.GetEntry("_manifest.yaml");
        if (manifestEntry == null) throw new FormatException("The BinCollection was invalid: manifest was not found.");
        
        return BinCollectionManifest.ReadManifest(manifestEntry.Open());
    }

    /// <summary>
    /// Loads a <see cref="BinCollection"/> from a <c>.bincoll</c> file.
    /// NOTE: Everything is loaded into memory for now, so the other indexing functions basically pointless
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static BinCollection LoadFromZip(string path) {

        using (var archive = ZipFile.OpenRead(path)) {

            var manifest = GetManifest(archive);
            global::Util.SemanticVersion.TryParse(manifest.Metadata.Version.SemanticVersion, out var sv);

            var bincoll = new BinCollection(sv, manifest, path);


            foreach (var (filename, binCollectionFile) in manifest.Files) {
                var zipEntry = archive.GetEntry(filename);
                if (zipEntry == null) {
                    throw new FormatException("The BinCollection was invalid: expected entry " + filename + " but it did not exist.");
                }

                switch (binCollectionFile.GetFileType()) {
                    case BinCollectionFileType.FIRMWARE:
                        if (!filename.EndsWith(".mbd")) {
                            throw new FormatException("Invalid firmware file ending in bincoll: " + filename);
                        }

                        // FormatExceptions, including the ID mismatch below, pass through
                        // unchanged. Any other failure while parsing the .mbd is wrapped in a
                        // FormatException naming the file, so callers need to catch only
                        // FormatException for bad content.
                        try {
                            var hex = new MbdFile(zipEntry.Open(), false);
                            var cinfoId = new JTSoftwareID((ushort)binCollectionFile.Identity.Major, (ushort)binCollectionFile.Identity.Minor);
                            if (cinfoId == hex.SoftwareID) {
                                bincoll.Firmwares[hex.SoftwareID] = hex;
                            }
                            else {
                                throw new FormatException($"The firmware file {filename} software ID ({hex.SoftwareID}) did not match with file info src_id ({cinfoId}).");
                            }
                        }
                        catch (Exception e) {
                            if (e is FormatException) throw;
                            throw new FormatException("An exception occurred when loading firmware file " + filename + ".", e);
                        }
                        break;
                    case BinCollectionFileType.PB_DSG:
                        // Only the first PB_DSG entry in the enumeration order of manifest.Files
                        // is kept; later ones are logged and skipped.
                        if (bincoll.DsgProto != null) {
                            _logger.LogWarning("Found multiple main.pb definitions in bincoll.");
                            break;
                        }
                        
                        using (var strm = zipEntry.Open()) {
                            bincoll.DsgProto = Protos.PgDsg.DsgOutput.Parser.ParseFrom(strm);
                        }
                        break;
                    case BinCollectionFileType.SIMUL_PB:
                        if (bincoll.EmulInterface != null) {
                            _logger.LogWarning("Found multiple emul_interface.pb definitions in bincoll.");
                            break;
                        }
                        
                        using (var strm = zipEntry.Open()) {
                            bincoll.EmulInterface = Protos.PgDsg.DsgOutput.Parser.ParseFrom(strm);
                        }
                        break;
                    case BinCollectionFileType.Undefined:
                        break;
                    case BinCollectionFileType.LOGIC_COMPILER:
                        break;
                    case BinCollectionFileType.Unknown:
                        break;
                }
            }

            // A DSG definition is mandatory, so every returned BinCollection has a non-null
            // DsgProto. EmulInterface and Firmwares may still be empty.
            if (bincoll.DsgProto == null) {
                throw new FormatException("Bincoll did not contain dsg def.");
            }

            return bincoll;
        }
    }

    /// <summary>
    /// Reopens the archive at FilePath on each call. An existing destination file is kept as it is
    /// and counts as success, with no error.
    /// </summary>
    public void ExtractEntryToFile(string entryName, string dstFileName) {

        if (File.Exists(dstFileName)) {
            return;
        }

        using (var archive = ZipFile.OpenRead(FilePath)) {
            var c3 = archive.GetEntry(entryName);

            if (c3 == null) {
                throw new InvalidOperationException("Entry " + entryName + " was not present.");
            }

            c3.ExtractToFile(dstFileName);
        }
    }
    
    /// <summary>
    /// Builds dir/version/c3.exe on Windows or dir/version/c3 elsewhere, using the semantic version
    /// and falling back to the git hash. For example, dir compilers and version 1.4.0 give the full
    /// path of compilers/1.4.0/c3.exe on Windows.
    /// </summary>
    private string GetExtractedCompilerPath(string dir, BinCollectionFile c3ExeOrZip) {
        string? version = c3ExeOrZip.Version.SemanticVersion;
        if (string.IsNullOrWhiteSpace(version)) version = c3ExeOrZip.Version.GitHash;
        if (string.IsNullOrWhiteSpace(version)) throw new FormatException("Compiler had no git hash and no semantic version.");

        var path = ResolvePathInsideFolder(dir, version, "Compiler version is not a valid folder name: " + version);
        return Path.GetFullPath(Util.OS.IsWindows ? Path.Combine(path, "c3.exe") : Path.Combine(path, "c3"));
    }

    /// <summary>
    /// Combines and normalises the path, then rejects a result that is the base itself, its parent,
    /// rooted, or outside the base. Example: base /data and relative ../x resolve to /x, which is
    /// ../x relative to /data, so it throws; sub/x returns /data/sub/x. A null or empty base means
    /// the current directory.
    /// </summary>
    private static string ResolvePathInsideFolder(string? baseDir, string relativePath, string errorMessage) {
        var basePath = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
        var fullPath = Path.GetFullPath(Path.Combine(basePath, relativePath));
        var relative = Path.GetRelativePath(basePath, fullPath);
        if (relative == "." || relative == ".." || Path.IsPathRooted(relative)
            || relative.StartsWith(".." + Path.DirectorySeparatorChar)
            || relative.StartsWith(".." + Path.AltDirectorySeparatorChar)) {
            throw new FormatException(errorMessage);
        }

        return fullPath;
    }

    /// <summary>
    /// Compiler entries are those with identity 2/104 and type LOGIC_COMPILER. On Windows a .zip
    /// entry is preferred over a .exe. On Linux AMD64 the Platform must be LINUX_AMD64_A. Every
    /// other platform throws. Among several candidates, the first in manifest order is taken.
    /// </summary>
    private (string, BinCollectionFile) LocateCompilerInManifest() {
        var compilerKvs = Manifest.Files.Where(kv => {
            int major = kv.Value.Identity.Major;
            int minor = kv.Value.Identity.Minor;

            return major == 2 && minor == 104 && kv.Value.GetFileType() == BinCollectionFileType.LOGIC_COMPILER;
        }).ToList();


        string? entryName;
        BinCollectionFile compilerExecutableOrZip;

        if (Util.OS.IsWindows) {
            if (compilerKvs.Any(c => c.Key.EndsWith(".zip"))) {
                var item = compilerKvs.First(c => c.Key.EndsWith(".zip"));
                compilerExecutableOrZip = item.Value;
                entryName = item.Key;
            }
            else if (compilerKvs.Any(c => c.Key.EndsWith(".exe"))) {
                var item = compilerKvs.First(c => c.Key.EndsWith(".exe"));
                compilerExecutableOrZip = item.Value;
                entryName = item.Key;
            }
            else {
                throw new InvalidOperationException("No compiler for this platform found in BinCollection " + FileNameWithoutExtension);
            }
        }
        else if (Util.OS.IsLinuxAmd64) {
            if (compilerKvs.Any(c => c.Value.Platform == "LINUX_AMD64_A")) {
                var item = compilerKvs.First(c => c.Value.Platform == "LINUX_AMD64_A");
                compilerExecutableOrZip = item.Value;
                entryName = item.Key;
            }
            else {
                throw new InvalidOperationException("No compiler for this platform found in BinCollection " + FileNameWithoutExtension);
            }
        }
        else if (Util.OS.IsLinuxArm64) {
            throw new PlatformNotSupportedException("TODO BinColl with ARM64 compiler.");
        }
        else {
            throw new PlatformNotSupportedException();
        }

        return (entryName, compilerExecutableOrZip);
    }

    /// <summary>
    /// C3ExeTemporary is set before the existence check. A compiler already extracted by an earlier
    /// call, or by another bincoll with the same version string, is therefore reused without
    /// opening the archive.
    /// </summary>
    public void EnsureCompilerIsExtractedAndSavePath() {
        var (entryName, compilerExecutableOrZip) = LocateCompilerInManifest();

        Directory.CreateDirectory(DefaultPaths.ExtractedCompilersFolder);

        var execPath = GetExtractedCompilerPath(DefaultPaths.ExtractedCompilersFolder, compilerExecutableOrZip);

        C3ExeTemporary = execPath;
        if (File.Exists(execPath)) {
            return;
        }



        _logger.LogDebug("Compiler version {version} extracting to {path}", compilerExecutableOrZip.Version.SemanticVersion, execPath);

        string dstDir = Path.GetDirectoryName(execPath) ?? throw new UnexpectedNullException("");


        string? tempDir = null;
        try {
            // The zipped compiler must hold a top-level c3 folder, which replaces the whole
            // version folder so no files from an earlier extraction remain.
            if (entryName.EndsWith(".zip")) { //compiler itself is a zip archive (B100 style)
                tempDir = DefaultPaths.GetNewTemporaryDirectory();
                var tmpExtractPath = ResolvePathInsideFolder(tempDir, entryName, "Invalid compiler entry name in bincoll: " + entryName);


                // Compiler is inside a zip file, extract to tempfile, then extract that zip to the final dir.
                ExtractEntryToFile(entryName, tmpExtractPath);
                var tmpExtractedDir = tmpExtractPath + "_extracted";
                try {
                    ZipFile.ExtractToDirectory(tmpExtractPath, tmpExtractedDir);
                    if (Directory.Exists(dstDir)) Directory.Delete(dstDir, true);
                    Directory.Move(Path.Combine(tmpExtractedDir, "c3"), dstDir);
                }
                catch (IOException ioe) {
                    _logger.LogWarning(ioe, "Failed to move compiler to {dstDir}.", dstDir);
                    C3ExeTemporary = null;
                }
            }
            else {
                try {
                    Directory.CreateDirectory(Path.GetDirectoryName(execPath));
                    ExtractEntryToFile(entryName, execPath);
                }
                catch (IOException ioe) {
                    _logger.LogWarning(ioe, "Failed to move compiler to {dstDir}.", dstDir);
                    C3ExeTemporary = null;
                }
            }
        }
        finally {
            if (tempDir != null && Directory.Exists(tempDir)) {
                Directory.Delete(tempDir, true);
            }
        }
    }

    /// <summary>
    /// Serialises the parsed DSG message to DefinitionsFolder/HASH.pb, where HASH is the uppercase
    /// hex of DsgProto.Hash. Because the name depends only on that hash, bincolls sharing a
    /// definition hash share one file, and the later call writes nothing.
    /// </summary>
    public void EnsureDefinitionExtracted() {
        if (DsgProto == null) throw new InvalidOperationException("Not initialized.");


        var hash = DsgProto.Hash.ToArray().Hexlify().ToUpper();
        string path = Path.Combine(DefaultPaths.DefinitionsFolder, hash + ".pb");
        if (!Directory.Exists(DefaultPaths.DefinitionsFolder)) {
            _logger.LogInformation("Created definitions folder {path}", DefaultPaths.DefinitionsFolder);
            Directory.CreateDirectory(DefaultPaths.DefinitionsFolder);
        }

        if (File.Exists(path)) {
            return;
        }

        _logger.LogDebug("Extracting bincoll {ver} definition file to {path}", this.VersionOrGitHash, path);
        File.WriteAllBytes(path, DsgProto.ToByteArray());
    }
}
