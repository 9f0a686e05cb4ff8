/*
 * Start reports success asynchronously; Stop ends the run and Stopped signals it.
 */
namespace GarviZa.Modules.OnlineMode.Commands;

internal interface IRunner
{
    Task<bool> Start();
    void Stop();
    event EventHandler Stopped;
}
