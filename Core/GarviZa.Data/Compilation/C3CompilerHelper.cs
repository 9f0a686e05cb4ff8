/*
 * Turns an Sl3Doc into compiled output by running the C3 compiler in a scratch directory, and
 * removes the scratch files afterwards. RunAsync serializes the document to YAML in a temporary
 * .sl3 file, sets up a C3CompilerDriver with the requested targets, and reports its progress to
 * the caller. The driver is kept in _driver so that Cleanup, called directly or through Dispose,
 * knows which files to remove. Cleanup does nothing until RunAsync has stored a driver.
 */
using Microsoft.Extensions.Logging;
using ELROLIA.Common.Firmware;
using ELROLIA.Common.Firmware.Sl3;
using ELROLIA.Common.Framework;
using ELROLIA.Common.Util;

namespace GarviZa.Data.Compilation;

public class C3CompilerHelper : IDisposable
{
    private readonly ILogger<C3CompilerHelper> _logger;
    private readonly Sl3Doc _doc;
    private readonly string _c3Path;
    private C3CompilerDriver _driver;
    
    public bool GenEmb { get; set; }
    public bool CompileSimulationDll { get; set; }
    
    public string TempDir { get; private set; }

    /// <summary>
    /// The embedded logic is generated unless GenEmb is switched off.
    /// </summary>
    public C3CompilerHelper(Sl3Doc doc, string c3Path)
    {
        _logger = Logging.GetLogger<C3CompilerHelper>();
        _doc = doc ?? throw new ArgumentNullException(nameof(doc));
        _c3Path = c3Path ?? throw new ArgumentNullException(nameof(c3Path));
        GenEmb = true;
    }

    public async Task<C3CompilerDriverResult> RunAsync(IProgress<ProgressMessage> progress = null, CancellationToken ct = default)
    {
        // GenEmb starts out true, so this check only fails when a caller has switched off both
        // targets.
        if (!GenEmb && !CompileSimulationDll) throw new InvalidOperationException("Either embedded or emul must be specified.");
        
        // Each run gets a new output directory, and TempDir is overwritten with it, so Cleanup
        // only knows about the latest run.
        TempDir = DefaultPaths.GetNewTemporaryDirectory();
        Directory.CreateDirectory(TempDir);
        
        // The .sl3 input goes in the system temp path, not in TempDir. It is named from the random
        // file name's text before its dot plus ".sl3", for example "k3j2x1ab.qwe" becomes
        // "k3j2x1ab.sl3".
        var localDriver = new C3CompilerDriver
        {
            SkipEmb = !GenEmb,
            SkipEmul = !CompileSimulationDll,
            OutputDirectory = TempDir,
            Sl3Path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName().Split('.')[0] + ".sl3"),
            ParallelCompilations = Environment.ProcessorCount,
        };
        var yaml = _doc.ToYaml();
        await File.WriteAllTextAsync(localDriver.Sl3Path, yaml, ct);
        
        _logger.LogDebug("Compiling sl3:\n{yaml}", yaml);
        localDriver.C3 = _c3Path;
        
        _logger.LogDebug("Temp directory: {outputDir}", TempDir);
        _driver = localDriver;

        // Each double the driver reports is wrapped in a ProgressMessage, and nothing is reported
        // when the caller passes no progress.
        var innerProgress = new Progress<double>();
        innerProgress.ProgressChanged += (sender, d) =>
        {
            progress?.Report(new ProgressMessage(d));
        };

        var result = await localDriver.Run(innerProgress, ct);
        
        
        
        return result!;
    }
    
    public void Dispose()
    {
        Cleanup();
    }

    public void Cleanup()
    {
        if (_driver == null) return;

        if (_driver.Sl3Path != null)
        {
            try
            {
                File.Delete(_driver.Sl3Path);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }
        
        if (TempDir != null && Directory.Exists(TempDir))
        {
            // When a simulation library was built, top-level .dll and .so files are kept and the
            // rest are deleted, so TempDir is still there for the caller to read. Otherwise the
            // whole directory is removed recursively.
            if (CompileSimulationDll)
            {
                // Delete all but dlls
                foreach (var file in Directory.GetFiles(TempDir).Where(f => !f.EndsWith(".dll") && !f.EndsWith(".so")))
                {
                    File.Delete(file);
                }

            }
            else
            {
                try
                {
                    Directory.Delete(TempDir, true);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
        }
    }
}
