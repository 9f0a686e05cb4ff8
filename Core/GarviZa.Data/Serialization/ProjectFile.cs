using System.IO.Compression;
using System.Reflection;

using Google.Protobuf;

using Microsoft.Extensions.Logging;

using Protos;
using Protos.GarviZa;

using ELROLIA.Common.Firmware;
using ELROLIA.Common.Framework;
using ELROLIA.Common.Util;

using Util;
using Util.Serialization;

namespace GarviZa.Data.Serialization;

/// <summary>
/// The ProjectFile models and manages a SimpMgr project file at a given path.
/// It can save and load the file.
/// </summary>
public class ProjectFile {
    private static class EntryNames {
        public const string Project = "project";
        public const string Info = "info";
        public const string CompileDataC3 = "compile2";
    }

    private readonly ILogger<ProjectFile> _logger;

    /// <summary>
    /// ProjectFile can also model a stream.
    /// </summary>
    private Stream _stream;
    private bool _compileResultChanged;

    /// <summary>
    /// Path of the backing file, if not created via steam.
    /// </summary>
    public string Path { get; }

    /// <summary>
    /// Member instance of the loaded/saved project.
    /// </summary>
    public Project_DTO ProjectDto { get; set; }

    /// <summary>
    /// Metadata of project.
    /// </summary>
    public ProjectFileInfo Info { get; set; }

    /// <summary>
    /// Project loaded from the disk, the last time the file was saved (or if not saved, last loaded)
    /// Can be used for dirty check.
    /// </summary>
    public Project_DTO DiskProject { get; set; }

    /// <summary>
    /// SHA1 of <see cref="DiskProject"/>. Same as if calculated from <see cref="ProjectDto"/> at the time of the save/load.
    /// </summary>
    public Sha1? DiskSha1 { get; private set; }

    /// <summary>
    /// The SHA1 hash of <see cref="ProjectDto"/>.
    /// </summary>
    public Sha1? CurrentSha1 => ProjectDto?.CalculateSha1();

    /// <summary>
    /// Wether or not <see cref="DiskSha1"/> and <see cref="CurrentSha1"/> differ (or is not calculated due to null-values)
    /// </summary>
    public bool IsDirty => !Sha1.Equals(DiskSha1, CurrentSha1) || !string.Equals(CompileResultHash, DiskCompileResultHash, StringComparison.OrdinalIgnoreCase) || _compileResultChanged;

    private ELROLIA.Common.Firmware.C3ResultZip _compileResult;
    /// <summary>
    /// Compile data structure.
    /// </summary>
    public C3ResultZip CompileResult {
        get => _compileResult;
        set {
            _compileResult = value;
            // The flag is set when the new result's hash differs from the stored disk hash, and it feeds
            // IsDirty.
            _compileResultChanged = DiskCompileResultHash != CompileResultHash;
        }
    }

    /// <summary>
    /// Modelled compile data SHA-256 hash.
    /// </summary>
    public string CompileResultHash => CompileResult?.Sha256.Hexlify();

    /// <summary>
    /// SHA-256 of compile data as it was read/several last saved at.
    /// </summary>
    private string DiskCompileResultHash { get; set; }

    /// <summary>
    /// The saved-by version, based on the project file metadata
    /// </summary>
    public SemanticVersion SavedByManagerVersion { get; set; }

    public ProjectFile(string filePath) {
        if (filePath == null) {
            throw new ArgumentNullException(nameof(filePath));
        }

        _logger = Logging.GetLogger<ProjectFile>();
        Path = System.IO.Path.GetFullPath(filePath);
    }

    public ProjectFile(Stream arbitraryStream) {
        if (arbitraryStream == null) {
            throw new ArgumentNullException(nameof(arbitraryStream));
        }

        _logger = Logging.GetLogger<ProjectFile>();
        Path = null;
        _stream = arbitraryStream;
    }

    /// <summary>
    /// Saves the project to disk.
    /// Throws exceptions on failure.
    /// </summary>
    public void Save() {
        if (Path == null) {
            throw new InvalidOperationException("Read only.");
        }

        _logger.LogInformation("Saving project to {path}", Path);

        try {
            // File.Create truncates any existing file, so every save rewrites all entries from
            // scratch.
            using var archive = new HashedZipArchive(File.Create(Path), ZipArchiveMode.Update, leaveOpen: false);

            // Save entry .project
            if (ProjectDto != null) {
                SaveEntry(EntryNames.Project, ProjectDto, archive);
            }

            // Save entry .info
            var info = new ProjectFileInfo() {
                AppSemanticVersion = Assembly.GetEntryAssembly()?.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion ?? "",
                Time = DateTime.UtcNow.ToTimestamp(),
                NumNodes = ProjectDto?.Nodes.Count ?? 0,
                Checksum = 0
            };
            SaveEntry(EntryNames.Info, info, archive);

            // Save entry .compile2
            if (CompileResult != null) {
                SaveEntry(EntryNames.CompileDataC3, CompileResult.Stream, archive);
                // After the compile result is written, its hash becomes the disk hash, so it no
                // longer counts as dirty.
                _compileResultChanged = false;
                DiskCompileResultHash = CompileResult.Sha256.Hexlify();
            } else {
                DiskCompileResultHash = null;
            }

            // Update saved information.
            archive.UpdateHashes();
            DiskSha1 = CurrentSha1;
            // DiskProject is the parsed copy that was written, not the live ProjectDto object.
            DiskProject = LoadEntry(EntryNames.Project, Project_DTO.Parser, archive) as Project_DTO;
        } catch (IOException exception) {
            _logger.LogError(exception, "Failed to save project file.");
            throw;
        }
    }

    /// <summary>
    /// Loads project data from disk.
    /// Throws exceptions on failures.
    /// Saves the data to <see cref="ProjectDto"/> and <see cref="DiskProject"/>.
    /// </summary>
    /// <returns></returns>
    public Project_DTO Load() {
        HashedZipArchive archive = null;

        _logger.LogInformation("Loading project file {path}", Path);
        try {
            if (Path != null) {
                archive = new HashedZipArchive(File.OpenRead(Path), ZipArchiveMode.Read, leaveOpen: false);
            } else if (_stream != null) {
                // The caller's stream is left open, because ProjectFile does not own it.
                archive = new HashedZipArchive(_stream, ZipArchiveMode.Read, leaveOpen: true);
            } else {
                throw new InvalidOperationException("Path and stream were both null!");
            }

            // An archive whose hashes do not match is reported as a corrupt project rather than as
            // a non-zip file.
            if (!archive.Validate()) {
                _logger.LogError("Tried to load invalid zip!");
                throw new Exceptions.LoadProjectException(Properties.Resources.CorruptProject) {
                    WasZipButFileCorrupt = true
                };
            }

            Info = LoadEntry(EntryNames.Info, ProjectFileInfo.Parser, archive) as ProjectFileInfo;

            if (SemanticVersion.TryParse(Info.AppSemanticVersion, out var savedByVersion)) {
                SavedByManagerVersion = savedByVersion;
            }

            // Load project structure. We keep the DTO model around as a member.
            ProjectDto = LoadEntry(EntryNames.Project, Project_DTO.Parser, archive) as Project_DTO;
            // On load, DiskProject and ProjectDto are the same instance, so DiskSha1 matches until
            // the DTO is modified.
            DiskProject = ProjectDto;

            if (DiskProject == null) {
                throw new Exceptions.LoadProjectException(Properties.Resources.ZipOkProjectNull);
            }

            // Save the hash of loaded data to disk (so it can be dirty checked against the current model hash)
            DiskSha1 = CurrentSha1;

            // Load compile data format 2
            var compileFormat2Entry = archive.GetEntry(EntryNames.CompileDataC3);
            if (compileFormat2Entry != null) {
                // A compile result that cannot be read is only logged. The project still loads,
                // and the old disk hash is left unchanged.
                try {
                    using var entryStream = compileFormat2Entry.Open();
                    CompileResult = new C3ResultZip(entryStream);
                    DiskCompileResultHash = CompileResult.Sha256.Hexlify();
                    _compileResultChanged = false;
                } catch (Exception e) {
                    _logger.LogError(e, "Failed to load compile result from project file.");
                }
            } else {
                // Clearing the disk hash makes a file with no compile data compare equal to a null
                // CompileResult in IsDirty.
                DiskCompileResultHash = null;
            }

        } finally {
            archive?.Dispose();
        }

        return DiskProject; // Loaded above
    }

    /// <summary>
    /// Reads the <see cref="Path"/> file's .info entry.
    /// Expects the file to exist, returns null if not.
    /// </summary>
    /// <returns></returns>
    public ProjectFileInfo ReadInfo() {
        if (string.IsNullOrWhiteSpace(Path)) {
            return null;
        }
        if (!File.Exists(Path)) {
            return null;
        }

        using var archive = new HashedZipArchive(File.OpenRead(Path), ZipArchiveMode.Read, leaveOpen: false);
        return LoadEntry(EntryNames.Info, ProjectFileInfo.Parser, archive) as ProjectFileInfo;
    }

    private void SaveEntry(string entryName, IMessage message, HashedZipArchive zip) {
        using var stream = zip.CreateOrOverwriteEntry(entryName).Open();
        // The entry is truncated before writing, so overwriting a longer existing entry leaves no
        // leftover bytes.
        stream.Seek(0, SeekOrigin.Begin);
        stream.SetLength(0);
        message.WriteTo(stream);
        stream.Flush();
    }

    private void SaveEntry(string entryName, Stream file, HashedZipArchive zip) {
        using var stream = zip.CreateOrOverwriteEntry(entryName).Open();
        stream.Seek(0, SeekOrigin.Begin);
        stream.SetLength(0);
        // The source is rewound first, so a stream that was already read is still copied from its
        // start.
        file.Seek(0, SeekOrigin.Begin);
        file.CopyTo(stream);
        stream.Flush();
        file.Flush();
    }

    private IMessage LoadEntry(string entryName, MessageParser parser, HashedZipArchive zip) {
        var entry = zip.GetEntry(entryName);
        if (entry != null) {
            try {
                using Stream stream = entry.Open();
                return parser.ParseFrom(stream);
            } catch (InvalidProtocolBufferException exception) {
                _logger.LogError(exception, "Failed to parse project entry as protobuf.");
            }
        }
        return null;
    }
}
