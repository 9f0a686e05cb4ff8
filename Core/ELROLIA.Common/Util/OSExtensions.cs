/*
 * Runs external programs with both output streams redirected, either blocking and returning
 * standard output, or asynchronously returning the exit code and both streams, and also offers
 * platform and architecture checks. Both runners launch the child through one shared helper that
 * builds the redirected start info.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Util.Exceptions;

namespace ELROLIA.Common.Util
{
    public static class OS
    {
        public static bool IsWindows => RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
        public static bool IsMacOS => RuntimeInformation.IsOSPlatform(OSPlatform.OSX);
        public static bool IsLinux => RuntimeInformation.IsOSPlatform(OSPlatform.Linux);
        public static bool IsLinuxArm64 => IsLinux && RuntimeInformation.ProcessArchitecture == Architecture.Arm64;
        public static bool IsLinuxAmd64 => IsLinux && RuntimeInformation.ProcessArchitecture == Architecture.X64;
        /// <summary>
        /// Blocks until the child exits and returns only its standard output; the exit code and the
        /// stderr text are not reported to the caller.
        /// </summary>
        public static string RunCommand(string program, string arguments)
        {
            // Stdout is drained fully before waiting and stderr is drained in the background and
            // discarded, so the child cannot block on a full pipe.
            using var process = StartProcess(program, arguments);
            var errorTask = process.StandardError.ReadToEndAsync();
            var output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            errorTask.GetAwaiter().GetResult();
            return output;
        }
        public static async Task<RunCommandResult> RunCommandAsync(
            string program,
            string arguments,
            CancellationToken ct = default)
        {
            var sbOutput = new StringBuilder();
            var sbError = new StringBuilder();

            // Checked before launch, so an already cancelled token starts no process at all.
            ct.ThrowIfCancellationRequested();

            using var process = StartProcess(program, arguments);

            // Each received line is appended with a trailing newline; the handlers are attached
            // before the asynchronous line reads begin.
            process.OutputDataReceived += (sender, args) => sbOutput.AppendLine(args.Data);
            process.ErrorDataReceived += (sender, args) => sbError.AppendLine(args.Data);

            process.BeginOutputReadLine();
            process.BeginErrorReadLine();

            try
            {
                await process.WaitForExitAsync(ct);
            }
            catch (OperationCanceledException)
            {
                // On cancellation the child is killed before the exception is rethrown, so the
                // caller sees the cancellation and the child does not keep running.
                process.Kill();
                throw;
            }
            // Cancellation that arrives after the wait has already completed also kills the
            // process, but the result is still returned instead of throwing.
            if (ct.IsCancellationRequested)
            {
                process.Kill();
            }

            return new RunCommandResult(
                process.ExitCode,
                sbOutput.ToString(),
                sbError.ToString());
        }

        private static Process StartProcess(string program, string arguments)
        {
            // Shell execution is off because stream redirection requires it, and no console window
            // is created for the child.
            var processStartInfo = new ProcessStartInfo
            {
                FileName = program,
                Arguments = arguments,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
                CreateNoWindow = true,
            };

            return Process.Start(processStartInfo) ?? throw new UnexpectedNullException("Process was not created");
        }
    }

    public record RunCommandResult(
        int ExitCode,
        string StandardOutput,
        string StandardError
    );
}
