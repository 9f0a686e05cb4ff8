/*
 * Unpacks definition files from a defs.zip in the current working directory into the definitions
 * folder at startup, and does nothing when the zip is absent. Each entry is written flat under its
 * name without the extension. Files already present are left untouched, so repeated starts only
 * fill gaps.
 */
using System.IO;
using System.IO.Compression;
using Gemini;
using Microsoft.Extensions.Logging;
using ELROLIA.Common;
using elrolia.Util.Annotations;

namespace GarviZa.Modules.Startup;

[UsedImplicitly]
public class EnsureExtractedDefinitionsTask : IStartupTask
{
    private readonly ILogger _logger = ELROLIA.Common.Framework.Logging.GetLogger<EnsureExtractedDefinitionsTask>();

    public async Task OnStartup(string[] args, IProgress<string> progress)
    {
        var zipPath = Path.GetFullPath(@"defs.zip");

        if (File.Exists(zipPath))
        {
            await using var archive = new ZipArchive(File.OpenRead(zipPath));

            var definitionsFolder = Util.Paths.DefsFolder;

            foreach (var entry in archive.Entries)
            {
                // Entry.Name drops any folder part and the extension is stripped, so
                // "sub/items.json" becomes "items". Directory entries have an empty name and are
                // skipped.
                var name = Path.GetFileNameWithoutExtension(entry.Name);
                var output = Path.Combine(definitionsFolder, name);
                if (string.IsNullOrEmpty(name) || File.Exists(output))
                    continue;

                await using var inputStream = await entry.OpenAsync();
                await using var outputStream = File.Create(output);

                await inputStream.CopyToAsync(outputStream);
            }
        }
    }
}
