/*
 * Compiles a SsplogV06_Doc by writing it to logic.ssplog in a working directory, running an
 * external compiler process on it and loading the resulting logic.ssplog.zip as a CfgZipV06.
 * RunAsync drives the whole path: it picks or creates the directory, builds the command line from
 * the Compiler and Gcc properties, turns stdout lines into progress reports and logs, and polls
 * until the process exits or cancellation kills it. After a successful load it marks each output
 * node whose matching document node uses pin 15 or 16. A finally block removes the working
 * directory unless KeepCompileData is set.
 */
using System.Text.RegularExpressions;
using Util.Shared;

namespace Util.c1
{
    public class EmbeddedCompilationV06
    {
        /// <summary>
        /// Resolved against the process working directory; a path ending in .py is launched through
        /// python instead of being run directly.
        /// </summary>
        [MustNotBeNull] public string Compiler { get; set; } = "./_compile/c1.exe";
        /// <summary>
        /// Passed to the compiler as the --compilerDir argument.
        /// </summary>
        [MustNotBeNull] public string Gcc { get; set; } = "./_compile/gcc_slim";
        /// <summary>
        /// When null, RunAsync creates a random temporary directory and stores its path here, so
        /// later runs on the same instance reuse that path.
        /// </summary>
        public string? OutputDir { get; set; }
        /// <summary>
        /// When false, the whole working directory, including one supplied through OutputDir, is
        /// deleted after every run, whether it succeeds or not.
        /// </summary>
        public bool KeepCompileData { get; set; }
        
        /// <summary>
        /// Logger named after the declaring type, found through reflection.
        /// </summary>
        private static readonly Logging.ILogger Log = Logging.Logging.GetLogger(System.Reflection.MethodBase.GetCurrentMethod()!.DeclaringType!);
        
        /// <summary>
        /// Throws ArgumentNullException for a null doc, OperationCanceledException when ct fires,
        /// and CompileFailedException for a non-zero exit, a missing zip or a zip that cannot be
        /// loaded.
        /// </summary>
        public async Task<CfgZipV06> RunAsync(SsplogV06_Doc doc, string? extraArgs = null, IProgress<ProgressMessage>? progress = null, CancellationToken ct = default)
        {
            if (doc == null) throw new ArgumentNullException(nameof(doc));

            ct.ThrowIfCancellationRequested();

            var outputDir = OutputDir ?? Path.GetFullPath(GetTemporaryDirectory());
            OutputDir = outputDir;
            // Needed when OutputDir was supplied or was removed by an earlier cleanup; for a
            // freshly created temporary directory it does nothing.
            Directory.CreateDirectory(outputDir);

            var inputPath = Path.Combine(outputDir, "logic.ssplog");

            var outputPath = Path.Combine(outputDir, "output");

            try
            {
                await using (var file = new StreamWriter(File.Create(inputPath)))
                {
                    doc.Write(file);
                }

                // The compiler writes into the output subdirectory, but the zip is read from
                // outputDir itself.
                var args = $"\"{inputPath}\" --compilerDir \"{Gcc}\" --outdir \"{outputPath}\"";

                if (extraArgs != null)
                    args += $" {extraArgs}";

                System.Diagnostics.ProcessStartInfo startInfo;

                if (Compiler.EndsWith(".py"))
                {
                    // The script path becomes python's first argument, followed by the same
                    // arguments a native compiler gets.
                    startInfo = new System.Diagnostics.ProcessStartInfo("python", $"\"{Compiler}\" {args}")
                    {
                        RedirectStandardOutput = true,
                        RedirectStandardError = true,
                        UseShellExecute = false,
                        CreateNoWindow = true,
                    };
                }
                else
                {
                    startInfo = new System.Diagnostics.ProcessStartInfo(Compiler, args!)
                    {
                        RedirectStandardOutput = true,
                        RedirectStandardError = true,
                        UseShellExecute = false,
                        CreateNoWindow = true,
                    };
                }

                var process = new System.Diagnostics.Process
                {
                    StartInfo = startInfo,
                    EnableRaisingEvents = true,    
                };


                // A stdout line counts as a progress step when it contains 'n', then 0, a comma or
                // 1, then a digit.
                var r = new Regex("n[0,1][0-9]");

                // Each matching line adds 1/(2 × node count): with 4 nodes each adds 0.125, so
                // eight matches report 1.0; with no nodes the step is positive infinity.
                var progressPerThing = 1.0/((double) 2 * doc.Nodes.Count);

                
                var currentProgress = 0.0;
                
                var errorOutput = "";
                var stdOutput = "";
                
                process.OutputDataReceived += (sender, eventArgs) => {
                    
                    if (eventArgs.Data != null && r.Match(eventArgs.Data) is { Success: true })
                    {
                        currentProgress += progressPerThing;
                        
                        progress?.Report(new ProgressMessage(currentProgress));
                    }
                    
                    
                    // A null Data marks the end of the stream, and appending it leaves stdOutput
                    // unchanged.
                    Log.Debug(eventArgs.Data!, nameof(RunAsync));
                    stdOutput += eventArgs.Data;
                };
                
                process.ErrorDataReceived += (sender, eventArgs) =>
                {
                    Log.Error(eventArgs.Data!, nameof(RunAsync));
                    
                    errorOutput += eventArgs.Data;
                };
                
                process.Start();
                
                // Asynchronous reading may only begin after Start; draining both streams keeps a
                // full pipe buffer from stalling the compiler.
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();

                // Exit is polled every 100 ms. Cancellation is checked after each delay, and the
                // compiler is killed before the cancellation is thrown.
                while (!process.HasExited)
                {
                    // The delay does not observe ct, so cancellation is noticed up to 100 ms late.
                    await Task.Delay(100);

                    if (ct.IsCancellationRequested)
                    {
                        try
                        {
                            process.Kill();
                        }
                        catch (Exception e)
                        {
                            Log.Error(e, nameof(RunAsync));
                        }
                        ct.ThrowIfCancellationRequested();
                    }
                }

                // Compile can fail and just put the output in stdOutput for some reason
                if (process.ExitCode != 0) {
                    // Fail with stdOutput in place of errorOutput if necessary
                    if (string.IsNullOrEmpty(errorOutput)) {
                        errorOutput = stdOutput;
                    }

                    throw new CompileFailedException("Compile failed:\n" + errorOutput);
                }

                // The zip is looked for next to the input file in outputDir, not inside the output
                // subdirectory passed as --outdir.
                var outputZip = Path.Join(outputDir, "logic.ssplog.zip");

                if (!File.Exists(outputZip)) throw new CompileFailedException("Failed to compile.");

                
                try
                {
                    // Any exception from loading the zip or marking relays is rethrown as
                    // CompileFailedException, whose message holds the full exception text.
                    var output = new CfgZipV06(File.OpenRead(outputZip));

                    // Iterate over output.Nodes, 
                    foreach (var cfgZipNodeInfoV06 in output.Nodes)
                    {
                        // Output nodes are matched to document nodes by NodeNumber; output nodes
                        // absent from the document are left unmarked.
                        var n = doc.Nodes.FirstOrDefault(n => n.NodeNumber == cfgZipNodeInfoV06.NodeNumber);
                    
                        if (n == null)
                            continue;
                    
                        // Does the SsplogV06_Node have p.PinNumber == 15 or p.PinNumber == 16?
                        if (n.IO.SelectMany(io=> io.Pins).Any(p => p.PinNumber == 15 || p.PinNumber == 16))
                        {
                            // The flag is only ever set to true here, never cleared.
                            cfgZipNodeInfoV06.CfgHasProgrammedRelays = true;    
                        }
                    }

                    return output;
                }
                catch (Exception e)
                {
                    throw new CompileFailedException($"Failed to compile: {e}");
                }
            }
            finally
            {
                // Runs after success, failure and cancellation alike.
                if (!KeepCompileData)
                {
                    Cleanup(outputDir);
                }
            }
        }

        /// <summary>
        /// Tries a recursive delete; if the directory survives, deletes its top-level files one by
        /// one and leaves subdirectories in place. Delete errors are logged rather than thrown, so
        /// cleanup does not replace the result or the exception already in flight.
        /// </summary>
        private static void Cleanup(string dir)
        {
            try
            {
                Directory.Delete(dir, true);
            }
            catch (Exception e)
            {
                Log.Error(e, nameof(Cleanup));
            }

            if (!Directory.Exists(dir))
                return;

            foreach (var file in Directory.GetFiles(dir))
            {
                try
                {
                    File.Delete(file);
                }
                catch (Exception e)
                {
                    Log.Error(e, nameof(Cleanup));
                }
            }
        }

        /// <summary>
        /// Retries random names under the system temp path until one does not exist, then creates
        /// that directory and returns its path.
        /// </summary>
        private string GetTemporaryDirectory()
        {
            while (true)
            {
                var tempDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                if (Directory.Exists(tempDirectory))
                {
                    continue;
                }

                Directory.CreateDirectory(tempDirectory);
                return tempDirectory;
            }
        }
    }
}
