/*
 * Runs the c3 compiler on an .sl3 input as a child process, either a native executable or a .py
 * script through a Python interpreter. Run builds the command line from the properties, captures
 * stdout and stderr line by line, waits for exit, then looks in OutputDirectory for the result zip
 * and the simulation library. The capture buffers belong to the instance and are never cleared, so
 * they accumulate across every Run on the same object.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using Microsoft.Extensions.Logging;
using ELROLIA.Common.Framework;
using ELROLIA.Common.Util;

namespace ELROLIA.Common.Firmware;

public class C3CompilerDriver
{
    /// <summary>
    /// The default directory is kind of sketchy
    /// </summary>
    public const string C3Python = @"../../../../../src002-104-compileriii\c3.py";
    private ILogger<C3CompilerDriver> _logger = Logging.GetLogger<C3CompilerDriver>();


    public string Sl3Path { get; set; }
    public string Llvm { get; set; } = DefaultPaths.Llvm16Folder;
    public string Mingw { get; set; } = DefaultPaths.LlvmMingwFolder;
    public string OutputDirectory { get; set; } = @"./output";

    public ProcessStartInfo StartInfo { get; private set; }


    private readonly StringBuilder _outputStringBuilder = new StringBuilder();
    private readonly StringBuilder _errorOutputStringBuilder = new StringBuilder();

    public string CompilerOutput => _outputStringBuilder.ToString();
    public string CompilerErrorOutput => _errorOutputStringBuilder.ToString();


    public string? C3 { get; set; }


    /// <summary>
    /// Used in CLI search
    /// </summary>
    public int ParallelCompilations { get; set; } = 1;

    public bool SkipEmb { get; set; }
    public bool SkipEmul { get; set; }

    public C3CompilerDriver() {
    }

    public C3CompilerDriver(string outDir, string sl3Path) {
        OutputDirectory = outDir;
        Sl3Path = sl3Path;
    }

    public C3CompilerDriver(string sl3Path) {
        Sl3Path = sl3Path;
    }

    /// <summary>
    /// Example: Sl3Path a.sl3 and ParallelCompilations 4 on Windows with default folders give
    /// "a.sl3" -j4 -m "full mingw path" -c "full llvm path" -o "./output". OutputDirectory is
    /// passed unresolved, so it is read relative to the child's working directory.
    /// </summary>
    private string MakeArgs() {
        string arg = $"\"{Sl3Path}\"";

        if (ParallelCompilations > 1) arg += $" -j{ParallelCompilations}";

        if (OS.IsWindows) {
            if (!string.IsNullOrWhiteSpace(Mingw)) arg += " -m \"" + Path.GetFullPath(Mingw) + "\"";
        }

        if (!string.IsNullOrWhiteSpace(Llvm)) arg += " -c \"" + Path.GetFullPath(Llvm) + "\"";
        if (!string.IsNullOrWhiteSpace(OutputDirectory)) arg += " -o \"" + OutputDirectory + "\"";

        if (SkipEmb) arg += " --no_emb";
        if (SkipEmul) arg += " --no_emul";

        return arg;
    }

    private ProcessStartInfo MakeStartInfoExe() {
        if (C3 == null || !Path.Exists(C3)) throw new FileNotFoundException("C3 not found.", C3);
        return new ProcessStartInfo(C3, MakeArgs()) {
            UseShellExecute = false,
            CreateNoWindow = true,
            RedirectStandardOutput = true, RedirectStandardError = true
        };
    }


    /// <summary>
    /// Returns the start info for running c3 as a .py script.  
    /// Normally, you do NOT want to use this method.
    /// </summary>
    private ProcessStartInfo MakeStartInfoPython() {
        string arg = MakeArgs();

        if (C3 == null || !Path.Exists(C3)) throw new InvalidOperationException("C3 was null.");
        if (!C3.EndsWith(".py")) throw new InvalidOperationException("C3 was not a .py file.");
        // The script path goes first so the interpreter runs it with the compiler arguments after
        // it.
        arg = $"\"{C3}\" {arg}";

        string pythonPath = @"C:\bin\pyvirtualenvs\py3.13-std1\Scripts/python.exe";
        
        return new ProcessStartInfo() {
            FileName = pythonPath,
            Arguments = arg,
            UseShellExecute = false,
            CreateNoWindow = true,
            RedirectStandardOutput = true, RedirectStandardError = true
        };
    }

    /// <summary>
    /// A C3 ending in .py runs through MakeStartInfoPython; anything else must be an existing
    /// executable. A Win32Exception from starting the process is returned in the result instead of
    /// thrown. A cancelled token makes the wait throw, but nothing here stops the process.
    /// </summary>
    public async Task<C3CompilerDriverResult> Run(IProgress<double>? progress = null,
                                                  CancellationToken ct = default) {
        if (!File.Exists(Sl3Path)) throw new InvalidOperationException("Sl3 doc not found: " + Sl3Path);
        if (C3 == null) throw new InvalidOperationException("C3 path (py or exe) not set.");


        if (C3.EndsWith(".py")) {
            StartInfo = MakeStartInfoPython();
        }
        else {
            StartInfo = MakeStartInfoExe();
        }


        Process? process;
        try {
            process = Process.Start(StartInfo);
        }
        catch (Win32Exception ex) {
            return new C3CompilerDriverResult {
                Exception = ex,
            };
        }


        if (process == null) throw new InvalidOperationException($"Failed to start process: {StartInfo}");
        process.EnableRaisingEvents = true;

        // Handlers are attached before reading begins, so the first lines already reach the
        // buffers.
        process.ErrorDataReceived += ProcessOnErrorDataReceived;
        process.OutputDataReceived += ProcessOnOutputDataReceived;
        process.BeginErrorReadLine();
        process.BeginOutputReadLine();
        var sw = Stopwatch.StartNew();

        _logger.LogDebug("C3 compilation args: {args}", StartInfo.Arguments);
        await process.WaitForExitAsync(ct);
        string stdout = CompilerOutput;
        string stderr = CompilerErrorOutput;

        sw.Stop();
        _logger.LogInformation("C3 compilation finished. Exit code: {exitCode}.", process.ExitCode);
        _logger.LogInformation("StdOut:\n{stdOut}", stdout);
        _logger.LogInformation("StdErr:\n{stdErr}", stderr);
        var result = new C3CompilerDriverResult {
            ExitCode = process.ExitCode,
            Exception = null,
            ResultZipPath = Path.Combine(OutputDirectory ?? "", "result_s000.zip"),
            ProcessErrorOutput = CompilerErrorOutput,
            ProcessStandardOutput = CompilerOutput,
            TimeTaken = sw.Elapsed
        };

        // The result zip has a fixed name. ResultZipPath is kept only if that file exists, and
        // then it is loaded.
        if (!File.Exists(result.ResultZipPath)) {
            result.ResultZipPath = null;
        }
        else {
            result.ResultZip = C3ResultZip.Load(result.ResultZipPath);
        }

        string simulLinux = Path.Combine(OutputDirectory ?? "", "simulation.so");
        if (File.Exists(simulLinux)) result.SimulationDll = simulLinux;

        // The .dll is checked after the .so, so when both exist the Windows library is reported.
        string simulWindows = Path.Combine(OutputDirectory ?? "", "simulation.dll");
        if (File.Exists(simulWindows)) result.SimulationDll = simulWindows;
        return result;
    }

    private void ProcessOnOutputDataReceived(object sender, DataReceivedEventArgs e) {
        // Empty lines are dropped, so blank lines in the compiler output do not appear in the
        // captured text.
        if (string.IsNullOrEmpty(e.Data)) return;
        _outputStringBuilder.AppendLine(e.Data);
    }

    private void ProcessOnErrorDataReceived(object sender, DataReceivedEventArgs e) {
        if (string.IsNullOrEmpty(e.Data)) return;
        _errorOutputStringBuilder.AppendLine(e.Data);
    }
}

public class C3CompilerDriverResult
{
    public int ExitCode { get; set; }
    /// <summary>
    /// Set only when the process could not be started; ExitCode then stays 0, so check Exception
    /// before trusting ExitCode.
    /// </summary>
    public Exception? Exception { get; set; }

    public string? ResultZipPath { get; set; }

    public string ProcessErrorOutput { get; set; }
    public string ProcessStandardOutput { get; set; }
    public C3ResultZip? ResultZip { get; set; }

    /// <summary>
    /// Path of the simulation library, set only if one was found in the output directory.
    /// </summary>
    public string? SimulationDll { get; set; }
    
    /// <summary>
    /// Time taken to run the compiler. This doesnt include
    /// additional processing e.g. to build emul interface, extract DSG, or read the firmware hexes
    /// </summary>
    public TimeSpan TimeTaken { get; set; }
}
