using Protos.GarviZa;

namespace GarviZa.Modules.AppState;

/// <summary>
/// Tracks and persists transient UI state across app restarts such as
/// which project was last open, device serial number, and remembered COM port.
/// <see cref="AppState_DTO"/> is the DTO itself - no wrapper needed.
/// </summary>
public interface IAppState
{
    /// <summary>
    /// The backing DTO. All fields are <c>required</c>, so they are always
    /// initialised by the constructor.
    /// </summary>
    AppState_DTO State { get; }

    /// <summary>
    /// Resets all transient state fields (serial number, COM port id) to their
    /// default/empty values. Called during project open and before deploy.
    /// </summary>
    void Reset();

    /// <summary>
    /// Persists the current state to disk.
    /// Stamps <see cref="AppState_DTO.LastRunDate"/> with the current time before saving.
    /// </summary>
    void SaveState();
}
