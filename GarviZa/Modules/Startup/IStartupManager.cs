/*
 * OnStartup takes the startup arguments; StartupTasks exposes a Task that callers can await.
 */
namespace GarviZa.Modules.Startup;

public interface IStartupManager
{
    Task OnStartup(string[] args);
    Task StartupTasks { get; }
}
