/*
 * Runs a live radio diagnostic over a compiled multi-node project. The constructor records each
 * node's serial number by node index and adds one grid row per node. Opening starts a background
 * loop that reads packets from the monitor, keeps the latest packet and receive time per node, and
 * refreshes the grid. It also sends periodic reset commands over the monitor. Closing cancels the
 * loop and waits for it to end.
 */
using System.ComponentModel;
using System.Diagnostics;
using Caliburn.Micro;
using Gemini.Framework.Dialogs;
using NullGuard;
using Serial.Data;
using Serial.Data.Dsg;
using Serial.Data.V06.Dsg;
using Serial.V06;
using GarviZa.Modules.OnlineMode;
using GarviZa.Modules.OnlineMode.AdrFwUpgrade;
using GarviZa.Modules.OnlineMode.Views;
using GarviZa.Modules.ProjectManager;
using Util;

namespace GarviZa.Modules.Communication.RadioDiagnosticSimple;

public class RadioDiagnosticDialog : DialogBase
{
    public RadioDiagnosticGridViewModel Grid { get; }

    private bool _userRequestResetCounters;
    public bool UserRequestResetCounters
    {
        get => _userRequestResetCounters;
        set
        {
            if (_userRequestResetCounters == value) return;
            _userRequestResetCounters = value;
            // PropertyChanged is raised only when the value actually changes.
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(UserRequestResetCounters)));
        }
    }
    private readonly SimplifierMonitor2 _monitor;
    private readonly IDialogManager _dialogManager;
    private readonly CancellationTokenSource _cts;
    private readonly IdCollection _ids;
    private readonly RadioCrcCalculator _calculator;
    private Task? _onlineTask;
    private readonly DateTime[] _lastHeard;
    private readonly NormalOpPacket2[] _lastPkts;
    private RadioInfoNodes RadioInfoNodes { get; }

    public RadioDiagnosticDialog(ProjectViewModel project, SimplifierMonitor2 monitor, RadioCrcCalculator calculator)
    {
        if (project is null) throw new ArgumentNullException(nameof(project));
        if (monitor is null) throw new ArgumentNullException(nameof(monitor));
        if (calculator is null) throw new ArgumentNullException(nameof(calculator));
        _dialogManager = IoC.Get<IDialogManager>();
        _cts = new();
        _ids = new();
        RadioInfoNodes = new();
        // Both arrays hold 16 slots indexed by node index, so any node index of 16 or more throws
        // when stored.
        _lastHeard = new DateTime[16];
        _lastPkts = new NormalOpPacket2[16];

        if (!project.IsCompiled)
            throw new ArgumentException("Compile first.");

        if (project.Nodes.Count <= 1)
            throw new ArgumentException("Cannot run radio diagnostic on single node network.");

        Grid = new RadioDiagnosticGridViewModel();

        _monitor = monitor;
        _calculator = calculator;

        BottomButtons.Add(new CloseButton());

        foreach (var vm in project.Nodes)
        {
            _ids.ids[vm.NodeIndex] = vm.Node.Settings.SerialNumber;
            Grid.Nodes.Add(new OnlineNode(vm, null, null));
        }
    }

    public override async Task<bool> CanCloseAsync(CancellationToken ct = default)
    {
        // The token is cancelled before awaiting so the listen loop can end; closing always
        // returns true.
        _cts.Cancel();
        if (_onlineTask is null)
            return true;

        try
        {
            await _onlineTask;
        } catch (OperationCanceledException) {}

        return true;
    }

    protected override void OnOpened()
    {
        // The task is stored so CanCloseAsync can await it.
        _onlineTask = OnOpenedAsync(_cts.Token);
        _onlineTask.FireAndForgetSafeAsync();
    }

    private async Task OnOpenedAsync(CancellationToken stopToken)
    {
        try
        {
            var sw = Stopwatch.StartNew();
            var resetCountersTimer = Stopwatch.StartNew();
            int selectDbgDataCounter = 0;

            // The timing checks below run only when a packet arrives, so with no traffic neither
            // the grid nor the reset commands advance.
            await foreach (var update in _monitor.Listen(_calculator, _ids.ids.First(), stopToken))
            {
                _lastPkts[update.NodeIndex] = update;
                _lastHeard[update.NodeIndex] = DateTime.UtcNow;
                RadioInfoNodes.Update(update);
                // Grid refresh is throttled to one per 100 ms of packets, not one per packet.
                if (sw.ElapsedMilliseconds > 100)
                {
                    UpdateGui();
                    selectDbgDataCounter++;
                    // The counter resets after reaching 7, so the debug-data reset goes out on
                    // every seventh refresh, about every 700 ms under steady traffic.
                    if (selectDbgDataCounter > 6)
                    {
                        selectDbgDataCounter = 0;
                        await _monitor.SendPassiveCommand(PassiveCommandType.ResetNeighbourDBGData,
                            _calculator.Ids.ids[0].Actual,
                            repeatCount: 2);
                    }
                    sw.Restart();
                }

                // While the user keeps the option on, radio counters are reset at most once every
                // 10 seconds; the timer starts when the loop starts.
                if (UserRequestResetCounters && resetCountersTimer.ElapsedMilliseconds > 10000)
                {
                    await _monitor.SendPassiveCommand(PassiveCommandType.ResetRadioCounters,
                                                      _calculator.Ids.ids[0].Actual,
                                                      repeatCount: 5);
                    resetCountersTimer.Restart();
                }
            }
        }
        catch (OperationCanceledException)
        {
        }
        catch (IOException)
        {
            // On a lost connection the error is shown, then the first bottom button is clicked;
            // the constructor adds only a CloseButton.
            await _dialogManager.ShowMonitorDisconnectedError();
            BottomButtons.FirstOrDefault()?.Click();
        }
    }

    private void UpdateGui()
    {
        foreach (var node in Grid.Nodes)
        {
            // Nodes not heard yet pass a null packet slot and a default DateTime.
            node.Update(RadioInfoNodes.nodes[node.NodeIndex], _lastHeard[node.NodeIndex], _lastPkts[node.NodeIndex]);
        }
    }

    public void ResetMaxTimeouts()
    {
        foreach (var node in Grid.Nodes)
        {
            foreach (var link in node.Links)
            {
                // Both the current and the longest timeout go back to 1 for every link on every
                // node.
                link.LongestTimeout = link.CurrentTimeout = 1;
            }
        }
    }
}
