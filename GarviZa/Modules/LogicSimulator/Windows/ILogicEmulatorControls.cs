/*
 * Playback controls for an emulator: play, pause, stop and reset, an adjustable time scale, tick
 * counters, variable reads and writes, and an asynchronous stop that carries an error message.
 */
using ELROLIA.Common.Protos.C3;

namespace GarviZa.Modules.LogicSimulator.Windows;

public interface ILogicEmulatorControls
{
    event EventHandler OnReset;

    long FastTicks { get; }
    long TicksMs { get; }

    bool Paused { get; }
    double TimeScale { get; set; }

    void Play();
    void Pause();
    void Stop();
    void Reset();

    uint GetVariableState(VariableDef var);
    void SetVariableState(VariableDef var, uint value);

    Task StopWithError(string message);
}
