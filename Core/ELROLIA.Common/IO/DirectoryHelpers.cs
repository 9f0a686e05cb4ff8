/*
 * Copies a directory's files, overwriting existing ones, and copies the whole subtree when
 * recursive is set.
 */
namespace ELROLIA.Common.IO;

public static class DirectoryHelpers
{
    public static void CopyDirectory(string sourceDir, string destinationDir, bool recursive)
    {
        var dir = new DirectoryInfo(sourceDir);
        if (!dir.Exists)
            throw new DirectoryNotFoundException("Source directory not found: " + dir.FullName);
        // Subdirectories are listed before the destination is created, so a destination inside the
        // source is not copied into itself.
        var dirs = dir.GetDirectories();
        Directory.CreateDirectory(destinationDir);
        foreach (var file in dir.GetFiles())
        {
            var targetFilePath = Path.Combine(destinationDir, file.Name);
            file.CopyTo(targetFilePath, true);
        }

        if (recursive)
            foreach (var subDir in dirs)
            {
                var newDestinationDir = Path.Combine(destinationDir, subDir.Name);
                CopyDirectory(subDir.FullName, newDestinationDir, true);
            }
    }
}
