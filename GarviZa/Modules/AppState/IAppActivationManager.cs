/*
 * Read-only view of whether the app counts as activated.
 */
namespace GarviZa.Modules.AppState
{
    public interface IAppActivationManager
    {
        bool IsActivated { get; }
    }
}
