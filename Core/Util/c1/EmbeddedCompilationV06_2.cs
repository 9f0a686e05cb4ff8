/*
 * Compiles logic source, given as a SsplogV06_Doc, raw text or an existing file path, by running
 * an external compiler process and loading the zip it writes next to the input as a CfgZipV06.
 * RunAsync resolves the working directory, input path and compiler output directory, writes the
 * input, builds the command line, turns matching stdout lines into progress reports and polls the
 * process until it exits or cancellation kills it. A non-zero exit, a missing zip or a load
 * failure becomes a CompileFailedException. The working directory is deleted afterwards only when
 * CleanUp is set.
 */
using System.Text.RegularExpressions;
using Util.Shared;

namespace Util.c1
{
    public class EmbeddedCompilationV06_2
    {
        /// <summary>
        /// Path to the compiler; one ending in .py is run through python.
        /// </summary>
        [MustNotBeNull] public string Compiler { get; set; } = "";
        /// <summary>
        /// Added as --compilerDir only when non-null.
        /// </summary>
        public string? Gcc { get; set; }
        /// <summary>
        /// When set, serves both as the working directory and as the compiler's --outdir; when
        /// null, a fresh temporary directory is used and its path is not stored back here.
        /// </summary>
        public string? OutputDir { get; set; }
        /// <summary>
        /// Input sources in priority order: SsplogDoc, then Ssplog, then SsplogPath; at least one
        /// must be set.
        /// </summary>
        public SsplogV06_Doc? SsplogDoc { get; set; }
        public string? Ssplog { get; set; }
        /// <summary>
        /// Also used as the write target when SsplogDoc or Ssplog is set, so that file is
        /// overwritten.
        /// </summary>
        public string? SsplogPath { get; set; }
        /// <summary>
        /// Cleanup temporary output and log file after compiling or failing.
        /// </summary>
        public bool CleanUp { get; set; }
        
        /// <summary>
        /// Logger named after the declaring type, found through reflection.
        /// </summary>
        private static readonly Logging.ILogger Log = Logging.Logging.GetLogger(System.Reflection.MethodBase.GetCurrentMethod()!.DeclaringType!);
        
        /// <summary>
        /// Throws InvalidOperationException when no input is set, OperationCanceledException when
        /// ct fires, and CompileFailedException for a non-zero exit, a missing zip or an unreadable
        /// zip.
        /// </summary>
        public async Task<CfgZipV06> RunAsync(string? extraArgs = null, IProgress<ProgressMessage>? progress = null, CancellationToken ct = default)
        {
            
            ct.ThrowIfCancellationRequested();

            var outputDir = OutputDir ?? Path.GetFullPath(GetTemporaryDirectory());

            var logicPath = SsplogPath ?? Path.Combine(outputDir, "logic.ssplog");
            var compileOutputDir = OutputDir ?? Path.Combine(outputDir, "output");

            // The output is looked for beside the input: /tmp/x/logic.ssplog gives
            // /tmp/x/logic.ssplog.zip.
            var zipPath = logicPath + ".zip";

            try
            {
                // When no source is set, the exception below still passes through the finally
                // block, so a created temporary directory is kept unless CleanUp is set.
                if (SsplogDoc != null)
                {
                    await using (var file = new StreamWriter(File.Create(logicPath)))
                    {
                        SsplogDoc.Write(file);
                    }   
                }
                else if (Ssplog !=  null)
                {
                    await File.WriteAllTextAsync(logicPath, Ssplog, ct);
                }
                else if (SsplogPath != null)
                {
                    logicPath = SsplogPath;
                }
                else
                {
                    throw new InvalidOperationException("Must specify either SsplogV06_Doc, Ssplog, or SsplogPath");
                }

                var args = $"\"{logicPath}\" --outdir \"{compileOutputDir}\"";

                if (Gcc != null)
                    args += $" --compilerDir \"{Gcc}\"";
                
                if (extraArgs != null)
                    args += $" {extraArgs}";

                System.Diagnostics.ProcessStartInfo startInfo;

                if (Compiler.EndsWith(".py"))
                {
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

                Log.Debug("Running compiler with args: " + args, nameof(RunAsync));

                var process = new System.Diagnostics.Process
                {
                    StartInfo = startInfo,
                    EnableRaisingEvents = true,
                };

                var r = new Regex("n[0,1][0-9]");

                // Without a document the node count defaults to 16, so each matching line adds
                // 1/32 and 32 matches report 1.0.
                var progressPerThing = 1.0/((double) 2 * (SsplogDoc?.Nodes.Count ?? 16));

                var currentProgress = 0.0;

                var errorOutput = "";
                var stdOutput = "";

                process.OutputDataReceived += (sender, eventArgs) =>
                {
                    // Null Data signals the end of the stream and is skipped.
                    if (eventArgs.Data == null) return;

                    var match = r.Match(eventArgs.Data);

                    if (match is { Success: true })
                    {
                        currentProgress += progressPerThing;

                        progress?.Report(new ProgressMessage(currentProgress));
                    }

                    Log.Debug(eventArgs.Data, nameof(RunAsync));
                    stdOutput += eventArgs.Data;
                };
                
                process.ErrorDataReceived += (sender, eventArgs) =>
                {
                    if (eventArgs.Data == null) return;
                    Log.Error(eventArgs.Data, nameof(RunAsync));
                    errorOutput += eventArgs.Data;
                };

                process.Start();
                // Reading may only begin after Start; draining both streams keeps a full pipe
                // buffer from stalling the compiler.
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();
                while (!process.HasExited)
                {
                    // Cancellation is checked after each delay, and the compiler is killed
                    // before the cancellation is thrown.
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

                if (process.ExitCode != 0)
                {
                    // The message carries both collected streams, with each stream's lines joined
                    // without line breaks.
                    throw new CompileFailedException("Compile failed with output:\nErrorOut:\n" + errorOutput +
                                                     "\nStdOut:\n" + stdOutput);
                }
                
                if (!File.Exists(zipPath)) throw new CompileFailedException("Failed to compile: zip did not exist at " + zipPath);

                try
                {
                    // Load failures are wrapped with the full exception text, including its stack
                    // trace.
                    return new CfgZipV06(File.OpenRead(zipPath));
                }
                catch (Exception e)
                {
                    throw new CompileFailedException($"Failed to new CfgZipV06(): {e}");
                }
            }
            finally
            {
                // Only outputDir is deleted, including a caller-supplied OutputDir; an SsplogPath
                // outside it remains.
                if (CleanUp)
                    Cleanup(outputDir);
            }
        }

        /// <summary>
        /// Tries a recursive delete; if the directory survives, deletes its top-level files one by
        /// one and leaves subdirectories. Delete errors are logged rather than thrown.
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
        private static string GetTemporaryDirectory()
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
