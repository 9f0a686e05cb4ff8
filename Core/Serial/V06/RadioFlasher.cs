/*
 * Updates a group of radio nodes over one monitor link, which can carry configuration, settings
 * and firmware. Flash repeats a series of stages until every node is marked Finished.
 * SetInSafeState searches the radio channels for nodes that are not yet connected.
 * EnterProgrammingMode reads each node's settings and switches the node into programming mode.
 * FlashConfigs, WriteNewSettings and FlashFirmwares then act on CurrentNodes, and RestartNetwork
 * restarts every node at the end. The stages share the Nodes list and each node's Connected,
 * Finished and Failed flags, and Report gathers Errors for the final summary. Nodes must be
 * assigned before Flash runs, because its getter throws while the list is unset.
 */
using System.Collections.Concurrent;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Serial.Data;
using Serial.Data.Dsg;
using Serial.Data.Old;
using Serial.Properties;
using Util;
using Util.Exceptions;
using Util.Logging;
using Util.Shared;
using Util.Versioning;

namespace Serial.V06;

/// <summary>
/// Params, Nodes and the public properties are set by the caller before Flash runs. _result, Errors
/// and NodeFatalErrors keep growing across calls, because nothing in the class clears them.
/// </summary>
public class RadioFlasher
{
    #region Fields

    /// <summary>
    /// One logger is shared by all instances and is keyed by the declaring type.
    /// </summary>
    private static readonly ILogger Log = Logging.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    private readonly SimplifierMonitor2 _monitor;
    private readonly IDefsManager _defsManager;
    private readonly RadioFlasherParams? _params;
    /// <summary>
    /// The list starts as null, so reading Nodes throws until a caller assigns the list.
    /// </summary>
    private List<RadioFlasherNode>? _nodes;
    private readonly RadioFlasherResult _result = new();
    /// <summary>
    /// Report appends a message here for each Error or Fatal it receives, and the summary in Flash
    /// checks this list.
    /// </summary>
    private readonly List<string>? _errors = [];
    /// <summary>
    /// CheckNodeSafeState adds a message here when a node returns a nonzero fatal_error code. A
    /// node that connects again in a later pass adds its message again.
    /// </summary>
    private readonly List<string>? _nodeFatalErrors = [];

    #endregion

    public RadioFlasher(SimplifierMonitor2 monitor, IDefsManager defsManager)
    {
        _monitor = monitor;
        _defsManager = defsManager;
        _params = new RadioFlasherParams();
    }

    #region NullGuard

    /// <summary>
    /// The constructor always assigns _params, so this getter throws only if the field has somehow
    /// become null.
    /// </summary>
    public RadioFlasherParams Params => _params ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.V06.RadioFlasherParams Serial.V06.RadioFlasher::Params()' is null.");

    public List<RadioFlasherNode> Nodes
    {
        get => _nodes ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Collections.Generic.List`1<Serial.V06.RadioFlasherNode> Serial.V06.RadioFlasher::Nodes()' is null.");
        // Assigning null is rejected at once, so after the first assignment the Nodes getter
        // always has a list to return.
        set => _nodes = value ?? throw new ArgumentNullException("value", "[NullGuard] Cannot set the value of property 'System.Collections.Generic.List`1<Serial.V06.RadioFlasherNode> Serial.V06.RadioFlasher::Nodes()' to null.");
    }

    public List<string> Errors => _errors ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Collections.Generic.List`1<System.String> Serial.V06.RadioFlasher::Errors()' is null.");

    public List<string> NodeFatalErrors => _nodeFatalErrors ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Collections.Generic.List`1<System.String> Serial.V06.RadioFlasher::NodeFatalErrors()' is null.");
    /// <summary>
    /// Single throws when no node, or more than one node, has number 1. NetworkId and the
    /// broadcasts in SetInSafeState therefore need exactly one node numbered 1.
    /// </summary>
    public RadioFlasherNode Node1 => Nodes.Single(n => n.NewNodeNumber == 1) ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.V06.RadioFlasherNode Serial.V06.RadioFlasher::Node1()' is null.");

    #endregion

    #region Properties

    /// <summary>
    /// The list is rebuilt on each read. A node that fails or finishes during one pass drops out of
    /// every later loop, both in the same stage and in later stages.
    /// </summary>
    private List<RadioFlasherNode> CurrentNodes => Nodes.Where(n => n.Connected && !n.Finished && !n.Failed).ToList();

    public event EventHandler<RadioFlasherProgress>? Progress;

    /// <summary>
    /// This id appears in the start message and is passed to each RestartNetwork broadcast.
    /// </summary>
    private SerialNumber NetworkId => Node1.Id;

    public IPause Pause { get; set; }

    public bool CanCancel { get; set; }

    public ScanChannelsInfo ScanInfo { get; set; }

    /// <summary>
    /// Averages the nodes' own totals. For example, nodes at 1.0, 0.5 and 0 give 0.5. With no nodes
    /// the result is 0 divided by 0, which is NaN for a double.
    /// </summary>
    public double TotalProgress => Nodes.Sum(n => n.TotalProgress) / Nodes.Count;

    #endregion

    #region Public methods

    public async Task<RadioFlasherResult> Flash(IProgress<ProgressMessage>? progress = null,
        CancellationToken ct = default)
    {
        // UTC start time. EndTime is set once the stages stop, and the final messages print
        // TimeTaken.
        _result.StartTime = DateTime.UtcNow;
        ct.ThrowIfCancellationRequested();
        Report(string.Format(Resources.FlasherMsg_StartingFlashingNetwork,
            NetworkId), Severity.Info);

        // Adds one result entry per node, holding its new number and id. Entries are appended on
        // every call.
        foreach (RadioFlasherNode node in Nodes)
        {
            _result.Nodes.Add(new RadioFlasherResultNode(node.NewNodeNumber, node.Id));
        }

        // Low dongle power is reported as an Error. That adds it to Errors but does not stop the
        // run.
        if (_monitor.Dongle.Power < 10)
        {
            Report($"dongle tx power is not 10: {_monitor.Dongle.Power}!",  Severity.Error);
        }

        // Rejects duplicate node numbers in the range 1 to 16. For example, two nodes numbered 3
        // throw "Max one node N03". This check runs before the try, so the exception skips the
        // summary and the restart.
        for (int i = 1; i <= 16; i++)
        {
            if (Nodes.Count(n => n.NewNodeNumber == i) > 1) throw new ArgumentException($"Max one node N{i:d2}");
        }

        // ReSharper disable once AccessToModifiedClosure
        EventHandler<ProgressMessage>? mh = null;
        // A handler is attached to each node's progress only when the caller passed a progress
        // sink. Whenever a node changes, the handler recomputes the average TotalProgress and
        // reports it.
        if(progress is not null)        {
            foreach (var n in Nodes)
            {
                // ReSharper disable once AccessToModifiedClosure
                n.Progress.ProgressChanged += mh = (sender, message) =>
                {
                    double totalProgress = TotalProgress;
                    progress?.Report(new ProgressMessage(totalProgress));
                };
            }
        }

        // Every node's overall progress starts at 0 with the text "Connecting...".
        foreach (var n in Nodes)
        {
            n.IProgress.Report(new ProgressMessage("Connecting...", 0));
        }

        progress?.Report(new ProgressMessage(Resources.ConnectingToNodes));

        // canceled separates cancellation from other failures. thrownException holds whatever
        // escaped the stages, so the summary and, on cancel, the restart run before it is
        // rethrown.
        bool canceled = false;
        object? thrownException = null;
        int stage = 0;
        try
        {
            try
            {
                // Each pass reconnects nodes that are unfinished and unconnected, then runs the
                // stages on CurrentNodes. Nodes marked Finished by WriteNewSettings or
                // FlashFirmwares are left out of later passes.
                do
                {
                    ct.ThrowIfCancellationRequested();
                    await SetInSafeState(ct);

                    ct.ThrowIfCancellationRequested();
                    await EnterProgrammingMode(ct);

                    ct.ThrowIfCancellationRequested();
                    // The configuration stage runs only when Params.Configuration is set. The
                    // settings stage runs on every pass, and the firmware stage runs only when
                    // NewFirmware is set.
                    if (Params.Configuration != null)
                    {
                        progress?.Report(new ProgressMessage(Resources.FlashingNewConfiguration));
                        await FlashConfigs(ct);
                    }

                    progress?.Report(new ProgressMessage(Resources.WritingSettings));
                    await WriteNewSettings(ct);

                    ct.ThrowIfCancellationRequested();
                    if (Params.NewFirmware != null)
                    {
                        progress?.Report(new ProgressMessage(Resources.FlashingNewFirmware));
                        await FlashFirmwares(ct);
                    }
                } while (Nodes.Any(n => !n.Finished));

                progress?.Report(new ProgressMessage(Resources.RestartingNodes));
                // Runs once, after the loop has seen every node Finished.
                await RestartNetwork();

                // Verification is skipped when the radio is disabled under the debugger or when
                // verification is turned off.
                if (!Params.DisableRadioWithDbg && Params.VerifyNetworkAfterUpdate)
                {
                    await VerifyNetworkRunning(ct);
                }
            }
            catch (OperationCanceledException)
            {
                // Cancellation is flagged and rethrown here, and the outer catch stores it like
                // any other exception.
                canceled = true;
                throw;
            }
        }
        catch (Exception exc)
        {
            thrownException = exc;
        }
        // EndTime is taken before the restart that runs on cancel, so TimeTaken does not include
        // that restart.
        _result.EndTime = DateTime.UtcNow;

       

        // After a cancel the nodes are still restarted. RestartNetwork also marks every node
        // Finished.
        if (canceled)
        {
            Report(string.Format(Resources.FlasherMsg_UpdateWasCanceled, $"{_result.TimeTaken:g}"), Severity.Info);
            _result.Canceled = true;
            
            progress?.Report(new ProgressMessage(Resources.RestartingNodes));
            await RestartNetwork();
            progress?.Report(new ProgressMessage(Resources.Canceled));
        }
        else
        {
            var s = Severity.Success;
            if(Errors.Any()) s = Severity.Fatal;
            
            // The completion message is reported both on success and when some other exception was
            // caught. It is reported at Info severity even when Errors is not empty.
            Report(string.Format(Resources.FlasherMsg_UpdateComplete, $"{_result.TimeTaken:g}"), Severity.Info);
            progress?.Report(new ProgressMessage(Resources.Finished));
        }
        
        if (thrownException != null)
        {
            // Capture(e).Throw rethrows the stored exception with its original stack trace. A
            // cancel therefore reaches the caller as OperationCanceledException after the restart
            // has run.
            if (thrownException is Exception e) ExceptionDispatchInfo.Capture(e).Throw();
            throw (Exception)thrownException;
        }

        var _ = stage;


        // The result is returned only when no stage threw.
        return _result;
    }

    private async Task SetInSafeState(CancellationToken ct = default)
    {
        // Resets the Connect stage progress to 0, with the connecting text, for each node that is
        // still waiting.
        foreach (var node in Nodes.Where(n=>!n.Finished && !n.Connected))
        {
            var progress = node.SubProgress[FlashStage.Connect];

            progress.Report(0);
            progress.Report(Resources.Connecting);
        }

        // Runs until no unfinished node is left unconnected. Apart from cancellation there is no
        // limit on attempts.
        while (Nodes.Any(n => !n.Finished && !n.Connected))
        {
            Report(Resources.FlasherMsg_ConnectingToNodes, Severity.Info);
            ct.ThrowIfCancellationRequested();

            // For six seconds, alternates between the old and new channel. On each channel it
            // sends a safe-state broadcast through Node1's state, waits up to 1000 for it, then
            // polls each waiting node.
            var scanEnd = DateTime.UtcNow + TimeSpan.FromSeconds(6);
            while (DateTime.UtcNow < scanEnd)
            {
                await _monitor.SetChannel(Params.OldChannel);
                await _monitor.SetNetworkInSafeState(Node1.MonitorState, 1000, ct);
                // ToList fixes the set of waiting nodes at the start of the sweep.
                foreach (var node in Nodes.Where(n => !n.Finished && !n.Connected).ToList())
                {
                    await CheckNodeSafeState(node, ct);
                }

                // IsAllNodesFinished is true when each node is finished or connected. Here it
                // means no node is still waiting, so the scan stops early.
                if (IsAllNodesFinished()) break;

                await _monitor.SetChannel(Params.NewChannel);
                await _monitor.SetNetworkInSafeState(Node1.MonitorState, 1000, ct);

                foreach (var node in Nodes.Where(n => !n.Finished && !n.Connected).ToList())
                {
                    await CheckNodeSafeState(node, ct);
                }

                if (IsAllNodesFinished()) break;
            }
            
            if(IsAllNodesFinished()) break;

            // Handles nodes still missing after the timed scan. Each one is first tried on its
            // last known channel, then on channels 1 to 16, skipping the old and new channels that
            // were already scanned.
            foreach (var node in Nodes.Where(n => !n.Finished && !n.Connected)
                         .ToList())
            {
                if (!node.Channel.IsZero)
                {
                    await _monitor.SetChannel(node.Channel);
                    if (await CheckNodeSafeState(node, ct)) continue;
                }

                for (int i = 1; i <= 16; i++)
                {
                    // The channels are compared by their 1-based numbers, the same numbering that
                    // From1Based uses below.
                    if (i == Params.OldChannel.Channel || i == Params.NewChannel.Channel) continue;

                    await _monitor.SetChannel(RadioChannel.From1Based(i));
                    Log.Trace($"{_monitor.Channel}");

                    // Stops the sweep for this node once it connects, or once no node is left
                    // waiting.
                    if (await CheckNodeSafeState(node, ct)) break;
                    if (IsAllNodesFinished()) break;
                }
            }

            if(IsAllNodesFinished()) break;
        }

        Report(Resources.FlasherMsg_AllNodesConnected, Severity.Info);
    }

    /// <summary>
    /// Works in three passes over CurrentNodes. The first fetches the settings definition and reads
    /// settings. The second sends a programming-mode request to every node. The third confirms
    /// programming mode node by node, so all requests go out before any confirmation.
    /// </summary>
    private async Task EnterProgrammingMode(CancellationToken ct)
    {
        Report(Resources.FlasherMsg_PreparingNodes, Severity.Info);

        foreach (var node in CurrentNodes)
        {
            var progress = node.SubProgress[FlashStage.PrgMode];

            progress.Report(Resources.ReadingSettings);
            progress.Report(0.2);

            // The settings hash must already be known from the safe-state step. If it is null,
            // UnexpectedNullException is thrown and the whole Flash aborts.
            var settingsSha1 =
                node.MonitorState.SettingsSha1 ??
                throw new UnexpectedNullException();

            node.MonitorState.SettingsDefinition =
                await _defsManager.GetSettingsDefinitionV06(node.MonitorState.SettingsSha1, ct);
            // A missing definition fails only this node, which removes it from CurrentNodes. Two
            // Fatal entries are added to Errors, one of them an empty string, and the other nodes
            // continue.
            if (node.MonitorState.SettingsDefinition == null)
            {
                node.SetFailed($"Failed to download settings definition {settingsSha1}.");
                Report($"Failed to download settings definition {settingsSha1}! " +
                       $"Make sure you are connected to the internet and try again. " +
                       $"CPU1 version: {node.Cpu1Version}, Node ID: {node.Id}",
                    Severity.Fatal);
                Report("", Severity.Fatal);
                Log.Error($"Failed to update node {node.Id}: {node.FailReason}.");
            }
            else
            {
                // The settings read here become the MonitorState.Settings that WriteNewSettings
                // later changes and writes back.
                await _monitor.ReadSettings(node.MonitorState, ct);

                progress.Report(node.Connected
                    ? Resources.Waiting
                    : Resources.LostConnection);
            }
        }

        Log.Debug("Setting in programming mode");
        foreach (var node in CurrentNodes)
        {
            var progress = node.SubProgress[FlashStage.PrgMode];
            progress.Report(Resources.Configuring);
            progress.Report(0);

            await _monitor.RequestEnterProgrammingMode(node.MonitorState);
            progress.Report(0.5);
        }

        foreach (var node in CurrentNodes)
        {
            var progress = node.SubProgress[FlashStage.PrgMode];

            await _monitor.EnsureProgrammingMode(node.MonitorState, ct);
            // Counts are set to 2 once programming mode is confirmed. CheckNodeSafeState sets them
            // to 1.
            node.MonitorState.NumTx = 2;
            node.MonitorState.NumRx = 2;

            progress.Report(1.0);
            progress.Report(node.Connected
                ? Resources.Waiting
                : Resources.LostConnection);
        }
    }

    /// <summary>
    /// Clears the counters, then pings each current node 1000 times. Progress is i divided by 1000,
    /// so after 250 pings the CheckConnection stage shows 0.25.
    /// </summary>
    private async Task CheckConnections(CancellationToken ct = default)
    {
        foreach (var node in CurrentNodes)
        {
            node.MonitorState.NumTx = 0;
            node.MonitorState.NumRx = 0;

            for (int i = 0; i < 1000; i++)
            {
                ct.ThrowIfCancellationRequested();
                var progress = node.SubProgress[FlashStage.CheckConnection];
                await _monitor.Ping(node.MonitorState, ct);
                progress.Report(i / 1000.0);
            }
        }
    }

    private async Task FlashConfigs(CancellationToken ct)
    {
        // Flash calls this only when Configuration is set, so the guard holds on that path.
        if (Params.Configuration == null) throw new UnexpectedNullException();

        bool anyToFlash = false;
        Report(Resources.FlasherMsg_UploadingConfiguration, Severity.Info);
        // First pass: uploads the configuration images for nodes that need them. Nodes that do not
        // need them have their FillCfg stage set to complete here, and their FlashCfg stage below.
        foreach (var node in CurrentNodes)
        {
            var progress = node.SubProgress[FlashStage.FillCfg];
            if (!node.NeedsNewConfig)
            {
                progress.Report(1.0);
                continue;
            }

            anyToFlash = true;

            var bins = Params.Configuration.GetCfgBinaries(node.NewNodeNumber);
            // The CPU1 image must be exactly 0x4000 (16384) bytes and the CPU2 image exactly
            // 0x2000 (8192) bytes. Any other length throws ArgumentException, which aborts Flash
            // for every node.
            if (bins.cpu1.Length != 0x4000 || bins.cpu2.Length != 0x2000) throw new ArgumentException("Invalid cfg len");
            // The bytes are kept on the node, so the CRCs in the second pass are computed over the
            // same buffers that were uploaded.
            node.CfgCpu1 = new byte[bins.cpu1.Length];
            node.CfgCpu2 = new byte[bins.cpu2.Length];
            await bins.cpu1.ReadAsync(node.CfgCpu1, 0, (int)bins.cpu1.Length, ct);
            await bins.cpu2.ReadAsync(node.CfgCpu2, 0, (int)bins.cpu2.Length, ct);
            progress.Report(Resources.Uploading);
            await _monitor.FillConfiguration(node.MonitorState, node.CfgCpu1, node.CfgCpu2, progress, ct);

            progress.Report(node.Connected
                ? Resources.Waiting
                : Resources.LostConnection);
        }

        // When no node needed a configuration, there is nothing to flash or wait for.
        if (!anyToFlash) return;

        Report(Resources.FlasherMsg_FlashingConfiguration, Severity.Info);
        foreach (var node in CurrentNodes)
        {
            var progress = node.SubProgress[FlashStage.FlashCfg];
            if (!node.NeedsNewConfig)
            {
                progress.Report(1.0);
                continue;
            }

            // The CRC32 of each uploaded buffer is passed along with the begin-flash request.
            uint cpu1Crc = CRC.CRC32(node.CfgCpu1);
            uint cpu2Crc = CRC.CRC32(node.CfgCpu2);

            await _monitor.BeginFlashConfiguration(node.MonitorState, cpu1Crc, cpu2Crc);
            progress.Report(0.2);
            progress.Report(Resources.Flashing);
        }
        // Wait for restart
        await Task.Delay(1_000, ct);

        // After a one-second pause, polls every 100 ms for up to five seconds. The loop stops
        // sooner once no current node still reports NeedsNewConfig.
        var endTime = DateTime.UtcNow + TimeSpan.FromSeconds(5);
        while (DateTime.UtcNow < endTime)
        {
            // Now try to communicate with the node until we get a response
            await Task.Delay(100, ct);
            foreach (var node in CurrentNodes)
            {
                var progress = node.SubProgress[FlashStage.FlashCfg];
                if (!node.NeedsNewConfig)
                {
                    continue;
                }

                // A reply refreshes the cached cfg_sha1 and node_number. A null reply marks the
                // node as having lost connection and retries it on the next poll.
                var newInfo = await _monitor.GetInfoData(node.MonitorState, false, ct);
                if (newInfo == null)
                {
                    progress.Report(Resources.LostConnection);
                    continue;
                }

                newInfo.cfg_sha1.Segment.CopyTo(node.MonitorState.Info.cfg_sha1.Segment);
                node.MonitorState.Info.node_number = newInfo.node_number;
                progress.Report(1.0);
                progress.Report(Resources.Waiting);
            }

            if (CurrentNodes.All(n => !n.NeedsNewConfig)) break;
        }
    }

    private async Task WriteNewSettings(CancellationToken ct)
    {
        // Builds the serial number table, with the node numbered n in slot n - 1. For example,
        // node 3's Id goes into ids[2]. These are written only when a configuration is flashed.
        var sns = Nodes.Aggregate(new IdCollection(),
            (c, n) =>
            {
                c.ids[n.NewNodeNumber - 1] = n.Id;
                return c;
            });

        foreach (var node in CurrentNodes)
        {
            var progress = node.SubProgress[FlashStage.WriteSettings];
            var settings = node.MonitorState.Settings;

            // Adjust radio channel if specified.
            settings.RadioSettings.Channel = Params.NewChannel;

            // Adjust radio settings if specified.
            settings.RadioSettings.DisableRadioWithDbg = Params.DisableRadioWithDbg;

            // DisableCANNodes and UseExternalAntennaNodes are per-node flags indexed by node
            // number minus one.
            settings.RadioSettings.DisableCAN = Params.DisableCANNodes[node.NewNodeNumber - 1];
            // The inside/outside antenna option applies only to node number 2.
            settings.RadioSettings.UseInsideOutsideAntenna =
                Params.InsideOutsideAntenna && node.NewNodeNumber == 2;

            // Render Serial numbers from the config settings to the new settings
            if (Params.Configuration is not null)
            {
                settings.SerialNumbersSettings.Set(sns);
            }

            // hwVer is -1 when Info is missing. The PA branch needs bit 0x20 set in
            // MonitorState.Info.prod_id2 and a pcb_version of at least 20. A null prod_id2 makes
            // the test false. For example, prod_id2 0x21 with pcb 20 takes the PA branch.
            int hwVer = node.Info?.pcb_version ?? -1;
            if ((node.MonitorState.Info?.prod_id2 & 0x20) > 0 && hwVer >= 20)
            {
                settings.RadioSettings.EnableNewRadioModulePA = true;

                settings.RadioSettings.UseExternalAntenna = Params.UseExternalAntennaNodes[node.NewNodeNumber - 1];
                
                // With the PA, the transmit power comes from Params.DbgRadioTxPower as text and
                // the external antenna follows the per-node flag.
                settings.WriteSetting("radioSettings.radioTxPower", Params.DbgRadioTxPower.ToString());   
            }
            else
            {
                // No new radio module PA
                settings.RadioSettings.EnableNewRadioModulePA = false;

                // Without the PA, a fixed power value is written and the external antenna is
                // forced off. A warning is raised if that node had asked for it.
                settings.WriteSetting("radioSettings.radioTxPower", "1700");

                settings.RadioSettings.UseExternalAntenna = false;

                if (Params.UseExternalAntennaNodes[node.NewNodeNumber - 1])
                {
                    Report(Resources.FlasherMsg_ExternalAntennaEnabledButNoPA, Severity.Warn);
                }
            }

            await _monitor.WriteSettings(node.MonitorState, false, ct);

            // A node that needs no firmware, with no forced flash, finishes right after its
            // settings are written. Later passes do not visit it again.
            if (!Params.ForceFlashFirmware && !node.NeedFlashCpu1Fw && !node.NeedFlashCpu2Fw)
            {
                node.Finished = true;
                Report(string.Format(Resources.FlasherMsg_NodeFinished, node.Id),
                    Severity.Success);
            }

            progress.Report(1.0);
            progress.Report(node.Connected
                ? Resources.Waiting
                : Resources.LostConnection);
        }
    }

    /// <summary>
    /// Works in two phases over current nodes, from the highest node number down. Phase one flashes
    /// CPU2 on every node and waits five seconds if any were sent. Phase two flashes CPU1 the same
    /// way.
    /// </summary>
    private async Task FlashFirmwares(CancellationToken ct = default)
    {
        bool anyFlashing = false;
        FirmwareCollection fwColl = Params.NewFirmware;

        // One divider per node lets the CPU1 slices share the node's FlashFw bar with whatever
        // CPU2 used.
        Dictionary<RadioFlasherNode, SubProgressDivider> prgrs = new();
        foreach (var node in CurrentNodes
                     .OrderByDescending(n => n.NewNodeNumber))
        {
            Report(string.Format(Resources.FlasherMsg_FlashingNodeFirmware, node.Id), Severity.Info);
            var progress = node.SubProgress[FlashStage.FlashFw];
            var np = prgrs[node] = new SubProgressDivider(progress);

            // CPU2 is skipped when it is neither needed nor forced. A needed ID that is not in the
            // firmware collection fails the node with a Fatal report.
            if (!Params.ForceFlashFirmware && !node.NeedFlashCpu2Fw)
            {
                Log.Debug($"Node {node.Id} has the correct CPU2 firmware version.");
            }
            else if (!fwColl.Files.ContainsKey(node.Cpu2Version.ID))
            {
                Log.Error($"MISSING FIRMWARE SRC{node.Cpu2Version.ID}{fwColl.VersionCPU2}");
                Report($"Node {node.Id} wants CPU2 firmware ID {node.Cpu2Version.ID} " +
                       $"but it does not exist!", Severity.Fatal);

                node.SetFailed($"Node {node.Id} wants CPU2 firmware ID {node.Cpu2Version.ID} " +
                               $"but it does not exist!");
            }
            else
            {
                progress.Report(Resources.FlashingNewFirmware);

                // CPU2 takes 0.3 of the bar only when it actually needs flashing. When it is
                // flashed only because ForceFlashFirmware is set, its slice is 0.
                var c2Progress = np.Slice(node.NeedFlashCpu2Fw ? 0.3 : 0);

                FirmwareFile fwCpu2 = fwColl.Files[node.Cpu2Version.ID]!;
                if (node.NeedFlashCpu2Fw || Params.ForceFlashFirmware)
                {
                    c2Progress.Report(Resources.FlashingNewFirmware);

                    anyFlashing = true;

                    // CPU2
                    Log.Debug("Filling CPU2 firmware");
                    // If FillBuffer returns false, only a lost-connection message is shown. CPU2
                    // is not programmed, and the node is neither failed nor finished.
                    if (await _monitor.FillBuffer(node.MonitorState, fwCpu2.Data, 0, c2Progress, ct))
                    {
                        Log.Debug("Updating CPU2 firmware");

                        await _monitor.ProgramBuffer(node.Id,
                            new ReqProgramBuffer
                            {
                                size = (uint)fwCpu2.Size,
                                cpu = PRG_CPU.cpu2,
                                type = PRG_TYPE.FW_SLICE_1,
                                data_crc = fwCpu2.Checksum,
                            });
                        c2Progress.Report(1.0);
                    }
                    else
                    {
                        node.IProgress.Report(new ProgressMessage("Lost connection.", 0));
                    }
                }
            }
        }

        // Wait for CPU2 firmware to write
        if (anyFlashing) await Task.Delay(5_000);
        // The flag is reused to decide whether the final wait after CPU1 is needed.
        anyFlashing = false;

        foreach (var node in CurrentNodes.OrderByDescending(n => n.NewNodeNumber))
        {
            var progress = node.SubProgress[FlashStage.FlashFw];

            // A node with correct CPU1 firmware finishes here, whatever happened in the CPU2
            // phase.
            if (!Params.ForceFlashFirmware && !node.NeedFlashCpu1Fw)
            {
                Log.Debug($"Node {node.Id} has the correct CPU1 firmware version.");
                progress.Report(1.0);
                progress.Report(Resources.Waiting);
                node.Finished = true;
            }
            else if (!fwColl.Files.ContainsKey(node.Cpu1Version.ID))
            {
                Log.Error($"MISSING FIRMWARE SRC{node.Cpu1Version.ID}{fwColl.VersionCPU1}");
                Report($"Node {node.Id} wants CPU1 firmware ID {node.Cpu1Version.ID} " +
                       $"but it does not exist!", Severity.Fatal);

                node.SetFailed($"Node {node.Id} wants CPU1 firmware ID {node.Cpu1Version.ID} " +
                               $"but it does not exist!");
            }
            else
            {
                // Set only for nodes that go on to program CPU1.
                anyFlashing = true;

                FirmwareFile fwCpu1 = fwColl.Files[node.Cpu1Version.ID]!;


                // An image larger than 65536 bytes is sent in two parts. Bytes 65536 to 131071 go
                // first as FW_SLICE_2, then the first 65536 bytes as FW_SLICE_1. For example, a
                // 100000-byte image gives a 34464-byte slice 2.
                if (fwCpu1.Size > 65536)
                {
                    // Nodes whose CPU1 version is older than the given version need an
                    // intermediate image first, but only when pcb_version is from 10 to 19. Other
                    // pcb versions only log an error and go straight on to slice 2.
                    if (node.Cpu1Version.Version.IsOlderThan("v06pre63"))
                    {
                        Log.Info($"Need upgrade node {node.Id} via intermediate FW.");

                        if (node.Info!.pcb_version is >= 20 or < 10)
                        {
                            Log.Error($"Node was pcb version {node.Info.pcb_version}, " +
                                      $"no intermediate FW exists!");
                        }
                        else
                        {
                            FirmwareFile upgradeFw = new FirmwareFile("_fw/SRC002-008v06pre82.mot");

                            // The intermediate image is programmed with SizeAligned rather than
                            // Size, and without progress reporting.
                            await _monitor.FillBuffer(node.MonitorState, upgradeFw.Data, 0, null, ct);

                            await _monitor.ProgramBuffer(node.Id,
                                new ReqProgramBuffer
                                {
                                    cpu = PRG_CPU.cpu1,
                                    data_crc = upgradeFw.Checksum,
                                    size = upgradeFw.SizeAligned,
                                    type = PRG_TYPE.FW_SLICE_1,
                                }
                            );
                            
                            // Waits up to 20 seconds, retrying every 100 ms, for the node to
                            // return to safe state, then puts it back in programming mode. If it
                            // never answers, the slices are sent anyway.
                            var sw = TimerStopwatch.StartNew(20_000);
                            while (sw.Running)
                            {
                                if (await _monitor.SetUnitInSafeState(node.MonitorState, ct))
                                {
                                    await _monitor.EnsureProgrammingMode(node.MonitorState, ct);
                                    break;
                                }

                                await Task.Delay(100, ct);
                            }
                        }
                    }


                    // Slice 2 takes 0.2 of the node's firmware bar.
                    SubProgress c1ProgressSlice2 = prgrs[node].Slice(0.2);
                    c1ProgressSlice2.Report(Resources.FlashingNewFirmware);

                    var slice2 = fwCpu1.Data.Skip(65536).Take(65536).ToArray();
                    await _monitor.FillBuffer(node.MonitorState, slice2.ToArray(), 0, c1ProgressSlice2, ct);
                    await _monitor.ProgramBuffer(node.Id, new ReqProgramBuffer
                    {
                        size = (uint)slice2.Length,
                        cpu = PRG_CPU.cpu1,
                        data_crc = CRC.CRC32(slice2),
                        type = PRG_TYPE.FW_SLICE_2
                    });
                    c1ProgressSlice2.Report(1.0);

                    // The reply after slice 2 is only logged. A null reply does not stop slice 1.
                    var pd = await _monitor.GetInfoData(node.MonitorState, true, ct);
                    if (pd != null)
                    {
                        Log.Debug($"Got reply from node after flash upper 64k");
                    }
                }

                // CPU1 slice 1
                var slice1 = fwCpu1.Data.Take(65536).ToArray();
                Log.Debug($"Filling {node.Id} CPU1 slice 1...");
                // Slice 1 takes whatever share the divider has left after the CPU2 and slice 2
                // parts.
                SubProgress c1ProgressSlice1 = prgrs[node].Slice(prgrs[node].Left);
                c1ProgressSlice1.Report(Resources.FlashingNewFirmware);

                await _monitor.FillBuffer(node.MonitorState, slice1.ToArray(), 0, c1ProgressSlice1, ct);
                Log.Debug("Updating CPU1 slice 1...");
                await _monitor.ProgramBuffer(node.Id, new ReqProgramBuffer
                {
                    size = (uint)slice1.Length,
                    cpu = PRG_CPU.cpu1,
                    data_crc = CRC.CRC32(slice1),
                    type = PRG_TYPE.FW_SLICE_1
                });
                progress.Report(1.0);
                progress.Report(Resources.Waiting);
                // The node is marked finished once the slice 1 program request has been sent.
                node.Finished = true;
                Report(string.Format(Resources.FlasherMsg_NodeFinished, node.Id),
                    Severity.Success);
            }
        }

        // Ensure the last flash is finished
        if (anyFlashing) await Task.Delay(5_000, ct);
    }

    /// <summary>
    /// Restarts the nodes.
    /// </summary>
    private async Task RestartNetwork()
    {
        // Each node gets its own restart request. Nodes that share a Channel value trigger only
        // one network broadcast. For example, three nodes on one channel give three RestartNode
        // calls and one RestartNetwork call.
        var alreadyNwBombardedChannels = new List<RadioChannel>();
        foreach (var node in Nodes)
        {
            var progress = node.SubProgress[FlashStage.Restart];
            await _monitor.RestartNode(node.MonitorState);
            node.MonitorState.Channel = Params.NewChannel;

            if (!alreadyNwBombardedChannels.Contains(node.Channel))
            {
                await _monitor.RestartNetwork(NetworkId);
                alreadyNwBombardedChannels.Add(node.Channel);
            }

            progress.Report(1.0);
            // Skipped nodes keep their "Skipped" text. All other nodes show "Finished".
            if (!node.Skip) progress.Report(Resources.Finished);
            // Every node is marked Finished here, including failed and skipped ones.
            node.Finished = true;
        }
    }

    /// <summary>
    /// Switches the monitor to the new channel and reports success once the channel is set.
    /// </summary>
    private async Task VerifyNetworkRunning(CancellationToken ct = default)
    {
        Report(Resources.FlasherMsg_VerifyingNetwork, Severity.Info);
        await _monitor.SetChannel(Params.NewChannel);

        Report(Resources.FlasherMsg_VerifyComplete, Severity.Success);
    }

    private bool CheckNetworkDebugData(RadioInfoNodes nodes)
    {
        var nodeMask = 0;
        foreach (var n in Nodes)
        {
            nodeMask |= 1 << (n.NewNodeNumber - 1);
        }

        return false;
    }

    #endregion

    #region Private methods

    private void Report(string message, Severity severity = Severity.Info)
    {
        // Subscribers get the event before the message is logged. An unknown severity therefore
        // still reaches subscribers before the throw.
        Progress?.Invoke(this, new RadioFlasherProgress
        {
            Message = message,
            Severity = severity,
        });

        switch (severity)
        {
            case Severity.Success:
            case Severity.Info:
                Log.Info(message);
                break;
            case Severity.Warn:
                Log.Warn(message);
                break;
            case Severity.Error:
            // Error and Fatal messages both land in Errors, which is what the summary in Flash
            // checks.
            case Severity.Fatal:
                Log.Error(message);
                Errors.Add(message);
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(severity), severity, null);
        }
    }

    /// <summary>
    /// Returns true when the node is skipped or connected and passes the checks. It tries up to
    /// three safe-state requests on the current channel. A false result leaves the node waiting for
    /// the next sweep, unless it was failed.
    /// </summary>
    private async Task<bool> CheckNodeSafeState(RadioFlasherNode node, CancellationToken ct = default)
    {
        ct.ThrowIfCancellationRequested();
        // Skipped nodes are marked finished without any radio traffic.
        if (node.Skip)
        {
            node.Finished = true;
            node.IProgress.Report(new ProgressMessage(Resources.Skipped, 1));
            return true;
        }

        Log.Debug($"Trying to set node {node.Id} in safe state on channel {_monitor.Channel}", "SetInSafeState");
        SubProgress? progress = node.SubProgress[FlashStage.Connect];

        for (var i = 0; i < 3; i++)
        {
            if (await _monitor.SetUnitInSafeState(node.MonitorState, ct))
            {
                node.MonitorState.NumTx = 1;
                node.MonitorState.NumRx = 1;
                node.Cpu1Version = node.MonitorState.Cpu1Version;
                node.Cpu2Version = node.MonitorState.Cpu2Version;

                // A zero CPU2 id is inferred from the CPU1 id through a fixed table of three
                // pairs, keeping the CPU2 version number. Any other CPU1 id leaves it zero.
                if (node.Cpu2Version.ID.IsZero)
                {
                    Log.Info($"Inferring CPU2 id from CPU1 id {node.Cpu1Version.ID}");
                    node.Cpu2Version = node.Cpu1Version.ID.ToString() switch
                    {
                        "002-006" => new JTSoftwareVersion(new JTSoftwareId("002-002"), node.Cpu2Version.Version),
                        "002-008" => new JTSoftwareVersion(new JTSoftwareId("002-009"), node.Cpu2Version.Version),
                        "002-010" => new JTSoftwareVersion(new JTSoftwareId("002-011"), node.Cpu2Version.Version),
                        _ => node.Cpu2Version
                    };
                    Log.Info($"CPU2 id: {node.Cpu2Version.ID}");
                }

                // If the id is still zero, the node is restarted and false is returned, so a later
                // sweep can try it again.
                if (node.Cpu2Version.ID.IsZero)
                {
                    Log.Error($"Failed to infer CPU2 version of node {node.Id}. " +
                              $"CPU1: {node.Cpu1Version}");
                    Report($"Failed to get CPU2 version of node {node.Id}, restarting node...",
                        Severity.Error);
                    await _monitor.RestartNode(node.MonitorState);
                    return false;
                }

                Report($"{
                    string.Format(Resources.FlasherMsg_ConnectedToNode, $"{node.Id}")}", Severity.Info);
                
                // Info is fetched once, only when it is still missing.
                if (node.MonitorState.Info == null)
                {
                    await _monitor.GetInfoData(node.MonitorState, true, ct);
                }

                var inforData = node.MonitorState.Info;
                if (inforData != null)
                {
                    ushort err = inforData.fatal_error;
                    // A nonzero fatal code is reported as Error and shown as four hex digits, for
                    // example 0x001A. The node still counts as connected.
                    if (err != 0)
                    {
                        var fatalMsg = string.Format(Resources.NodeHadFatalError, node.Id, $"0x{err:X4}");
                        Report(fatalMsg, Severity.Error);
                        NodeFatalErrors.Add(fatalMsg);
                    }
                }

                progress?.Report(Resources.Connected);
                progress?.Report(1.0);

                Log.Debug(
                    $"Node {node.Id} CPU1: {node.Cpu1Version}, CPU2: {node.Cpu2Version}");

                if (node.Cpu2Version.Version.MajorVersion == 0)
                {
                    Log.Warn($"InfoData contained empty CPU2 version!");
                }

                // Fails the node when its configuration has programmed relays and the hardware
                // fails one of two tests. The first: pcb_version at most 0x0A with prod_id2 not
                // equal to 1. The second: pcb_version above 0x0A with neither bit of 0xC0 set in
                // prod_id2. For example, pcb 20 with prod_id2 0x3F fails, and prod_id2 0x40
                // passes. With Info null, neither test matches.
                var cfgHasProgrammedRelays = node.CfgInfo?.CfgHasProgrammedRelays ?? false;
                var ioCpn = node.Info?.pcb_version <= 0x0A;
                byte prod_id1 = 0x01;
                const byte s14MetalModuleProdId2DetectionMask = 0xC0;
                var prodId2 = node.Info?.prod_id2 != prod_id1;
                var s14Metal = node.Info?.prod_id2 & s14MetalModuleProdId2DetectionMask;
                
                if ((cfgHasProgrammedRelays && ioCpn && prodId2) 
                    || (cfgHasProgrammedRelays && !ioCpn && s14Metal == 0))
                {
                    Report(string.Format(Resources.FlasherMsg_TriedToFlashS14WithRelays, node.Id), Severity.Fatal);
                    node.SetFailed(string.Format(Resources.FlasherMsg_TriedToFlashS14WithRelays, node.Id));
                    return false;
                }

                Log.Debug($"node {node.Id} " +
                           $"need flash cpu1: {node.NeedFlashCpu1Fw}, " +
                           $"cpu2: {node.NeedFlashCpu2Fw}");
                return true;
            }
        }

        // Reached after three safe-state requests go unanswered.
        return false;
    }

    private bool IsAllNodesFinished()
    {
        // This is the same test the SetInSafeState loops wait on: no node left that is both
        // unfinished and unconnected.
        return Nodes.All(n => n.Finished || n.Connected);
    }

    #endregion
}
