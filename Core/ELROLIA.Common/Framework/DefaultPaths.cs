/*
 * Resolves the folders and files the application reads and writes: the install folder, per-user
 * folders under the home directory, application-data and documents folders, and toolchain
 * locations. Every property recomputes its path on each read. Only AppDataFolder and
 * ImportedBinCollectionsFolder create their folder as a side effect, so any property built on
 * AppDataFolder also creates that folder when read. Several locations branch on OS.IsLinux or
 * OS.IsWindows, and Linux data goes under the .ssp folder in the home directory.
 */
using System.Runtime.CompilerServices;
using ELROLIA.Common.Util;

namespace ELROLIA.Common.Framework;

public static class DefaultPaths
{
    public static string GetApplicationLocation()
    {
        // AppContext.BaseDirectory is preferred, and the directory of the process path is used
        // only as a fallback when it is empty or whitespace.
        var fromContext = AppContext.BaseDirectory;
        var fromProcess = Path.GetDirectoryName(Environment.ProcessPath);

        var path = fromContext;

        if (string.IsNullOrWhiteSpace(path))
            path = fromProcess;

        // If both sources are empty or whitespace, there is no usable answer, so the method throws
        // instead of returning an empty or relative path.
        if (string.IsNullOrWhiteSpace(path))
            throw new InvalidOperationException(
                "The path of the application could not be found.");

        return Path.GetFullPath(path);
    }

    public static string UserHome => Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
    public static string UserHomeSspFolder => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".ssp");
    /// <summary>
    /// On Linux the collections sit under the .ssp folder. Elsewhere they sit under AppDataFolder,
    /// and reading that property creates its folder.
    /// </summary>
    public static string BinCollectionsFolder => OS.IsLinux 
        ? Path.Combine(DefaultPaths.UserHomeSspFolder, "simplifier", "bincollections")
        : Path.Combine(DefaultPaths.AppDataFolder, "bincollections");


    public static string AppDataFolder
    {
        get
        {
            string appDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "GarviZa");

            // CreateDirectory does nothing if the folder already exists, so repeated reads do no
            // harm, but each read still goes to the file system.
            Directory.CreateDirectory(appDataFolder);

            return appDataFolder;
        }
    }

    public static string ExtractedCompilersFolder => OS.IsLinux
        ? Path.Combine(DefaultPaths.UserHomeSspFolder, "simplifier", "compilers")
        : Path.Combine(DefaultPaths.AppDataFolder, "c");

    public static string DefinitionsFolder => Path.Combine(UserHomeSspFolder, "simplifier", "defs");

    public static string GarviZaDocumentsFolder =>
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "GarviZa");

    public static string ImportedBinCollectionsFolder
    {
        get
        {
            string path = Path.Combine(GarviZaDocumentsFolder, "BinCollections");
            Directory.CreateDirectory(path);
            return path;
        }
    }

    public static string GarviZaProjectsFolder => Path.Combine(GarviZaDocumentsFolder, "Projects");

    public static string GarviZaLogsFolder => Path.Combine(GarviZaDocumentsFolder, "Logs");

    public static string Llvm16Folder {
        get
        {
            // Only Windows and Linux on amd64 have a known location. Any other platform throws
            // PlatformNotSupportedException.
            if (OS.IsWindows)
                // ReSharper disable once AssignNullToNotNullAttribute
                return Path.GetFullPath(Path.Combine(AppDataFolder, "LLVM-16.0.3"));
            if (OS.IsLinuxAmd64)
                return "/opt/clang+llvm-16.0.3-x86_64-linux-gnu-ubuntu-22.04";
            throw new PlatformNotSupportedException();
        }
    }

    public static string LlvmMingwFolder => Path.GetFullPath(Path.Combine(AppDataFolder, "llvm-mingw"));
    public static string VersionMappingsPath => Path.Combine(BinCollectionsFolder, "version_mappings.yaml");

    public static string GetNewTemporaryDirectory()
    {
        string newDirectory;
        do
        {
            newDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        } while (Directory.Exists(newDirectory));

        Directory.CreateDirectory(newDirectory);

        return newDirectory;
    }

}
