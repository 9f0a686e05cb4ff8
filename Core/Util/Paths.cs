using System.IO;
using ELROLIA.Common.Framework;

namespace Util;

/// <summary>
/// Folders of the application. The shared ones come from <see cref="DefaultPaths"/>; the folders
/// callers write into are created on every read, as DefaultPaths.AppDataFolder is.
/// </summary>
public static class Paths
{
    public static string AppDataFolder => DefaultPaths.AppDataFolder;
    public static string AppDataDiagnosticReportsFolder => Created(Path.Combine(AppDataFolder, "DiagnosticReports"));
    public static string DefsFolder => Created(Path.Combine(AppDataFolder, "defs"));
    public static string DefaultProjectsFolder => DefaultPaths.GarviZaProjectsFolder;
    public static string ExportedNodesFolder => Created(Path.Combine(DefaultPaths.GarviZaDocumentsFolder, "ExportedNodes"));
    public static string LogsFolder => Created(DefaultPaths.GarviZaLogsFolder);
    public static string Llvm16Folder => DefaultPaths.Llvm16Folder;
    public static string LlvmMingwFolder => DefaultPaths.LlvmMingwFolder;

    private static string Created(string folder)
    {
        Directory.CreateDirectory(folder);
        return folder;
    }
}
