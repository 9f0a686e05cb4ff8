/*
 * Models one node of a project, which is either a transmitting node or a listener, and turns it
 * into compiler output. The node holds its settings, communication settings, front panel
 * configuration and a logic container of block pages, and it relays their changes as
 * PropertyChanged and LogicChanged events. During compilation, GenerateSl3 adds an Sl3Node to the
 * document, lets every logic block write into it and then fills in the SimpleCAN memories.
 * GenerateSettings writes radio, antenna, CAN, serial number and black channel values into a DSG
 * settings object stored under NodeIndex. Both methods read Project, so the node must already
 * belong to a project.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO.Hashing;
using System.Linq;
using AutoMapper.Configuration.Annotations;
using JetBrains.Annotations;
using NullGuard;
using Protos.GarviZa;
using ELROLIA.Common.Firmware.Sl3;
using ELROLIA.Common.IO.Flashing;
using ELROLIA.Common.IO.Online;
using ELROLIA.Common.Util;
using Util;
using GarviZa.Data.Logic;
using GarviZa.Data.Logic.Blocks;
using GarviZa.Data.Properties;
using GarviZa.Data.Validation;
using DsgGenerated = ELROLIA.Common.Dsg.Generated._main;
using Version = Util.SemanticVersion;
using ELROLIA.Common.Firmware;
using ELROLIA.Common.Protos;

namespace GarviZa.Data;

/// <summary>
/// The debugger shows the number with two digits, so the node at index 2 appears as N03 followed by
/// its name.
/// </summary>
[DebuggerDisplay("N{NodeNumber:d2} - {NodeName}")]
public class Node : INotifyPropertyChanged
{
    /// <summary>
    /// A new Guid is created for each instance and is never derived from the settings.
    /// </summary>
    public Guid NodeGuid { get; } = Guid.NewGuid();

    public string NodeName => Settings.NodeName;

    public event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>
    /// One-based form of NodeIndex: TX index 0 gives 1, listener index 300 gives 301, and a node
    /// without a project gives 0.
    /// </summary>
    public int NodeNumber => NodeIndex + 1;

    /// <summary>
    /// Read from the current Settings object, so replacing Settings can move the node between the
    /// TX and Listener lists that NodeIndex searches.
    /// </summary>
    public bool IsListener => Settings.NodeType == NodeType.Listener;

    /// <summary>
    /// Gets the index of the node in the project. Either in TX or Listener list.
    /// </summary>
    // -1 if no project <br/>
    // 0..14 if TX <br/>
    // 300..314 if Listener
    public int NodeIndex => HasProject ? IsListener ? 300 + Project.Listeners.ToList().IndexOf(this) : Project.TxingNodes.ToList().IndexOf(this) // Be careful when changing this. This property is used for much more than it seems at a first glance.
        : -1;

    /// <summary>
    /// Assigned only through the LogicContainer init accessor, which rejects null; the constructor
    /// always assigns one, so the getter's exception does not occur on a constructed node.
    /// </summary>
    private readonly LogicContainer? _logicContainer;

    /// <summary>
    /// Raised when the container reports a logic change, when the container is replaced and when
    /// Settings is replaced.
    /// </summary>
    public event EventHandler? LogicChanged;

    public LogicContainer LogicContainer
    {
        get => _logicContainer ?? throw new InvalidOperationException("Node has no logic");
        init
        {
            // Assigning the same instance again returns early, which avoids a second subscription
            // and duplicate events.
            if (Equals(_logicContainer, value))
                return;

            // An object initializer such as new Node { LogicContainer = x } runs after the
            // constructor has installed its own container, so the old container's handler is
            // removed here to stop it reaching this node.
            if (_logicContainer != null)
                _logicContainer.LogicChanged -= LogicContainerLogicChangedHandler;

            // A null value throws before any state or event changes.
            _logicContainer = value ?? throw new ArgumentNullException(nameof(value));

            // recreate logic
            RaisePropertyChanged(nameof(Blocks));
            RaisePropertyChanged(nameof(LogicContainer));
            _logicContainer.LogicChanged += LogicContainerLogicChangedHandler;
            // Sets the back-reference so the container and its blocks can reach this node.
            _logicContainer.Node = this;

            RaiseLogicChanged();
        }
    }

    /// <summary>
    /// Raised from OnProjectChanged, that is each time Project is set to a different value.
    /// </summary>
    public event EventHandler? Added;

    private void LogicContainerLogicChangedHandler(object? sender, EventArgs e)
    {
        RaiseLogicChanged();
    }

    private NodeSettings _nodeSettings = new();

    public NodeSettings Settings
    {
        get => _nodeSettings;
        set
        {
            // Assigning an equal object returns early, so no notifications are raised.
            if (Equals(_nodeSettings, value))
                return;
            _nodeSettings = value;
            // Properties derived from Settings are notified first, and Settings itself last.
            RaisePropertyChanged(nameof(NodeName));
            RaisePropertyChanged(nameof(IsListener));
            RaisePropertyChanged(nameof(NodeIndex));
            RaisePropertyChanged(nameof(NodeNumber));
            RaisePropertyChanged(nameof(Pins));
            // Hooks the new settings object so that its member changes are re-raised from this
            // node.
            OnSettingsChanged();
            RaisePropertyChanged(nameof(Settings));
        }
    }

    private NodeCommunicationSettings _nodeCommunicationSettings = new();

    public NodeCommunicationSettings CommunicationSettings
    {
        get => _nodeCommunicationSettings;
        set
        {
            if (Equals(_nodeCommunicationSettings, value))
                return;
            _nodeCommunicationSettings = value;
            RaisePropertyChanged(nameof(CommunicationSettings));
        }
    }

    [UsedImplicitly]
    private void OnSettingsChanged()
    {
        // Re-raises the settings' own PropertyChanged events with this node as sender, so
        // listeners on Node also receive member names of NodeSettings.
        Settings.PropertyChanged += (_, e) => PropertyChanged?.Invoke(this, e);
        RaiseLogicChanged();
    }

    private NodeFrontPanelConfiguration _nodeFrontPanelConfiguration = new();

    public NodeFrontPanelConfiguration FrontPanelConfiguration
    {
        get => _nodeFrontPanelConfiguration;
        set
        {
            if (Equals(_nodeFrontPanelConfiguration, value))
                return;
            _nodeFrontPanelConfiguration = value;
            RaisePropertyChanged(nameof(FrontPanelConfiguration));
        }
    }

    /// <summary>
    /// Recomputed from the hardware type on each enumeration, so it follows Settings without being
    /// cached.
    /// </summary>
    [Ignore]
    public IEnumerable<PinDefinition> Pins => NodeTypes.GetPinsForType(Settings.HardwareType);

    /// <summary>
    /// Flattens the blocks of all pages in page order; it is recomputed on each enumeration.
    /// </summary>
    [Ignore]
    public IEnumerable<LogicBlock> Blocks => LogicContainer.Pages.SelectMany(p => p.Logic.Blocks);

    [Browsable(false)]
    [Ignore]
    public Project Project
    {
        // Throws for a node that has not been added to a project; NodeIndex and HasProject check
        // _project directly instead.
        get => _project ?? throw new InvalidOperationException("Node is not part of a project.");
        // Internal, so only code in this assembly can attach the node to a project or detach it.
        internal set
        {
            if (Equals(_project, value))
                return;
            _project = value;
            RaisePropertyChanged(nameof(NodeIndex));
            RaisePropertyChanged(nameof(NodeNumber));
            RaisePropertyChanged(nameof(HasProject));
            OnProjectChanged();
            RaisePropertyChanged(nameof(Project));
        }
    }

    public bool HasProject => _project != null;

    private Project? _project;

    [UsedImplicitly]
    private void OnProjectChanged()
    {
        // Added fires before the container's back-reference is set again.
        Added?.Invoke(this, EventArgs.Empty);
        LogicContainer.Node = this;
    }

    /** Initializes the node. */
    public Node()
    {
        // Goes through the init accessor, which subscribes to the container and raises
        // LogicChanged once.
        LogicContainer = new LogicContainer { Node = this };
    }

    /// <summary>
    /// The candidates are 1 to 16 per memory group; with NumMemoryGroups = 2 that is 1..32. Numbers
    /// used by SlaveRw or MasterLocalWriteSlavesRead memory sources are removed, and the rest keep
    /// ascending order.
    /// </summary>
    public IEnumerable<int> GetFreeGlobalMemories()
    {
        return Enumerable.Range(1, 16 * Settings.NumMemoryGroups)
            .Except(Blocks.OfType<MemorySource>().Where(
                    b => b.Type == MemorySourceType.SlaveRw || b.Type == MemorySourceType.MasterLocalWriteSlavesRead)
                .Select(b => b.MemoryNumber))!;
    }

    /// <summary>
    /// Same range as GetFreeGlobalMemories, but only Diagnostic sources count as used, so a number
    /// can be free here while it is taken in the global pool.
    /// </summary>
    public IEnumerable<int> GetFreeDiagnosticMemories()
    {
        return Enumerable.Range(1, 16 * Settings.NumMemoryGroups)
            .Except(Blocks.OfType<MemorySource>().Where(b => b.Type == MemorySourceType.Diagnostic)
                .Select(b => b.MemoryNumber))!;
    }

    private void RaiseLogicChanged()
    {
        LogicChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Adds this node to the SL3 document and lets every block write into it. A memory group
    /// conflict in small packet mode throws, and a missing CAN network leaves the SimpleCAN
    /// memories unfilled.
    /// </summary>
    public void GenerateSl3(C3CompilationContext context, Sl3Doc doc)
    {
        // Check if node is listener
        bool isListener = Settings.NodeType == NodeType.Listener;

        // Set memory groups for TX nodes. Doesn't matter for listener.
        var memGroupsNum = isListener ? 0 : Settings.NumMemoryGroups;

        // Enforce only one memory group when SmallPackets is active
        if (!isListener)
            if (Project.Settings.RadioMode == ProjectNetworkRadioMode.RadioModeSmallPackets)
            {
                // In small packet mode a TX node may have at most one group: 0 becomes 1, 1 stays
                // 1, and 2 or more throws.
                if (memGroupsNum > 1)
                    throw new SsplogException(Resources.Exception_SmallPacketsMultipleMemoryGroups);
                memGroupsNum = 1;
            }

        // Create sl3 node
        Sl3Node target_node = new Sl3Node()
        {
            NodeGuiNr = isListener ? 0 : NodeNumber,
            NodeIdx = NodeIndex,
            Typ = isListener ? "listener" : "standard",
            NodeParameters =
            {
                MemGroupsNum = memGroupsNum,
                GbcBcastTimeRange = CommunicationSettings.GbcBcastTimeRange,
                DisplayConnectorMode = CommunicationSettings.DisplayConnectorMode switch
                {
                    NodeDisplayConnectorMode.KeepHardware
                        or NodeDisplayConnectorMode.Display => "DISPLAY",
                    NodeDisplayConnectorMode.ElroliaGbc => "ELROLIA_GBC",
                    NodeDisplayConnectorMode.Jalmevo => "JALMEVO",
                    NodeDisplayConnectorMode.ModbusAndCan => "MODBUS_AND_CAN",
                    NodeDisplayConnectorMode.DebugAndCan => "DEBUG_AND_CAN",
                    _ => null
                }
            }
        };
        // The node is added before the blocks run, and every block receives target_node to write
        // into; a display connector mode not listed in the switch gives null.
        doc.Nodes.Add(target_node);

        // Generate blocks with sort by signal name
        foreach (var block in Blocks.OrderBy(b => b.SignalName))
            block.GenerateSl3(doc, target_node);

        // SimpleCan
        if (CommunicationSettings.Can0NetworkID != Guid.Empty)
        {
            // Only CAN0 is used for SimpleCAN here.
            var network = Project.CANNetworks.GetNetworkForGuid(CommunicationSettings.Can0NetworkID);
            // If no network has that Guid, the method returns without filling the SimpleCAN
            // memories.
            if (network == null)
                return;

            // Runs after the block loop, so it sees target_node's SimpleCan groups as they stand
            // once every block has generated.
            FillInSimpleCANSettings(context, network, target_node.Memories.SimpleCan);
        }
    }

    /// <summary>
    /// Builds this node's DSG settings from the context and stores them in context.NodeSettings
    /// under NodeIndex, throwing when both CAN interfaces end up in the same mode.
    /// </summary>
    public void GenerateSettings(C3CompilationContext context)
    {
        DsgSettings settings = context.Dsg.GetSettings();
        // The four project radio channels go to channel slots 0 to 3.
        settings.General.Write("channels[0]", Project.Settings.RadioChannel1.Channel11Based);
        settings.General.Write("channels[1]", Project.Settings.RadioChannel2.Channel11Based);
        settings.General.Write("channels[2]", Project.Settings.RadioChannel3.Channel11Based);
        settings.General.Write("channels[3]", Project.Settings.RadioChannel4.Channel11Based);
        settings.General.Write("warn_low_voltage", 10);
        settings.General.Write("warn_high_voltage", 30);
        settings.General.Write("min_voltage", 8);
        settings.General.Write("max_voltage", 32);

        // comm_flags is written only in this mode; otherwise it keeps the value from GetSettings.
        if (Project.Settings.RadioMode == ProjectNetworkRadioMode.RadioModeSmallPacketsInBcast)
            settings.General.Write("comm_flags", DsgGenerated.COMM_FLAGS.COMM_FLAGS_SMALL_PACKETS_IN_BCAST);

        // Both Rssi variants map to the same antenna as their plain counterpart; an unlisted mode
        // throws.
        settings.General.Write("antenna_mode", this.Settings.AntennaMode switch
        {
            AntennaMode.Internal => DsgGenerated.ANTENNA_SELECT.INTERNAL,
            AntennaMode.External => DsgGenerated.ANTENNA_SELECT.EXTERNAL,
            AntennaMode.RssiExternal => DsgGenerated.ANTENNA_SELECT.EXTERNAL,
            AntennaMode.RssiInternal => DsgGenerated.ANTENNA_SELECT.INTERNAL,
            AntennaMode.SigPref => DsgGenerated.ANTENNA_SELECT.ANTENNA_SS_PREF,
            AntennaMode.GainPref => DsgGenerated.ANTENNA_SELECT.ANTENNA_GAIN_PREF,
            AntennaMode.Combined => DsgGenerated.ANTENNA_SELECT.ANTENNA_COMBINED,
            _ => throw new ArgumentOutOfRangeException()
        });

        // An unused CAN interface gets RADIOCAN, or DISABLED when the bincoll version is below
        // 2.2.0; with no version, RADIOCAN is kept.
        var can_disabled_mode = DsgGenerated.CAN_INTERFACE_MODE.RADIOCAN;
        var can_bincoll_sem_version = context.Bincoll.SemanticVersion;
        if (can_bincoll_sem_version != null)
        {
            if (context.Bincoll.SemanticVersion < new Version("2.2.0"))
            {
                can_disabled_mode = DsgGenerated.CAN_INTERFACE_MODE.DISABLED;
            }
        }

        settings.General.Write("tx_power_pa", Settings.TxPowerExternalAntenna);
        settings.General.Write("tx_power_no_pa", Settings.TxPowerInternalAntenna);

        // With no CAN0 network it gets the fallback mode; with a known Guid it gets SIMPLECAN, and
        // with an unknown Guid it gets DISABLED.
        var can0Mode = CommunicationSettings.Can0NetworkID == Guid.Empty
            ? can_disabled_mode
            : Project.CANNetworks.GetNetworkForGuid(CommunicationSettings.Can0NetworkID) != null
                ? DsgGenerated.CAN_INTERFACE_MODE.SIMPLECAN
                : DsgGenerated.CAN_INTERFACE_MODE.DISABLED;
        // The fallback applies only when CAN1 has no network and CAN0 is not RADIOCAN. When CAN0
        // took RADIOCAN, an empty CAN1 goes through the network lookup instead and gets SIMPLECAN
        // or DISABLED.
        var can1Mode = CommunicationSettings.Can1NetworkID == Guid.Empty && can0Mode != DsgGenerated.CAN_INTERFACE_MODE.RADIOCAN
            ? can_disabled_mode
            : Project.CANNetworks.GetNetworkForGuid(CommunicationSettings.Can1NetworkID) != null
                ? DsgGenerated.CAN_INTERFACE_MODE.SIMPLECAN
                : DsgGenerated.CAN_INTERFACE_MODE.DISABLED;

        // Two interfaces may not share SIMPLECAN or RADIOCAN.
        switch (can0Mode)
        {
            case DsgGenerated.CAN_INTERFACE_MODE.SIMPLECAN when can1Mode == DsgGenerated.CAN_INTERFACE_MODE.SIMPLECAN:
                throw new SsplogException(Resources.Exception_BothCansSimpleCAN);

            case DsgGenerated.CAN_INTERFACE_MODE.RADIOCAN when can1Mode == DsgGenerated.CAN_INTERFACE_MODE.RADIOCAN:
                throw new SsplogException(Resources.Exception_BothCansRadioCAN);
        }

        settings.General.Write("can0_mode", can0Mode);
        settings.General.Write("can1_mode", can1Mode);

        // Every TX node's serial number is written at that node's index, so each node carries the
        // whole table; listeners are not included.
        var serialNumbers = settings.GetSettingsBlock("serial_numbers");
        foreach (var node in Project.TxingNodes)
            serialNumbers.Write($"serial_numbers[{node.NodeIndex}]", node.Settings.SerialNumber.Actual);

        var bchSettings = settings.GetSettingsBlock("display_connector");

        // The general timeout is written only if this DSG layout defines the member.
        if (bchSettings.Block.HasMember("blacks.general_timeout_ms"))
            bchSettings.Write("blacks.general_timeout_ms", 2000);

        // Logging settings are written only if the DSG has this block.
        if (settings.TryGetSettingsBlock("memCardAndLogging", out var memCardAndLog))
        {
            memCardAndLog.Write("mem_card_flags", DsgGenerated.MEM_CARD_FLAGS.ENABLE_LOGGING);
            memCardAndLog.Write("log_threshold_mem_card", DsgGenerated.LOG_LEVEL.INFO);
        }

        // Handles channels 0 to 15. SingleOrDefault throws if two TX, or two RX, blocks share an
        // index.
        for (int i = 0; i < 16; i++)
        {
            var txBch = Blocks.OfType<GeneralBlackChannelTx>()
                .SingleOrDefault(b => b.Index == i);
            var rxBch = Blocks.OfType<GeneralBlackChannelRx>()
                .SingleOrDefault(b => b.Index == i);

            if (rxBch != null || txBch != null)
            {
                // default settings
                bchSettings.Write($"blacks.ch[{i}].tx_min_between_ms", 20);
                // A channel that has only an RX block keeps these defaults; a TX block then
                // overwrites all three values.
                bchSettings.Write($"blacks.ch[{i}].tx_num_prio_pkt", 2);
                bchSettings.Write($"blacks.ch[{i}].tx_refresh_ms", 100);

                if (txBch != null)
                {
                    bchSettings.Write($"blacks.ch[{i}].tx_min_between_ms", txBch.TxMinBetweenMs);
                    bchSettings.Write($"blacks.ch[{i}].tx_num_prio_pkt", txBch.TxNumPrioPkt);
                    bchSettings.Write($"blacks.ch[{i}].tx_refresh_ms", txBch.TxRefreshMs);
                }
            }
        }

        // Keyed by NodeIndex, so listener settings land at 300 and above.
        context.NodeSettings[NodeIndex] = settings;
    }

    /// <summary>
    /// Fills the SimpleCAN part of the node's memories from the network configuration; it reserves
    /// TX slots through the network and records an error instead of throwing when none fit.
    /// </summary>
    private void FillInSimpleCANSettings(C3CompilationContext context, SimpleCANNetworkConfiguration network, Sl3SimpleCanMemories cfg)
    {
        // With no groups the interface is disabled and no slot is reserved.
        if (cfg.Groups.Count == 0)
        {
            cfg.Mode = "disabled";
            return;
        }

        int numTxSlots = cfg.Groups.Values.Count(g => g.Direction == "tx");
        // A negative index means the network could not place this node's TX slots.
        int slotIdx = network.CalculateSlotAndFillSlotsForNode(context, numTxSlots);
        if (slotIdx < 0)
        {
            // The error is collected on the context and the method returns, leaving the other
            // SimpleCAN values unset.
            context.AddError(new ErrorItem(null, ValidationErrorSeverity.Error, "Too short SimpleCAN cycle time. Increase the cycle time or reduce the number of SimpleCAN TX blocks.", network));
            return;
        }

        // Any TX group makes the node master: two TX groups give master, and only RX groups give
        // nonmaster.
        cfg.Mode = numTxSlots > 0 ? "master" : "nonmaster";
        cfg.CycleTimeMs = network.CycleTimeMs;
        cfg.TxSlotIndex = slotIdx;
        // The network timeout is used for both the safe and the unsafe area.
        cfg.Tmos = new Sl3Timeout() { SafeArea = network.TimeoutMs, UnsafeArea = network.TimeoutMs };
        // Maps the baud rate enum to kbit/s; an unlisted value throws.
        cfg.BaudRateKbits = network.Baudrate switch
        {
            CanBaudRate._125 => 125,
            CanBaudRate._250 => 250,
            CanBaudRate._500 => 500,
            CanBaudRate._1000 => 1000,
            _ => throw new ArgumentOutOfRangeException()
        };
    }

    /// <summary>
    /// True when the network is assigned to either CAN interface.
    /// </summary>
    public bool IsInCANNetwork(SimpleCANNetworkConfiguration net)
    {
        return net.NetworkGuid.Equals(CommunicationSettings.Can0NetworkID) || net.NetworkGuid.Equals(CommunicationSettings.Can1NetworkID);
    }

    /// <summary>
    /// Adds flasher entries for this node, with CAN modes, black channel settings and one entry per
    /// non-zero serial number.
    /// </summary>
    private void AddToFlasherOptions(C3CompilationContext context, FlasherOptionsBuilder builder)
    {
        // Here each CAN mode is only SIMPLECAN or DISABLED, depending on whether the network Guid
        // resolves.
        var settings = new Dictionary<string, Dictionary<string, object>>
        {
            ["general"] = new Dictionary<string, object>
            {
                ["can0_mode"] = Project.CANNetworks.GetNetworkForGuid(CommunicationSettings.Can0NetworkID) != null ? (int)DsgGenerated.CAN_INTERFACE_MODE.SIMPLECAN : (int)DsgGenerated.CAN_INTERFACE_MODE.DISABLED,
                ["can1_mode"] = Project.CANNetworks.GetNetworkForGuid(CommunicationSettings.Can1NetworkID) != null ? (int)DsgGenerated.CAN_INTERFACE_MODE.SIMPLECAN : (int)DsgGenerated.CAN_INTERFACE_MODE.DISABLED
            }
        };

        // Copy display connector (BCH) settings
        var projectSettings = DsgSettings.BuildSettingsFromDsg(context.Bincoll.DsgProto);
        // Starts from the DSG defaults in the bincoll rather than from the settings built by
        // GenerateSettings.
        var bchSettings = projectSettings.GetSettingsBlock("display_connector");
        if (bchSettings.Block.HasMember("blacks.general_timeout_ms"))
            bchSettings.Write("blacks.general_timeout_ms", 2000);

        for (int i = 0; i < 16; i++)
        {
            var txBch = Blocks.OfType<GeneralBlackChannelTx>()
                .SingleOrDefault(b => b.Index == i);
            var rxBch = Blocks.OfType<GeneralBlackChannelRx>()
                .SingleOrDefault(b => b.Index == i);

            if (rxBch != null || txBch != null)
            {
                // default settings
                bchSettings.Write($"blacks.ch[{i}].tx_min_between_ms", 20);
                bchSettings.Write($"blacks.ch[{i}].tx_num_prio_pkt", 2);
                bchSettings.Write($"blacks.ch[{i}].tx_refresh_ms", 100);

                if (txBch != null)
                {
                    bchSettings.Write($"blacks.ch[{i}].tx_min_between_ms", txBch.TxMinBetweenMs);
                    bchSettings.Write($"blacks.ch[{i}].tx_num_prio_pkt", txBch.TxNumPrioPkt);
                    bchSettings.Write($"blacks.ch[{i}].tx_refresh_ms", txBch.TxRefreshMs);
                }
            }
        }

        // A TX node contributes its own serial number, and a listener contributes one per listener
        // ID.
        List<SerialNumber> ids;
        if (Settings.NodeType != NodeType.Listener)
        {
            ids = new List<SerialNumber>(1) { Settings.SerialNumber };
        }
        else
        {
            ids = Settings.ListenerIds.Select(l => new SerialNumber(l)).ToList();
        }

        // Zero IDs are dropped, so a node without any ID adds no flasher entry.
        ids.RemoveAll(id => id.IsZero);

        // WithNode returns the builder, which is reassigned; every entry shares the name, logic
        // index and settings.
        foreach (var id in ids)
            builder = builder.WithNode(nb => nb.WithID(id).WithDisplayName(NodeName).WithLogicIndex(NodeIndex).WithSettings(settings).WithBlackChannelSetting(bchSettings.Index, bchSettings.ToByteArray()));
    }

    /// <summary>
    /// Raises PropertyChanged with this node as sender.
    /// </summary>
    protected void RaisePropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
