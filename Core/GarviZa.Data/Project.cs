/*
 * Holds a project's settings, passwords, CAN networks and ordered node list, and compiles them
 * into a document for download. Changes to the node list attach or detach nodes, subscribe to
 * their logic changes and renumber them. Settings changes, CAN network changes and node logic
 * changes all funnel into RaiseLogicChanged, which NotifyLogicChange can mute. GenerateSl3 mutes
 * those events, renames signals, and has each node and each CAN gateway write into a shared
 * context. Only if that all succeeds does it hash the document and rebuild node settings.
 * GetFlasherOptions then reads a successful context to build flashing options with per-gateway
 * configs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Microsoft.Extensions.Logging;
using GarviZa.Data.Logic;
using GarviZa.Data.Properties;
using ELROLIA.Common.Dsg.Generated;
using ELROLIA.Common.Framework;
using ELROLIA.Common.Firmware;
using ELROLIA.Common.Firmware.Sl3;
using ELROLIA.Common.IO.Flashing;
using ELROLIA.Common.Util;
using Util;
using _main = ELROLIA.Common.Dsg.Generated._main;

namespace GarviZa.Data;

public class Project : INotifyPropertyChanged
{
    private readonly ILogger _logger = ELROLIA.Common.Framework.Logging.GetLogger<Project>();
    /// <summary>
    /// The nodes this project has hooked into. It is compared with _nodes on every collection
    /// change to find added and removed nodes, since the handler does not read that from the event
    /// args.
    /// </summary>
    private readonly List<Node> _currentlySubscribed = [];
    private readonly ObservableCollection<Node> _nodes = [];
    public string Name => Settings.ProjectName;

    public ProjectSettings Settings
    {
        get => _settings ?? throw new InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Data.ProjectSettings GarviZa.Data.Project::Settings()' is null.");
        set
        {
            if (value == null)
            {
                throw new ArgumentNullException("value", "[NullGuard] Cannot set the value of property 'GarviZa.Data.ProjectSettings GarviZa.Data.Project::Settings()' to null.");
            }
            // Assigning an equal object is a no-op, so no events fire.
            if (Object.Equals(_settings, value))
            {
                return;
            }
            _settings = value;
            // Name is read from Settings, so its change is announced too. OnSettingsChanged also
            // raises LogicChanged.
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Name)));
            OnSettingsChanged();
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Settings)));
        }
    }

    private ProjectSettings _settings = new ProjectSettings();
    public PasswordContainer PasswordContainer
    {
        get => _passwordContainer ?? throw new InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Data.PasswordContainer GarviZa.Data.Project::PasswordContainer()' is null.");
        set
        {
            if (value == null)
            {
                throw new ArgumentNullException("value", "[NullGuard] Cannot set the value of property 'GarviZa.Data.PasswordContainer GarviZa.Data.Project::PasswordContainer()' to null.");
            }
            if (Object.Equals(_passwordContainer, value))
            {
                return;
            }
            _passwordContainer = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(PasswordContainer)));
        }
    }

    private PasswordContainer _passwordContainer = new PasswordContainer();

    public CANNetworksDefinition CANNetworks
    {
        get => _canNetworks ?? throw new InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Data.CANNetworksDefinition GarviZa.Data.Project::CANNetworks()' is null.");
        set
        {
            if (value == null)
            {
                throw new ArgumentNullException("value", "[NullGuard] Cannot set the value of property 'GarviZa.Data.CANNetworksDefinition GarviZa.Data.Project::CANNetworks()' to null.");
            }
            if (Object.Equals(_canNetworks, value))
            {
                return;
            }
            _canNetworks = value;
            OnCANNetworksChanged();
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(CANNetworks)));
        }
    }

    /// <summary>
    /// Default holds one SimpleCAN network at the _500 baud rate.
    /// </summary>
    private CANNetworksDefinition _canNetworks = new CANNetworksDefinition
        {
            Networks =
            {
                new SimpleCANNetworkConfiguration
                {
                    NetworkName = "SimpleCAN",
                    NetworkDescription = Resources.DefaultSimpleCANNetworkDescription,
                    Baudrate = Protos.GarviZa.CanBaudRate._500,
                }
            }
        };

    private void OnCANNetworksChanged()
    {
        RaiseLogicChanged();
    }

    /// <summary>
    /// When false, RaiseLogicChanged drops its events. GenerateSl3 switches it off while compiling
    /// and restores the old value afterwards.
    /// </summary>
    private bool _notifyLogicChange = true;

    public bool NotifyLogicChange
    {
        get => _notifyLogicChange;
        set
        {
            if (_notifyLogicChange == value)
            {
                return;
            }
            _notifyLogicChange = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(NotifyLogicChange)));
        }
    }

    public IList<Node> Nodes => _nodes ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Collections.Generic.IList`1<GarviZa.Data.Node> GarviZa.Data.Project::Nodes()' is null.");

    /// <summary>
    /// Txer and TxerAndListener nodes count here. Listeners keeps only pure Listener nodes, so a
    /// TxerAndListener node appears in TxingNodes alone.
    /// </summary>
    public IEnumerable<Node> TxingNodes => Nodes.Where(static (Node n) => n.Settings.NodeType is Protos.GarviZa.NodeType.Txer or Protos.GarviZa.NodeType.TxerAndListener) ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Collections.Generic.IEnumerable`1<GarviZa.Data.Node> GarviZa.Data.Project::TxingNodes()' is null.");

    public IEnumerable<Node> Listeners => Nodes.Where(static (Node n) => n.Settings.NodeType == Protos.GarviZa.NodeType.Listener) ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Collections.Generic.IEnumerable`1<GarviZa.Data.Node> GarviZa.Data.Project::Listeners()' is null.");

    public IEnumerable<LogicBlock> Blocks => Nodes.SelectMany(static (Node n) => n.LogicContainer.Pages).SelectMany(static (LogicPage p) => p.Logic.Blocks) ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Collections.Generic.IEnumerable`1<GarviZa.Data.Logic.LogicBlock> GarviZa.Data.Project::Blocks()' is null.");

    /// <summary>
    /// Node count plus one, e.g. 3 nodes give 4.
    /// </summary>
    public double RadioFrameTimeV07Small => Nodes.Count + 1;

    public event PropertyChangedEventHandler? PropertyChanged;
    public event EventHandler? LogicChanged;
    public event EventHandler? SettingsChanged;
    public event NotifyCollectionChangedEventHandler? NodesCollectionChanged;

    public Project()
    {
        _nodes.CollectionChanged += NodesCollectionChangedHandler;
    }

    private void OnSettingsChanged()
    {
        SettingsChanged?.Invoke(this, EventArgs.Empty);
        RaiseLogicChanged();
    }

    private void NodesCollectionChangedHandler(object? sender, NotifyCollectionChangedEventArgs e)
    {
        // ToList fixes the set of removed nodes before the loops below change
        // _currentlySubscribed, which a lazy query would still be reading.
        var list = _currentlySubscribed
            .Where(n => !_nodes.Contains(n))
            .ToList();

        foreach (var item in _nodes.Where(n => !_currentlySubscribed.Contains(n)).ToList())
        {
            // The back-reference and subscription are set only for nodes not yet in
            // _currentlySubscribed, so a node is never subscribed twice.
            item.Project = this;
            item.LogicChanged += NodeLogicChanged;
            _currentlySubscribed.Add(item);
        }

        foreach (var item in list)
        {
            item.Project = null;
            _currentlySubscribed.Remove(item);
            item.LogicChanged -= NodeLogicChanged;
        }

        // Listeners see the change before renumbering runs, so during this event node numbers
        // still reflect the old order.
        NodesCollectionChanged?.Invoke(this, e);
        RaiseLogicChanged();

        // Renumbers all nodes from 1 in list order after every change, e.g. removing the first of
        // three nodes turns numbers 2 and 3 into 1 and 2.
        var nodeCount = 1;
        foreach (var node in Nodes)
        {
            node.Settings.NodeNumber = nodeCount;
            nodeCount++;
        }
    }

    private void NodeLogicChanged(object? sender, EventArgs e)
    {
        RaiseLogicChanged();
    }

    /// <summary>
    /// Depth-first walk in which a block's upstream blocks, found through its enabled inputs, are
    /// named before the block itself. A chain A to B to C with the counter at 1 gets names ending
    /// _1, _2, _3. The block is added to done before recursing, which stops cycles. In a cycle, the
    /// block reached first is named last.
    /// </summary>
    private void RecursiveRefreshSignalNames(LogicBlock block, ref int idCounter, List<LogicBlock> done)
    {
        if (done.Contains(block))
        {
            return;
        }

        done.Add(block);

        // we want to make sure all the dependent blocks are done before the current block.
        foreach (var input in block.EnabledInputs)
        {
            var dependency = input.Connection?.From.Block;
            if (dependency != null)
            {
                RecursiveRefreshSignalNames(dependency, ref idCounter, done);
            }
        }

        // now do the block itself
        var signalName = $"{block.SignalNameGenerator}_{idCounter}";
        block.SetSignalName(signalName);

        idCounter++;
    }

    public void RefreshSignalNames()
    {
        // One counter shared by all nodes, so numbers keep rising through the project instead of
        // restarting per node.
        var idCounter = 1;
        var done = new List<LogicBlock>();

        // we do network by network, to make it a little cleaner numbering
        // also, signals can't cross node boundaries anyway.
        foreach (var node in Nodes)
        {
            // find all blocks that have at least one output, and all those outputs go to zero blocks.
            // those are sinks in the signal graph and are therefore where we want to start.
            var sinks = node.Blocks
                .Where(b => !b.EnabledOutputs.Any() || b.EnabledOutputs.All(o => !o.Connections.Any()))
                .ToList();

            // got no sinks? signals may be unused or node unused. either case, do nothing.
            if (sinks.Count == 0)
            {
                continue;
            }

            // loop through sinks in a stable order
            foreach (var sink in sinks.OrderBy(o => o.GetHash()))
            {
                RecursiveRefreshSignalNames(sink, ref idCounter, done);
            }

            // ok, now we have gone through all of the sinks and counted down to where those sinks' dependencies are named.
            // but there may be more, because there may be multiple sinks that are not connected, or signals that don't
            // terminate in a sink or are part of a loop. we now have to go through everything left.
            var toBeDone = node.Blocks.Except(done).ToList();
            if (toBeDone.Count <= 0)
            {
                continue;
            }

            foreach (var block in toBeDone)
            {
                RecursiveRefreshSignalNames(block, ref idCounter, done);
            }
        }
    }

    public C3CompilationContext GenerateSl3(BinCollection bincoll)
    {
        if (bincoll == null)
        {
            throw new ArgumentNullException("bincoll", "[NullGuard] bincoll is null.");
        }
        // Slot time in ms per radio mode: 1 for V07XSmall and 3 for the others. An unknown mode
        // throws before any other work.
        var compilationSlavetimeMs = Settings.RadioMode switch
        {
            Protos.GarviZa.ProjectNetworkRadioMode.V07Small => 3,
            Protos.GarviZa.ProjectNetworkRadioMode.V07XSmall => 1,
            Protos.GarviZa.ProjectNetworkRadioMode.Ank24Small => 3,
            Protos.GarviZa.ProjectNetworkRadioMode.Ank24Normal => 3,
            Protos.GarviZa.ProjectNetworkRadioMode.Ank7 => 3,
            _ => throw new SsplogException($"Bad radio mode: {Settings.RadioMode}"),
        };

        // Small projects override the mode value. Nodes with 3 and 4 memory groups total 7, which
        // gives 2 ms, even in V07XSmall, where it would otherwise be 1.
        if (Nodes.Sum(n => n.Settings.NumMemoryGroups) <= 7)
        {
            compilationSlavetimeMs = 2;
        }

        var context = new C3CompilationContext(this, bincoll)
        {
            Doc = new Sl3Doc
            {
                Parameters =
                {
                    RadioPacketType =
                        Settings.RadioMode switch
                        {
                            Protos.GarviZa.ProjectNetworkRadioMode.V07Small => "normal",
                            Protos.GarviZa.ProjectNetworkRadioMode.V07XSmall => "small",
                            Protos.GarviZa.ProjectNetworkRadioMode.Ank24Normal => "normal",
                            Protos.GarviZa.ProjectNetworkRadioMode.Ank24Small => "normal",
                            Protos.GarviZa.ProjectNetworkRadioMode.Ank7 => "normal",
                            _ => throw new SsplogException($"Bad radio mode: {Settings.RadioMode}"),
                        },
                    SilentSlottimeMs = 2,
                    SlottimeMs = compilationSlavetimeMs,
                    GlbMemTmo =
                    {
                        SafeArea = (int)Settings.CommunicationTimeout.TotalMilliseconds,
                        UnsafeArea = (int)Settings.CommunicationTimeout.TotalMilliseconds,
                    },
                }
            }
        };

        var doc = context.Doc;
        // The old flag is saved and put back in finally, so early returns and exceptions still
        // restore notifications.
        var isLogicChangedEnabled = NotifyLogicChange;
        try
        {
            NotifyLogicChange = false;
            RefreshSignalNames();

            // A single-node project raises the silent slot time from 2 to 20 ms.
            if (Nodes.Count == 1)
            {
                doc.Parameters.SilentSlottimeMs = 20;
            }

            foreach (var node in Nodes)
            {
                try
                {
                    // A SsplogException from any node stops compilation. Doc is set to null and
                    // the exception is stored on the returned context instead of being rethrown,
                    // so callers must check the context. Other exception types propagate.
                    node.GenerateSl3(context, doc);
                }
                catch (SsplogException e)
                {
                    context.Doc = null;
                    context.Exception = e;
                    return context;
                }
            }

            // Errors recorded in the context without throwing also clear Doc. Gateways are
            // configured only after every node compiled cleanly.
            if (context.HasErrors)
            {
                context.Doc = null;
                return context;
            }

            foreach (var network in CANNetworks.Networks)
            {
                foreach (var gw in network.Gateways)
                {
                    try
                    {
                        // A SsplogException from any gateway aborts the same way as a failing
                        // node.
                        context.AddGatewayConfig(gw, network.GetCfg(context, gw));
                    }
                    catch (SsplogException e)
                    {
                        context.Doc = null;
                        context.Exception = e;
                        return context;
                    }
                }
            }

            // Hashing and settings generation run only on full success, after all nodes and
            // gateways have written, so the hash covers the finished document.
            doc.UpdateSha1();
            UpdateSettings(context);

            return context;
        }
        finally
        {
            NotifyLogicChange = isLogicChangedEnabled;
        }
    }

    /// <summary>
    /// Rebuilds context.NodeSettings from scratch. Clearing first drops entries left by an earlier
    /// call on the same context.
    /// </summary>
    public void UpdateSettings(C3CompilationContext context)
    {
        if (context == null)
        {
            throw new ArgumentNullException("context", "[NullGuard] context is null.");
        }
        context.NodeSettings.Clear();
        foreach (var node in Nodes)
        {
            node.GenerateSettings(context);
        }
    }

    private FlasherOptionsBuilder GetFlasherOptions(C3CompilationContext context)
    {
        // Needs the context from a successful GenerateSl3, where Doc is set and no errors are
        // recorded.
        if (context.Doc == null || context.HasErrors)
        {
            throw new InvalidOperationException("Tried to get flasher options but logic was invalid. Shouldn't get here.");
        }

        // The four radio channels go in the order 1 to 4, using their 11-based numbers. The
        // voltage limits are fixed values.
        var settings = new Dictionary<string, Dictionary<string, object>>()
        {
            ["general"] = new()
            {
                ["channels"] = new List<int>()
                {
                    Settings.RadioChannel1.Channel11Based,
                    Settings.RadioChannel2.Channel11Based,
                    Settings.RadioChannel3.Channel11Based,
                    Settings.RadioChannel4.Channel11Based,
                },
                ["warn_low_voltage"] = 10,
                ["warn_high_voltage"] = 30,
                ["min_voltage"] = 8,
                ["max_voltage"] = 32,
            },
        };
        // Only Ank7 adds a comm flag to the general settings.
        if (Settings.RadioMode == Protos.GarviZa.ProjectNetworkRadioMode.Ank7)
        {
            settings["general"]["comm_flags"] = _main.COMM_FLAGS.RADIO_MODE_7_8_BAUD;
        }
        var builder = new FlasherOptionsBuilder()
            .WithDoRadioDiagnostic(true)
            .WithSettings(settings)
            .WithIDSettings(TxingNodes.Select(static n => n.Settings.SerialNumber));

        FigureOutFlasherOptionsForGateways(context, builder);

        return builder;
    }

    private void FigureOutFlasherOptionsForGateways(C3CompilationContext context, FlasherOptionsBuilder builder)
    {
        var gatewayConfigs =
            from network in CANNetworks.Networks
            from gw in network.Gateways
            select (network, gw);

        foreach (var (network, gw) in gatewayConfigs)
        {
            // Takes the first node in list order whose CAN0 or CAN1 is attached to the gateway's
            // network, so every gateway on one network is paired with the same node. Gateways on
            // networks that no node uses are skipped.
            var node = (from gwn in Nodes
                        where gwn.CommunicationSettings.Can0NetworkID == network.NetworkGuid
                              || gwn.CommunicationSettings.Can1NetworkID == network.NetworkGuid
                        select gwn)
                .FirstOrDefault();
            if (node == null)
            {
                continue;
            }

            var serial = node.Settings.SerialNumber;
            // Reads the config that GenerateSl3 stored for this gateway through AddGatewayConfig.
            var config = context.GetGatewayConfig(gw);

            builder = builder.WithGateway(serial, config);
        }
    }

    /// <summary>
    /// Public so other code can force a notification. It still does nothing while NotifyLogicChange
    /// is false.
    /// </summary>
    public void RaiseLogicChanged()
    {
        if (NotifyLogicChange)
        {
            LogicChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
    {
        PropertyChanged?.Invoke(this, eventArgs);
    }
}
