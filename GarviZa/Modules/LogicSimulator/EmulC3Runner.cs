using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Gemini.Framework.Dialogs;
using GarviZa.Data.Logic;
using GarviZa.Data.Logic.Blocks;
using GarviZa.Modules.ProjectManager;
using ELROLIA.Common.IO.Online.Simulation;
using ELROLIA.Common.Protos.C3;

namespace GarviZa.Modules.OnlineMode;

/// <summary>
/// Simulation mode: runs the project's compiled simulation library in real time in the background
/// and shows each simulated node's logic memory like an online node. Emulated inputs are driven by
/// the voltages of their pins.
/// </summary>
public class EmulC3Runner : OnlineModeRunner
{
    /// <summary>
    /// Sixteen fast ticks make one millisecond.
    /// </summary>
    private const int FastTicksPerMs = 16;

    private readonly IDialogManager _dialogManager;
    private readonly SimulationDllWrapper _dll;
    private readonly SimulationSystem _system;
    private readonly object _lock = new();
    private readonly Dictionary<OnlineNode, Dictionary<VariableDef.Types.STORAGE, Memory<byte>>> _nodeStorages = new();
    private readonly Dictionary<InputPin, OutputPin> _copiedVoltages = new();

    public override OnlineModeType Mode => OnlineModeType.Emulator;

    public EmulC3Runner(IDialogManager dialogManager, ProjectViewModel project, SimulationDllWrapper dll)
        : base(dialogManager, project)
    {
        _dialogManager = dialogManager ?? throw new ArgumentNullException(nameof(dialogManager));
        _dll = dll ?? throw new ArgumentNullException(nameof(dll));
        // The project is one simulated system, whose node indices are the project's.
        _system = dll.GetMemoryMapForSystem(0);
        // The storages are slices of the simulated nodes' CPU1 memory, the same members the USB
        // online mode reads from a node.
        foreach (var node in Nodes.Values)
        {
            var memMap = _system.NodeMemoryMaps[node.NodeIndex];
            var dict = new Dictionary<VariableDef.Types.STORAGE, Memory<byte>>
            {
                [VariableDef.Types.STORAGE.Input] = memMap.GetMemory("cpu1.my_data"),
                [VariableDef.Types.STORAGE.RadioRx] = memMap.GetMemory("cpu1.common2.radio_mems.mem"),
                [VariableDef.Types.STORAGE.NonsafeRadioRx] = memMap.GetMemory("cpu1.nonsafe_mems.radio_mems.mem"),
                [VariableDef.Types.STORAGE.SimpleCanRx] = memMap.GetMemory("cpu1.common2.simplecan_mems.mem"),
                [VariableDef.Types.STORAGE.NonsafeSimpleCanRx] = memMap.GetMemory("cpu1.nonsafe_mems.simplecan_mems.mem"),
                [VariableDef.Types.STORAGE.GbcRx] = memMap.GetMemory("cpu1.common2.gbc_mems.rx"),
                [VariableDef.Types.STORAGE.NonsafeGbcRx] = memMap.GetMemory("cpu1.nonsafe_mems.gbc_mems.rx"),
            };
            dict[VariableDef.Types.STORAGE.InputRead] = dict[VariableDef.Types.STORAGE.Input];
            _nodeStorages[node] = dict;
        }
    }

    protected override async Task<bool> StartOverride()
    {
        try
        {
            _dll.InitApplication();
            _dll.RunSystemsUntilReady();
        }
        catch (InvalidOperationException e)
        {
            _dll.Dispose();
            await _dialogManager.ShowErrorMessage(e.Message);
            return false;
        }
        return true;
    }

    protected override async Task RunBackground(CancellationToken stopToken)
    {
        var sw = Stopwatch.StartNew();
        long ticksDone = 0;
        try
        {
            while (!stopToken.IsCancellationRequested)
            {
                // Runs as many fast ticks as real time has passed since the last step.
                var ticksDue = sw.ElapsedMilliseconds * FastTicksPerMs;
                lock (_lock)
                {
                    if (stopToken.IsCancellationRequested) break;
                    foreach (var (input, output) in _copiedVoltages)
                    {
                        WriteVoltage(input, _system.NodeSimulMaps[NodeIndexOf(output.Block)].Read<uint>($"io_pin_mv[{output.PinNumber - 1}]") / 1000.0);
                    }
                    _dll.RunSystems((uint)(ticksDue - ticksDone));
                    _system.CopyGlobalMemories();
                }
                ticksDone = ticksDue;
                await Task.Delay(10, stopToken);
            }
        }
        finally
        {
            // However the simulation ends, the library is freed once no step runs any more.
            lock (_lock)
            {
                _dll.Dispose();
            }
        }
    }

    protected override void OnGuiUpdateTick()
    {
        lock (_lock)
        {
            if (_dll.IsDisposed) return;
            foreach (var (node, storage) in _nodeStorages)
            {
                node.Connected = true;
                node.UpdateVarsNoAge(storage);
                node.UpdateStatusFlagsFromInternalSignals(storage[VariableDef.Types.STORAGE.InputRead].Span);
            }
        }
    }

    /// <summary>
    /// From now on the input pin follows the voltage of the output pin; a null output stops that.
    /// </summary>
    public void CopyVoltage(OutputPin? output, InputPin input)
    {
        lock (_lock)
        {
            if (output == null) _copiedVoltages.Remove(input);
            else _copiedVoltages[input] = output;
        }
    }

    public void SetNodeInputVolt(InputPin pin, double voltage)
    {
        lock (_lock)
        {
            WriteVoltage(pin, voltage);
        }
    }

    private void WriteVoltage(InputPin pin, double voltage)
    {
        if (_dll.IsDisposed) return;
        var nodeIndex = NodeIndexOf(pin.Block);
        // The pin's ADC reading is calculated from the voltage written here.
        _system.SetHowToSimulatePinAdc(nodeIndex, pin.PinNumber - 1, PinAdcSimulationMode.CalculateFromVoltage);
        _system.SetNodeInputVolt(nodeIndex, pin.PinNumber - 1, voltage);
    }

    private int NodeIndexOf(LogicBlock block) => Nodes.Values.First(n => n.Node.Node == block.Node).NodeIndex;

    public override void Dispose()
    {
        base.Dispose();
        // Waits for a running step to end before the library is freed.
        lock (_lock)
        {
            _dll.Dispose();
        }
    }
}
