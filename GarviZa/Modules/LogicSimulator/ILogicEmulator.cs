/*
 * Emulator contract that is advanced by Tick calls and can be reset. It adds a Restarted event,
 * tick counters, a radio flag and packet queue, a memory map and a controls object to the variable
 * access and online nodes from ILogicEmulatorSignals.
 */
using GarviZa.Modules.LogicSimulator.Windows;
using GarviZa.Modules.OnlineMode;
using ELROLIA.Common.Protos.C3;
using Util.c3.EmulInterface;
using EmulMemoryMap = Util.c2.EmulMemoryMap;

namespace GarviZa.Modules.LogicSimulator;

public interface ILogicEmulator : IDisposable, ILogicEmulatorSignals
{
    public event EventHandler Restarted;

    public long FastTicks { get; }
    public long TicksMs { get; }

    void Tick(int count);
    void Reset();
    void UpdateOnlineNodeSignals();

    public bool CheckRadio { get; set; }
    EmulMemoryMap EmulMemoryMap { get; }
    Queue<RadioNormalPacket> PacketFifo { get; }

    ILogicEmulatorControls Controls { get; }
}
