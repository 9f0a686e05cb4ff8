/*
 * Runs every registered startup task once, in registration order, on the UI thread, and shows
 * their progress in the status bar. OnStartup only stores the arguments and schedules the run
 * without waiting. Callers that need the tasks finished must await StartupTasks, which is backed
 * by a completion source that is set after the loop. Shutdown is never held back by this manager.
 */
using System;
using Gemini;
using Gemini.Framework.Async;
using Gemini.Modules.StatusBar;
using Microsoft.Extensions.Logging;
using NullGuard;
using GarviZa.Properties;
using ELROLIA.Common.Framework;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using Util;

namespace GarviZa.Modules.Startup;

[NullGuard(ValidationFlags.Arguments | ValidationFlags.NonPublic | ValidationFlags.Properties)]
public class StartupManager : IStartupManager, IGuardShutdown
{
    private readonly ILogger<StartupManager> _logger;
    private readonly IStatusBar _statusBar;
    private readonly List<IStartupTask> _startupTasks;
    private string[] _args;
    /// <summary>
    /// Each task is awaited inside a try block, so this completion source is still completed when
    /// tasks throw.
    /// </summary>
    private readonly TaskCompletionSource _tcs = new();

    public Task StartupTasks { get; } 

    public StartupManager(IStatusBar statusBar, IEnumerable<IStartupTask> startupTasks)
    {
        _logger = Logging.GetLogger<StartupManager>();
        StartupTasks = _tcs.Task;
        _statusBar = statusBar;
        _startupTasks = startupTasks.ToList();
    }

    public Task OnStartup(string[] args)
    {
        _args = args;
        // OnStartup returns before any task runs, so _args must be assigned first because the
        // scheduled run reads it later.
        Execute.OnUIThreadAsync(RunStartupTasksAsync).FireAndForgetSafeAsync();
        return Task.CompletedTask;
    }

    private async Task RunStartupTasksAsync()
    {
        var progress = new Progress<string>();
        // Progress<string> raises ProgressChanged on the context captured when it is created, here
        // inside the UI-thread run, so each status text update reaches the status bar on that
        // thread.
        progress.ProgressChanged += ProgressOnProgressChanged;
        ((IProgress<string>)progress).Report(Resources.RunningTasks);
        foreach (var startupTask in _startupTasks)
        {
            try
            {
                _logger.LogDebug($"Running startup task {startupTask}");
                // Tasks run strictly one after another, in the order they were registered.
                await startupTask.OnStartup(_args, progress);
            }
            catch (Exception e)
            {
                // A failing task is logged and the others still run, so StartupTasks completes.
                _logger.LogError(e, "Task {t} threw an exception.", startupTask);
            }
        }

        // After the handler is detached, late reports from task progress no longer overwrite the
        // final Ready text set below.
        progress.ProgressChanged -= ProgressOnProgressChanged;
        _logger.LogDebug("Startup tasks completed.");
        _tcs.SetResult();
        _statusBar.Text = Resources.StatusReady;
    }

    private void ProgressOnProgressChanged(object sender, string s)
    {
        _statusBar.Text = s;
    }

    public Task<bool> CanShutdownAsync(CancellationToken ct = default)
    {
        return Task.FromResult(true);
    }
}
