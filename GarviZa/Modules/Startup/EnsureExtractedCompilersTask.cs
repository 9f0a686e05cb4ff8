/*
 * Makes sure two compiler toolchains, LLVM 16 and llvm-mingw, are unpacked under the app data
 * folder at startup. For each one it downloads the .7z archive if it is missing and extracts it
 * with the bundled 7za.exe. Each toolchain is judged present by a few key binaries. A progress
 * dialog opens only when a toolchain needs work, and both extractions run as separate processes
 * that are awaited together. Once the dialog exists, the archives are deleted and the dialog is
 * closed even on failure, and any error is then rethrown.
 */
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using Gemini;
using Gemini.Framework.Dialogs;
using Microsoft.Extensions.Logging;
using GarviZa.Properties;

namespace GarviZa.Modules.Startup;

public class EnsureExtractedCompilersTask(
    ILogger<EnsureExtractedCompilersTask> logger,
    IDialogManager dialogManager,
    IAppInfo appInfo
) : IStartupTask
{
    private readonly ILogger<EnsureExtractedCompilersTask> _logger = logger;
    private readonly IDialogManager _dialogManager = dialogManager;
    private readonly IAppInfo _appInfo = appInfo;

    public async Task OnStartup(string[] args, IProgress<string> progress)
    {
        // The 7-Zip console executable shipped in the app directory performs both extractions.
        var sevenZip = Path.Combine(_appInfo.AppDir, @"7z\7za.exe");

        var tasks = new List<Task>();

        const string llvmBuildId = "LLVM-16.0.3";
        const string llvmMingwBuildId = "llvm-mingw";
        // Path.Combine with one argument returns it unchanged, so each archive path is the
        // toolchain folder path with ".7z" appended, e.g. folder "X" gives "X.7z".
        var llvm16Archive = Path.Combine(Util.Paths.Llvm16Folder + ".7z");
        var llvmMingwArchive = Path.Combine(Util.Paths.LlvmMingwFolder + ".7z");

        // Stays null when both toolchains are already present; the later cleanup keys off it, so
        // archives are removed and the dialog finished only when work was attempted.
        IProgressDialogController? progressDialogController = null;
        // Holds the failure so the dialog and archives can be cleaned up before it is rethrown.
        object? exception = null;

        try
        {
            try
            {
                // If any one of these five LLVM 16 binaries is missing, the whole archive is
                // extracted again.
                if (new[]
                    {
                        @"bin/clang.exe",
                        @"bin/clang-cl.exe",
                        @"bin/ld.lld.exe",
                        @"bin/llvm-objdump.exe",
                        @"bin/llvm-objcopy.exe"
                    }.Any(f => !File.Exists(Path.Combine(Util.Paths.Llvm16Folder, f))))
                {
                    // ??= lets whichever toolchain first needs work open the dialog, and the
                    // second step reuses it.
                    progressDialogController ??= _dialogManager.StartProgressDialogAsync();
                    progressDialogController.CurrentProgress = 0.1;

                    // An archive already on disk is reused and the download is skipped.
                    if (!File.Exists(llvm16Archive))
                    {
                        progressDialogController.Message = Resources.StatusFinishingInstallation;
                        await S3Helper.SaveToFile(
                            $"{SMCommandLineArgs.Instance.DownloadsUrl}/{llvmBuildId}.7z",
                            llvm16Archive
                        );
                        progressDialogController.CurrentProgress = 0.3;
                    }

                    // "x" extracts with the archive's internal paths kept, into AppDataFolder.
                    var psiLlvm16 = new ProcessStartInfo
                    {
                        FileName = sevenZip,
                        ArgumentList = { "x", llvm16Archive, $"-o{Util.Paths.AppDataFolder}" },
                        CreateNoWindow = true,
                        UseShellExecute = false,
                        RedirectStandardError = true,
                        RedirectStandardOutput = true,
                    };

                    _logger.LogInformation("Extracting: {exe} {args}", psiLlvm16.FileName, string.Join(" ", psiLlvm16.ArgumentList));
                    var llvm16Task = Process.Start(psiLlvm16);
                    if (llvm16Task is not null)
                    {
                        // Reading the redirected output and error asynchronously keeps the pipes
                        // drained, so 7-Zip cannot stall on a full buffer.
                        llvm16Task.BeginOutputReadLine();
                        llvm16Task.BeginErrorReadLine();
                        // The exit is not awaited here, so the llvm-mingw step can start while
                        // this extraction runs; if Process.Start returns null, nothing is waited
                        // on.
                        tasks.Add(llvm16Task.WaitForExitAsync());
                    }

                    progressDialogController.CurrentProgress = 0.5;
                }

                // llvm-mingw is judged present by its clang.exe alone.
                if (!File.Exists(Path.Combine(Util.Paths.LlvmMingwFolder, @"bin/clang.exe")))
                {
                    progressDialogController ??= _dialogManager.StartProgressDialogAsync();
                    progressDialogController.Message = Resources.StatusFinishingInstallation;

                    if (!File.Exists(Path.Combine(Util.Paths.LlvmMingwFolder + ".7z")))
                    {
                        await S3Helper.SaveToFile(
                            $"{SMCommandLineArgs.Instance.DownloadsUrl}/{llvmMingwBuildId}.7z",
                            llvmMingwArchive
                        );
                    }

                    progressDialogController.CurrentProgress = 0.7;

                    var psiLlvmMingw = new ProcessStartInfo
                    {
                        FileName = sevenZip,
                        ArgumentList = { "x", llvmMingwArchive, $"-o{Util.Paths.AppDataFolder}" },
                        CreateNoWindow = true,
                        UseShellExecute = false,
                        RedirectStandardError = true,
                        RedirectStandardOutput = true
                    };

                    _logger.LogInformation("Extracting: {exe} {args}", psiLlvmMingw.FileName, string.Join(" ", psiLlvmMingw.ArgumentList));
                    var llvmMingwTask = Process.Start(psiLlvmMingw);
                    if (llvmMingwTask is not null)
                    {
                        llvmMingwTask.BeginOutputReadLine();
                        llvmMingwTask.BeginErrorReadLine();
                        tasks.Add(llvmMingwTask.WaitForExitAsync());
                    }

                    progressDialogController.CurrentProgress = 0.9;
                }

                if (tasks.Any())
                {
                    // Both extraction processes are awaited together.
                    await Task.WhenAll(tasks);
                }
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Failed to extract compilers.");
                // Rethrown after logging so the outer catch records it for cleanup.
                throw;
            }
        }
        catch (Exception e)
        {
            exception = e;
        }

        if (progressDialogController is not null)
        {
            // Archives are deleted whether extraction succeeded or failed, so a later start
            // downloads them again.
            if (File.Exists(llvm16Archive))
            {
                File.Delete(llvm16Archive);
            }

            if (File.Exists(llvmMingwArchive))
            {
                File.Delete(llvmMingwArchive);
            }

            await Task.Delay(500); // so people can see it completed
            progressDialogController.CurrentProgress = 1.0; // Complete!
            await progressDialogController.FinishAsync();
        }

        if (exception is not null)
        {
            if (exception is Exception ex)
            {
                // Rethrowing through ExceptionDispatchInfo keeps the original stack trace.
                ExceptionDispatchInfo.Capture(ex).Throw();
            }

            throw (Exception)exception;
        }
    }
}
