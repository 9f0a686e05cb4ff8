/*
 * Flashes firmware, logic, settings and gateway configuration to a set of radio nodes through one
 * radio dongle, and retries failed nodes in later rounds. Flash picks a quiet channel when none is
 * configured, puts each round's nodes into their bootloader and passes them to PerformBatchFlash.
 * PerformBatchFlash runs the stages in a fixed order: read information, CPU1 firmware, CPU2
 * firmware, logic, settings, gateways, then CPU2 resets. The stages remove failing nodes from the
 * batch list they are given, and most raise that node's ErrorCounter by one, so later stages and
 * the returned list hold only nodes that got through. Firmware stages group nodes with equal
 * firmware, broadcast each image once per group, prepare each node, and then poll them all through
 * StartFlashingAndReportProgress.
 */
using System.Diagnostics;
using System.Text;
using Microsoft.Extensions.Logging;
using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common.Firmware;
using ELROLIA.Common.Framework;
using ELROLIA.Common.IO.CANTunneling;
using ELROLIA.Common.IO.Old;
using ELROLIA.Common.IO.Online;
using ELROLIA.Common.Properties;
using ELROLIA.Common.Protos.PgDsg;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using RadioChannel = Util.RadioChannel;

namespace ELROLIA.Common.IO.Flashing;

/// <summary>
/// Drives a whole flashing run through one RadioConfigProtocol built on the dongle. Nodes and
/// gateways are created once in the constructor and keep their Status, Progress and ErrorCounter
/// across retry rounds.
/// </summary>
public class RadioFlasher : FlasherBase
{
    /// <summary>
    /// One protocol instance is shared by every node and by the broadcast calls, so all traffic
    /// goes out on the channel the dongle is set to.
    /// </summary>
    private readonly RadioConfigProtocol _protocol;
    private readonly IBinCollectionManager _binCollectionManager;
    private readonly RadioDongle _dongle;
    private readonly FlasherOptions _options;
    private readonly ILogger<RadioFlasher> _logger = Logging.GetLogger<RadioFlasher>();

    /// <summary>
    /// Holds nodes with a zero ID as well; Flash marks those as skipped and never puts them in a
    /// batch.
    /// </summary>
    public List<RadioConfigNode> Nodes { get; } = [];
    /// <summary>
    /// Holds the same GatewayFlasherStatus instances as each node's own Gateways list, so a status
    /// change made through a node also shows here.
    /// </summary>
    public List<GatewayFlasherStatus> Gateways { get; } = [];

    public RadioFlasher(IBinCollectionManager binCollectionManager, RadioDongle dongle, FlasherOptions options) : base(options)
    {
        _binCollectionManager = binCollectionManager;
        _dongle = dongle;
        _protocol = new RadioConfigProtocol(dongle);
        _options = options;
        foreach (var nodeOptions in _options.Nodes)
        {
            // Nodes.Count + 1 numbers nodes from 1 in options order; the third options entry
            // becomes node 3.
            var node = new RadioConfigNode(Nodes.Count + 1, _protocol, nodeOptions);
            Nodes.Add(node);
            foreach (var gatewayConfig in nodeOptions.Gateways)
            {
                var gateway = new GatewayFlasherStatus(gatewayConfig);
                node.Gateways.Add(gateway);
                Gateways.Add(gateway);
            }
        }
    }

    private FlasherNodeOptions GetFlasherOptionsForNode(RadioConfigNode node)
    {
        // Single throws when no options entry, or more than one, has a SerialNumber equal to the
        // node's ID. Serial numbers in the options must be unique, and every node that reaches a
        // stage calling this must have an entry.
        return Options.Nodes.Single(n => n.SerialNumber.Equals(node.ID));
    }

    public override IEnumerable<FlasherNodeBase> GetBindableNodes()
    {
        return Nodes;
    }

    public override IEnumerable<GatewayFlasherStatus> GetBindableGateways()
    {
        return Gateways;
    }

    /// <summary>
    /// Runs retry rounds until every non-zero node has finished or has failed 3 times, then
    /// restarts all nodes in normal mode and builds one result per node, including skipped and
    /// failed ones.
    /// </summary>
    public override async Task<FlasherResult> Flash(CancellationToken ct = default)
    {
        var stopwatch = Stopwatch.StartNew();
        var swAll = Stopwatch.StartNew();

        // Do not progress modules with id == 0
        TotalProgress = 0.0;
        // Setting Success here puts zero-ID nodes with the finished ones in the final status pass,
        // so they do not get the failed status.
        foreach (var node in Nodes.Where(n => n.ID.IsZero))
        {
            node.Success = true;
            node.Status = Resources.StatusSkipped;
        }

        var allNodes = Nodes.Where(n => !n.ID.IsZero).ToList();
        var remainingNodes = allNodes.ToList();

        bool doRadioDiagnostic = false;

        while (remainingNodes.Count > 0)
        {
            // Only nodes with fewer than 3 errors take part in a round. A node that failed twice
            // is still tried; a node at 3 is left in remainingNodes but never retried.
            List<RadioConfigNode> nodesThisBatch = remainingNodes.Where(n => n.ErrorCounter < 3).ToList();
            // Without this check the loop would run forever once every remaining node has used up
            // its retries.
            if (remainingNodes.All(n => n.ErrorCounter >= 3))
            {
                break;
            }

            var workingChannel = _options.WorkingChannel;
            // A zero working channel in the options means the channel is scanned again at the
            // start of every round.
            if (workingChannel.IsZero)
            {
                SetStatus(Resources.StatusFindingSilentChannel);
                workingChannel = await FindWorkingChannel(ct);
            }
            TotalProgress = 0.1;

            _logger.LogInformation("Selected channel {channel} (11-based)", workingChannel.Channel11Based);

            SetStatus(Resources.StatusConnecting);
            SetNodesStatus(Resources.StatusConnecting, nodesThisBatch);
            // The first round, when the batch holds every non-zero node, waits 8 s to find nodes;
            // a retry round with fewer nodes waits only 2 s. With 5 nodes and one already done,
            // the batch of 4 gets 2 s.
            TimeSpan timeoutForFindNodes = nodesThisBatch.Count == allNodes.Count ? TimeSpan.FromSeconds(8) : TimeSpan.FromSeconds(2);
            // The batch is replaced by the nodes that EnsureAllInBootloader returned, so the later
            // stages only see nodes that answered.
            nodesThisBatch = await _protocol.EnsureAllInBootloader(nodesThisBatch, workingChannel, timeoutForFindNodes, ct);
            // Nodes that did not answer stay in remainingNodes and get a waiting status for the
            // next round.
            SetNodesStatus(Resources.StatusNotConnectedWaiting, remainingNodes.Where(n => !nodesThisBatch.Contains(n)));
            TotalProgress = 0.2;
            SetStatus(Resources.StatusNodesInBootloader);

            // PerformBatchFlash returns only the nodes that passed every stage. The others stay in
            // remainingNodes with a raised ErrorCounter and are tried again in the next round.
            List<RadioConfigNode> doneNodes = await PerformBatchFlash(nodesThisBatch, ct);
            foreach (RadioConfigNode node in doneNodes)
            {
                remainingNodes.Remove(node);
                node.Status = Resources.StatusDoneWaiting;
                node.Success = true;
            }
        }

        if (doRadioDiagnostic)
        {
            stopwatch.Restart();
            if (_options.DoRadioDiagnostic && Nodes.Count > 1)
            {
                SetStatus(Resources.StatusPerformingRadioDiagnostics);
                RestartNodeProgress(Nodes);
                await DoRadioDiagnostics(ct);
            }
            _ = stopwatch.Elapsed;
        }

        SetStatus(Resources.StatusRestartingNormalMode);
        SetNodesStatus(Resources.StatusStarting);
        // This runs after the loop for every node, whether it succeeded or not, so each node is
        // asked to leave the bootloader.
        await _protocol.RestartAllNormalMode(10, ct);
        foreach (RadioConfigNode node in Nodes)
        {
            node.Progress = 1;
        }
        // Progress is forced to 1 above, so the progress display shows complete even for failed
        // nodes; Success is what tells them apart.
        SetNodesStatus(Resources.StatusDone, Nodes.Where(n => n.Success));
        foreach (RadioConfigNode node in Nodes.Where(n => !n.Success))
        {
            // A failed node keeps its last stage status and gets it wrapped in the StatusFailed
            // format, so the message shows where it stopped.
            node.Status = string.Format(Resources.StatusFailed, node.Status);
        }

        stopwatch.Stop();
        swAll.Stop();

        _logger.LogInformation("Flashing completed in total {time:f1} seconds.", swAll.Elapsed.TotalSeconds);
        SetStatus(string.Format(Resources.StatusDoneUpdateTook, swAll.Elapsed.TotalSeconds));
        TotalProgress = 1;

        return new FlasherResult
        {
            NodeResults = Nodes.Select(n => new FlasherNodeResult(n)).ToList()
        };
    }

    /// <summary>
    /// Takes the nodes of one round and edits that list in place. A node is removed as soon as a
    /// stage fails for it, and the list that is returned holds the survivors. TotalProgress moves
    /// through 0.3, 0.5, 0.7, 0.8 and 0.85 between stages.
    /// </summary>
    private async Task<List<RadioConfigNode>> PerformBatchFlash(List<RadioConfigNode> nodes, CancellationToken ct)
    {
        var thisBatchStopwatch = Stopwatch.StartNew();

        SetStatus(Resources.StatusReadingInformation);
        // The loop walks a copy because the catch blocks remove nodes from the list being changed.
        foreach (var node in nodes.ToList())
        {
            node.Status = Resources.StatusReadingInformation;

            try
            {
                // DstCpu chooses which CPU the Jab commands go to. It is set to 1 before the stack
                // reset and the probe so that both reach CPU1.
                node.Jab.DstCpu = 1;
                await node.ResetCynotoStack(ct);
                await node.Jab.Probe(ct);
            }
            catch (CynotoException e)
            {
                _logger.LogError(e, "Failed to read information from node {id} CPU1.", node.ID);
                nodes.Remove(node);
                node.Status = Resources.StatusErrorFailedToConnect;
                node.ErrorCounter++;
            }

            // Read flash hashes before touching CPU2
            try
            {
                _logger.LogInformation("Getting node {id} flash hashes...", node.ID);
                // Flash hashes are optional; a node that throws here keeps null FlashHashes, and
                // FlashLogic then always downloads its logic.
                node.FlashHashes = await node.Jab.TryGetFlashHashes();
            }
            catch (CynotoException e)
            {
                _logger.LogInformation(e, "Node {id} does not support reading flash hashes.", node.ID);
            }

            try
            {
                // DstCpu is set back to 1 right after the CPU2 probe, because later commands
                // expect CPU1 to be the target.
                node.Jab.DstCpu = 2;
                await node.Jab.Probe(ct);
                node.Jab.DstCpu = 1;
            }
            catch (CynotoException e)
            {
                _logger.LogError(e, "Failed to read information from node {id} CPU2.", node.ID);
                nodes.Remove(node);
                node.Status = Resources.StatusErrorNoResponseFromCPU2;
                node.ErrorCounter++;
            }

            // Diagnostics are read only when the node's options ask for it. Any CynotoException in
            // this block ends the work for this node without removing it from the batch.
            if (node.Options.ReadoutDiagnostic)
            {
                node.Diagnostics = new NodeDiagnostics { ID = node.ID, Name = node.DisplayName };
                try
                {
                    var dsgHash = await node.Jab.GetDsgSignature(ct);
                    // Both a null manager and an unknown DSG hash give a null definition. In
                    // either case the node keeps a Diagnostics object that holds only ID and Name.
                    var dsgProto = _binCollectionManager?.GetDsgDefinition(dsgHash);
                    if (dsgProto == null)
                    {
                        SetNodesStatus("Unknown firmware, cannot read diagnostics.");
                        // This continue ends this node's pass of the loop; the node stays in the
                        // batch and is still flashed.
                        continue;
                    }
                    var settings = DsgSettings.BuildSettingsFromDsg(dsgProto);
                    await node.Jab.ReadSettings(settings, ct);
                    var rawView = await node.Jab.ReadLogicHeaderRaw(0, 0, ct);
                    var mmap = DsgMemoryMap.Build(dsgProto, "LogicHeaderCPU1");
                    node.Diagnostics.DsgHash = dsgHash;
                    node.Diagnostics.DsgProto = dsgProto;
                    node.Diagnostics.DsgSettings = settings;
                    // A header is attached only when its length matches the memory map built from
                    // the DSG, so LogicHeader stays null on a size mismatch.
                    if (mmap.Size != rawView.Length)
                    {
                        _logger.LogError("Logic header size mismatch. Expected {expected} bytes, got {actual} bytes.", mmap.Size, rawView.Length);
                    }
                    else
                    {
                        node.Diagnostics.LogicHeader = new ReadOnlyMemoryBackedDsgMemoryMap(mmap, rawView);
                    }
                    if (settings.TryGetSettingsBlock("fatal_error_log", out DsgSettingsBlock? block))
                    {
                        var x = new Setting_FatalErrorLog(block.ToByteArray());
                        // Fatal errors are stored sorted by sequence, highest first, and each is
                        // wrapped with the DSG definition so it can be shown readably.
                        node.Diagnostics.FatalErrors.AddRange(x.errors.OrderByDescending(f => f.sequence).Select(e => new NiceFatalErrorInfo(dsgProto, e)));
                    }
                }
                catch (CynotoException e)
                {
                    // A failed diagnostics read is not counted as an error, so the node stays in
                    // the batch with partial Diagnostics.
                    continue;
                }
            }
        }

        foreach (var node in nodes.ToList())
        {
            try
            {
                // FigureOutFirmware must run before the firmware stages, because they pick nodes
                // by whether FirmwareCPU1 and FirmwareCPU2 are set.
                await node.FigureOutFirmware();
                // Refresh BincollType after reading the bootloader hash
                if (_binCollectionManager != null)
                {
                    node.RefreshBincoll(_binCollectionManager);
                }
            }
            catch (CynotoException e)
            {
                _logger.LogError(e, "Error while reading information");
                nodes.Remove(node);
                node.Status = Resources.StatusError;
                node.ErrorCounter++;
            }
        }

        SetNodesStatus(Resources.StatusWaiting, nodes);
        TotalProgress = 0.3;

        _ = thisBatchStopwatch.Elapsed;

        thisBatchStopwatch.Restart();
        SetStatus(Resources.StatusFlashingCPU1Firmware);
        RestartNodeProgress(nodes);
        // stayInBoot is true, so after CPU1 is flashed the nodes go back into the bootloader and
        // are waited for before CPU2 and logic are flashed.
        await FlashCPU1Firmwares(nodes, true, ct);
        _ = thisBatchStopwatch.Elapsed;
        TotalProgress = 0.5;

        thisBatchStopwatch.Restart();
        SetStatus(Resources.StatusFlashingCPU2Firmware);
        RestartNodeProgress(nodes);
        await FlashCPU2Firmwares(nodes, ct);
        _ = thisBatchStopwatch.Elapsed;
        TotalProgress = 0.7;

        thisBatchStopwatch.Restart();
        SetNodesStatus(Resources.StatusWaiting, nodes);
        SetStatus(Resources.StatusFlashingLogic);
        RestartNodeProgress(nodes);
        await FlashLogic(nodes, ct);
        _ = thisBatchStopwatch.Elapsed;
        TotalProgress = 0.8;

        thisBatchStopwatch.Restart();
        SetStatus(Resources.StatusWritingSettings);
        RestartNodeProgress(nodes);
        await WriteSettings(nodes, ct);
        _ = thisBatchStopwatch.Elapsed;
        thisBatchStopwatch.Restart();
        TotalProgress = 0.85;
        // Checks the gateways of the whole flasher; FlashGateways then skips every node in the
        // batch that has no gateway.
        if (Gateways.Count > 0)
        {
            SetStatus(Resources.StatusDownloadingConfigToGateways);
            await FlashGateways(nodes, ct);
        }

        // Only nodes flagged by the CPU2 firmware or logic stages are reset here, using a reset
        // type that does not wait for a reply.
        foreach (var node in nodes.Where(n => n.WantResetCPU2AfterComplete))
        {
            node.Jab.DstCpu = 2;
            try
            {
                await node.Jab.Reset(CynotoResetType.NormalModeNoAnswer, ct);
            }
            catch (CynotoException ex)
            {
                _logger.LogError(ex, "Failed to reset CPU2 in node {SerialNumber} via jab after complete.", node.ID);
            }
            finally
            {
                // The finally block restores DstCpu to 1 even when the reset throws. A failed
                // reset is only logged, and the node stays in the returned list.
                node.Jab.DstCpu = 1;
            }
        }
        // The list passed in has been changed by every stage, so this returns only the nodes that
        // passed them all.
        return nodes;
    }

    /// <summary>
    /// Walks a copy of the list because nodes that fail are removed from it during the loop.
    /// </summary>
    private async Task FlashGateways(List<RadioConfigNode> nodes, CancellationToken ct)
    {
        foreach (var node in nodes.ToList())
        {
            if (node.Gateways.Count == 0)
            {
                continue;
            }
            try
            {
                if (!await node.FlashGateways(ct))
                {
                    nodes.Remove(node);
                    node.Status = Resources.StatusFailedToDownloadConfigToGateways;
                    // Setting ErrorCounter to 3, instead of adding 1, stops Flash from putting
                    // this node in any later round, so a gateway failure is not retried.
                    node.ErrorCounter = 3;
                    node.Success = false;
                }
            }
            catch (CANTxFailedException e)
            {
                _logger.LogError(e, $"Failed to download configuration to gateways.");
                nodes.Remove(node);
                node.Status = Resources.StatusFailedToDownloadConfigToGateways;
                node.ErrorCounter = 3;
                node.Success = false;
            }
        }
    }

    /// <summary>
    /// Removes from the batch each node in flashed that is not in finished. For example, with
    /// flashed {A, B, C}, finished {A}, and B already removed after a failed prepare, only C is
    /// removed and gets ErrorCounter + 1.
    /// </summary>
    private static void RemoveFailedNodes(List<RadioConfigNode> nodes, IEnumerable<RadioConfigNode> flashed, List<RadioConfigNode> finished)
    {
        foreach (var node in flashed.Where(n => !finished.Contains(n)).ToList())
        {
            // Remove returns false for a node that an earlier step already took out of the batch,
            // so its counter is not raised twice.
            if (nodes.Remove(node))
            {
                node.ErrorCounter++;
            }
        }
    }

    /// <summary>
    /// Resets Progress to 0 so each stage's progress display starts from empty.
    /// </summary>
    private void RestartNodeProgress(List<RadioConfigNode> nodes)
    {
        foreach (var node in nodes)
        {
            node.Progress = 0;
        }
    }

    private async Task Verify(List<RadioConfigNode> nodes)
    {
        foreach (var node in nodes)
        {
            if (node.FirmwareCPU1 != null)
            {
                var cpu1bootyInfo = await node.GetBootyInfoCPU1(true);
                if (cpu1bootyInfo.FirmwareHash == node.FirmwareCPU1.MainFirmwarePart.DataHash && cpu1bootyInfo.BootloaderHash == node.FirmwareCPU1.BootloaderPart.DataHash)
                {
                    _logger.LogInformation("Node {node} CPU1 firmware OK", node.ID.Value);
                }
                else
                {
                    _logger.LogError("Read back bad CPU1 firmware hash.");
                }
            }

            if (node.FirmwareCPU2 != null)
            {
                var cpu2bootyInfo = await node.GetBootyInfoCPU2(true);
                if (cpu2bootyInfo.FirmwareHash == node.FirmwareCPU2.MainFirmwarePart.DataHash && cpu2bootyInfo.BootloaderHash == node.FirmwareCPU2.BootloaderPart.DataHash)
                {
                    _logger.LogInformation("Node {node} CPU2 firmware OK", node.ID.Value);
                }
                else
                {
                    _logger.LogError("Read back bad CPU2 firmware hash.");
                }
            }
        }
    }

    /// <summary>
    /// Logic goes to CPU2 first, then to CPU1, one node at a time; both are then flashed in one
    /// polled pass. A node whose CPU1 and CPU2 logic hashes already match the configured hash is
    /// skipped.
    /// </summary>
    private async Task FlashLogic(List<RadioConfigNode> nodes, CancellationToken ct = default)
    {
        var logicNodes = new List<RadioConfigNode>();
        foreach (var node in nodes)
        {
            FlasherNodeOptions opt = GetFlasherOptionsForNode(node);
            if (opt.Logic != null)
            {
                // Skip node if logic hash is already the same
                if ((node.FlashHashes != null))
                {
                    // Item3 holds the configured logic hash. Its first 8 bytes are turned into a
                    // ulong with BitConverter.ToUInt64 so it can be compared with each CPU's
                    // AsUlong.
                    var logicHash = opt.Logic.Value.Item3;
                    if (node.FlashHashes.CPU1.TryGetValue(FLASH_HASH_TYPE.LOGIC_HASH, out FlashHash? logicFlashHashCPU1) && node.FlashHashes.CPU2.TryGetValue(FLASH_HASH_TYPE.LOGIC_HASH, out FlashHash? logicFlashHashCPU2))
                    {
                        var logicCFGHashRef = BitConverter.ToUInt64(logicHash, 0);
                        // Logic is skipped only when both CPUs report the same hash. If either CPU
                        // differs or has no logic entry, the node is flashed.
                        if ((logicFlashHashCPU1.AsUlong == logicCFGHashRef) && (logicFlashHashCPU2.AsUlong == logicCFGHashRef))
                        {
                            _logger.LogInformation("Node {node} skip download logic (equal).", node.ID.Value);
                            continue;
                        }
                    }
                    else
                    {
                        _logger.LogDebug("Node {node} logic hash not present in FlashHashes.", node.ID.Value);
                    }
                }

                logicNodes.Add(node);
            }
        }

        if (logicNodes.Count == 0)
        {
            _logger.LogInformation("No logic to flash.");
            return;
        }

        _logger.LogInformation($"Flashing logic CPU2...");

        // Walks a copy because nodes whose prepare fails are removed from logicNodes during the
        // loop.
        foreach (var node in logicNodes.ToList())
        {
            node.Status = Resources.StatusDownloadingConfiguration;
            var logicData = GetFlasherOptionsForNode(node).Logic!.Value.CPU2File;
            var logicPart = logicData.GetNonFirmwarePartForBigBootloader(logicData.Mbd.Parts.Single());
            await _protocol.BroadcastDownload([node], logicPart, 255, ProgressReporter([node]), ct);
            // PrepareFlash gets the CPU number, as used with DstCpu, and the length of the part
            // just downloaded.
            if (!await node.PrepareFlash(2, BBLBP_MODE.NORMAL, 0, logicPart.Length, ct))
            {
                _logger.LogError("Failed to prepare node {SerialNumber} CPU2.", node.ID);
                node.ErrorCounter++;
                node.Status = string.Format(Resources.StatusFailedToPrepareFlashCPU2, node.ID);
                logicNodes.Remove(node);
                nodes.Remove(node);
            }
            else
            {
                // CPU2 gets new logic here, so the node is flagged for the CPU2 reset at the end
                // of PerformBatchFlash.
                node.WantResetCPU2AfterComplete = true;
                await _protocol.BroadcastStartFlashing(1);
            }
        }

        await _protocol.BroadcastStartFlashing(5);
        RestartNodeProgress(nodes);

        // One 10-second timer is started for all nodes together, so time spent waiting on the
        // first node uses up the time left for the nodes after it.
        var flasherNodeTimeout = TimerStopwatch.StartNew(TimeSpan.FromSeconds(10));
        foreach (var node in logicNodes.ToList())
        {
            var o = GetFlasherOptionsForNode(node);
            var logicCPU1Data = o.Logic!.Value.CPU1File;
            while (true)
            {
                // The node is polled until CPU2 reports DONE or ERROR, or the shared timer runs
                // out. A null reply or any other status keeps the loop polling.
                var status = await node.TryGetFlasherStatusQuick(ct);
                if (status != null && status.status == MISC_FLASHER_STATUS.DONE)
                {
                    break;
                }
                if (status != null && status.status == MISC_FLASHER_STATUS.ERROR)
                {
                    _logger.LogError("Flasher status error: {status}", status.status_code);
                    node.ErrorCounter++;
                    node.Status = string.Format(Resources.StatusFlasherStatusErrorCPU2, status.status_code);
                    logicNodes.Remove(node);
                    nodes.Remove(node);
                    break;
                }
                if (!flasherNodeTimeout.Running)
                {
                    _logger.LogError("Flasher node {node} timed out while waiting for status.", node.ID.Value);
                    node.ErrorCounter++;
                    node.Status = string.Format(Resources.StatusFlasherNodeTimedOut, node.ID.Value);
                    logicNodes.Remove(node);
                    nodes.Remove(node);
                    break;
                }
            }

            // Only a node whose CPU2 logic finished and that is still in logicNodes gets its CPU1
            // logic downloaded.
            if (logicNodes.Contains(node))
            {
                var logicPart = logicCPU1Data.GetNonFirmwarePartForBigBootloader(logicCPU1Data.Mbd.Parts.Single());
                await _protocol.BroadcastDownload([node], logicPart, 255, ProgressReporter([node]), ct);
                if (!await node.PrepareFlash(1, BBLBP_MODE.NORMAL, 0, logicPart.Length, ct))
                {
                    _logger.LogError("Failed to prepare node {SerialNumber} CPU1.", node.ID);
                    node.ErrorCounter++;
                    node.Status = string.Format(Resources.StatusFailedToPrepareFlashCPU1, node.ID);
                    logicNodes.Remove(node);
                    nodes.Remove(node);
                }
                else
                {
                    await _protocol.BroadcastStartFlashing(1);
                }
            }
        }

        // The copy is needed because StartFlashingAndReportProgress removes failed nodes from the
        // list it gets, and logicNodes must stay whole so RemoveFailedNodes can compare the two.
        var logicFlashing = logicNodes.ToList();
        await StartFlashingAndReportProgress(logicFlashing, ct);
        RemoveFailedNodes(nodes, logicNodes, logicFlashing);
    }

    /// <summary>
    /// A lost radio link stops the remaining blocks for that node, and its status stays "writing
    /// settings". The node is removed from the batch and its ErrorCounter is raised.
    /// </summary>
    private async Task WriteSettings(List<RadioConfigNode> nodes, CancellationToken ct = default)
    {
        _logger.LogInformation("Writing settings...");

        foreach (var node in nodes.ToList())
        {
            // A node with no Settings in its options is left alone and keeps its current status.
            var nodeOptions = GetFlasherOptionsForNode(node);
            if (nodeOptions.Settings != null)
            {
                try
                {
                    node.Status = Resources.StatusWritingSettings;
                    // Blocks are written one after another. Only RadioNoReplyException is caught,
                    // so any other exception ends the whole settings stage and the flash run.
                    foreach (var block in nodeOptions.Settings.Blocks)
                    {
                        await node.WriteSettingsBlock(block, ct);
                    }
                }
                catch (RadioNoReplyException e)
                {
                    // The continue skips the line that sets the status back to waiting, so the
                    // node keeps the writing-settings status.
                    _logger.LogError(e, "Lost connection when writing settings.");
                    nodes.Remove(node);
                    node.ErrorCounter++;
                    continue;
                }
                node.Status = Resources.StatusWaiting;
            }
        }
        _logger.LogInformation("Settings write OK.");
    }

    /// <summary>
    /// Runs one diagnostic cycle over all nodes and logs the results as a text matrix with one row
    /// per node.
    /// </summary>
    private async Task DoRadioDiagnostics(CancellationToken ct = default)
    {
        SetNodesStatus(Resources.StatusTestingRadioQuality);
        // txTimes is passed with the node list to RadioDiagnosticSingleCycle and is shown in the
        // log line.
        var txTimes = 100;
        var stopwatch = Stopwatch.StartNew();
        var x = await _protocol.RadioDiagnosticSingleCycle(Nodes, txTimes, ProgressReporter(Nodes), ct);
        stopwatch.Stop();

        var s = new StringBuilder();
        foreach (var row in x.Rows())
        {
            foreach (var cell in row)
            {
                // A node's cell against itself is printed as five spaces so the columns stay lined
                // up with the other cells.
                if (ReferenceEquals(cell.From, cell.To))
                {
                    s.Append("     ");
                }
                else
                {
                    // Width 4 with no decimals, plus the percent sign, makes each cell 5
                    // characters wide; 87.4 prints as "  87%".
                    s.Append($"{cell.Percentage,4:f0}%");
                }
            }
            s.AppendLine();
        }
        _logger.LogInformation("Radio diagnostics with {txTimes} pkts complete in {time:f0} ms: \n{r}", txTimes, stopwatch.Elapsed.TotalMilliseconds, s.ToString());
    }

    /// <summary>
    /// CPU2 is flashed in two passes over the same groups. The first pass writes the main firmware
    /// at the application address, and the second writes the bootloader data. After both passes the
    /// stack is reset on every node in the batch.
    /// </summary>
    private async Task FlashCPU2Firmwares(List<RadioConfigNode> nodes, CancellationToken ct = default)
    {
        var cpu2Nodes = nodes.Where(n => n.FirmwareCPU2 != null).ToList();
        // Nodes whose FirmwareCPU2 values compare equal share a group, so each image is broadcast
        // once per group instead of once per node.
        var cpu2NodesGrouped = cpu2Nodes.GroupBy(n => n.FirmwareCPU2).ToList();
        if (cpu2NodesGrouped.Count == 0)
        {
            _logger.LogInformation("CPU2 is up to date.");
            return;
        }

        _logger.LogInformation("Flashing CPU2 firmware in {count} nodes...", cpu2NodesGrouped.Sum(g => g.Count()));

        // First send all down as main firmware at same address where main application is located
        foreach (var g in cpu2NodesGrouped)
        {
            var groupNodes = g.ToList();
            // Key is never null here because cpu2Nodes holds only nodes with FirmwareCPU2 set.
            var firmware = g.Key!.GetMainFirmwareWithoutBootloader();
            SetNodesStatus(Resources.StatusDownloadingFirmware1, groupNodes);
            await _protocol.BroadcastDownload(groupNodes, firmware, 255, ProgressReporter(groupNodes), ct);
            foreach(var node in groupNodes)
            {
                var ok = await node.PrepareFlash(2, BBLBP_MODE.NORMAL, 0, firmware.Length, ct);
                // The reset flag is set even when the prepare step fails. A failed prepare is
                // logged and removes the node from the batch.
                node.WantResetCPU2AfterComplete = true;
                if (!ok)
                {
                    _logger.LogError("Prepare for node {node} failed.", node.ID.Value);
                    nodes.Remove(node);
                    node.ErrorCounter++;
                    continue;
                }
            }
            await _protocol.BroadcastStartFlashing(5);
        }

        // Built from the groups, so a node removed after a failed prepare is still polled;
        // RemoveFailedNodes then leaves its counter alone because it is no longer in the batch.
        var cpu2Flashing = cpu2NodesGrouped.Select(g => g.ToList()).SelectMany(g => g).ToList();
        await StartFlashingAndReportProgress(cpu2Flashing, ct);
        RemoveFailedNodes(nodes, cpu2Nodes, cpu2Flashing);

        // Then send down reflashing routine
        foreach (var g in cpu2NodesGrouped)
        {
            var groupNodes = g.ToList();
            // The groups are not pruned after the first pass, so every node in each group gets the
            // second download and prepare again.
            var firmware = g.Key!.GetBootloaderData();
            await _protocol.BroadcastDownload(groupNodes, firmware, 255, null, ct);
            foreach (var node in groupNodes)
            {
                var ok = await node.PrepareFlash(2, BBLBP_MODE.NORMAL, 0, firmware.Length, ct);
                node.WantResetCPU2AfterComplete = true;
                if (!ok)
                {
                    _logger.LogError("Prepare for node {node} failed.", node.ID.Value);
                    nodes.Remove(node);
                    node.ErrorCounter++;
                    continue;
                }
            }
            await _protocol.BroadcastStartFlashing(5);
        }

        cpu2Flashing = cpu2NodesGrouped.Select(g => g.ToList()).SelectMany(g => g).ToList();
        await StartFlashingAndReportProgress(cpu2Flashing, ct);
        RemoveFailedNodes(nodes, cpu2Nodes, cpu2Flashing);
        // The Cynoto stack is reset on every node in the batch, not only on the nodes whose CPU2
        // was flashed.
        foreach (var node in nodes)
        {
            await node.ResetCynotoStack(ct);
            // The version shown is updated only when a CPU2 image was chosen for this node;
            // otherwise the value read earlier is kept.
            node.CPU2Version = node.FirmwareCPU2?.SoftwareVersion.ToString() ?? node.CPU2Version;
        }
        _logger.LogInformation("Flash CPU2 firmware done.");
    }

    /// <summary>
    /// CPU1 is flashed in two steps: the upper firmware part first, then the firmware merged with
    /// the bootloader. stayInBoot chooses whether the node ends in the bootloader or in the
    /// firmware.
    /// </summary>
    private async Task FlashCPU1Firmwares(List<RadioConfigNode> nodes, bool stayInBoot = true, CancellationToken ct = default)
    {
        // This query is lazy, but the ToList on the grouping reads it once, so later removals from
        // nodes do not change the groups.
        var cpu1Nodes = nodes.Where(n => n.FirmwareCPU1 != null);
        var cpu1NodesGrouped = cpu1Nodes.GroupBy(n => n.FirmwareCPU1).ToList();
        if (cpu1NodesGrouped.Count == 0)
        {
            _logger.LogInformation("CPU1 is up to date.");
            return;
        }

        _logger.LogInformation("Flashing CPU1 firmware in {numNodes} nodes...", cpu1NodesGrouped.Sum(g => g.Count()));

        SetStatus(Resources.StatusDownloadingCPU1Firmware1Of2);
        // First write the upper firmware part
        foreach (var g in cpu1NodesGrouped)
        {
            var groupNodes = g.ToList();
            SetNodesStatus(Resources.StatusDownloadingFirmware2, groupNodes);
            // The upper part is written and flashed first, and the node keeps running from it
            // while the merged image is downloaded.
            var firmware = g.Key!.GetUpperFirmwarePart();
            await _protocol.BroadcastDownload(groupNodes, firmware, 255, ProgressReporter(groupNodes), ct);
            foreach (var node in groupNodes)
            {
                var ok = await node.PrepareFlash(1, BBLBP_MODE.NORMAL, 0, firmware.Length, ct);
                if (!ok)
                {
                    _logger.LogError("Prepare for node {node} failed.", node.ID.Value);
                    nodes.Remove(node);
                    node.ErrorCounter++;
                    continue;
                }
            }
            await _protocol.BroadcastStartFlashing(5);
        }

        // Start flashing from location of upper application
        SetStatus(Resources.StatusFlashingCPU1_1Of2);
        // Built from the groups, so it includes nodes whose prepare failed above; those are polled
        // again and then counted only once by RemoveFailedNodes.
        var cpu1Flashing = cpu1NodesGrouped.Select(g => g.ToList()).SelectMany(g => g).ToList();
        await StartFlashingAndReportProgress(cpu1Flashing, ct);
        // Nodes that failed in the first step stay in the groups, so they still get the second
        // download and prepare.
        RemoveFailedNodes(nodes, cpu1NodesGrouped.SelectMany(g => g), cpu1Flashing);

        // Transition to big bootloader
        SetStatus(Resources.StatusDownloadingCPU1Firmware2Of2);
        foreach (var g in cpu1NodesGrouped)
        {
            var groupNodes = g.ToList();
            SetNodesStatus(Resources.StatusDownloadingFirmware3, groupNodes);
            // Null is passed to GetFirmwareMergedWithBootloader for its only argument.
            var firmware = g.Key!.GetFirmwareMergedWithBootloader(null);
            await _protocol.BroadcastDownload(groupNodes, firmware, 255, ProgressReporter(groupNodes), ct);
            foreach (var node in groupNodes)
            {
                // VIA_SMALL_INTO_BBL is used when stayInBoot is true and VIA_SMALL_INTO_FW
                // otherwise; the caller in this class always passes true.
                var ok = await node.PrepareFlash(1, stayInBoot ? BBLBP_MODE.VIA_SMALL_INTO_BBL : BBLBP_MODE.VIA_SMALL_INTO_FW, 0, firmware.Length, ct);
                if (!ok)
                {
                    _logger.LogError("Prepare for node {node} failed.", node.ID.Value);
                    nodes.Remove(node);
                    node.ErrorCounter++;
                    continue;
                }
            }
            await _protocol.BroadcastStartFlashing(5);
        }

        SetStatus(Resources.StatusFlashingCPU1_2Of2);
        // The list is rebuilt from the groups for the second poll.
        cpu1Flashing = cpu1NodesGrouped.Select(g => g.ToList()).SelectMany(g => g).ToList();
        await StartFlashingAndReportProgress(cpu1Flashing, ct);
        RemoveFailedNodes(nodes, cpu1NodesGrouped.SelectMany(g => g), cpu1Flashing);

        // Wait until every node answers again
        if (stayInBoot)
        {
            // This waits until every node in the batch answers an enumerate request, or until the
            // 10-second timer runs out. A node that has not answered by then is removed.
            var inBootloader = nodes.ToList();
            var enumerateTimeout = TimerStopwatch.StartNew(TimeSpan.FromSeconds(10));
            while (inBootloader.Count != 0)
            {
                if (!enumerateTimeout.Running)
                {
                    foreach (var node in inBootloader)
                    {
                        _logger.LogError("Node {node} did not answer after CPU1 flashing.", node.ID.Value);
                        node.ErrorCounter++;
                        node.Status = string.Format(Resources.StatusFlasherNodeTimedOut, node.ID.Value);
                        nodes.Remove(node);
                    }
                    break;
                }
                foreach (var node in inBootloader.ToList())
                {
                    // A null reply means the node is still silent, and it is tried again on the
                    // next pass, about 100 ms later.
                    if ((await node.EnumerateQuick(ct)) == null)
                    {
                        continue;
                    }
                    // Once a node answers, its stack is reset and it is dropped from the wait
                    // list. Only these nodes get CPU1Version updated.
                    await node.ResetCynotoStack(ct);
                    inBootloader.Remove(node);
                    node.CPU1Version = node.FirmwareCPU1?.SoftwareVersion.ToString() ?? node.CPU1Version;
                }
                // The delay spaces out enumerate rounds; the cancellation token ends the wait
                // early.
                await Task.Delay(100, ct);
            }
        }

        _logger.LogInformation("CPU1 is up to date.");
    }

    /// <summary>
    /// Every node in the list is removed from the working list before the next poll round, whatever
    /// status it reported, unless it reported FLASHING or gave no answer for under 10 seconds. A node
    /// that errors, reports an unknown status or stays silent for 10 seconds is also removed from the
    /// caller's list, so later stages skip it.
    /// </summary>
    private async Task StartFlashingAndReportProgress(List<RadioConfigNode> nodes, CancellationToken ct = default)
    {
        // Progress is reset here as well as by the callers, so each poll starts from 0.
        RestartNodeProgress(nodes);
        await _protocol.BroadcastStartFlashing(5);
        // The short delay after the start broadcast gives nodes time to begin before the first
        // status request.
        await Task.Delay(200, ct);
        var notDoneNodes = nodes.ToList();
        // Distinct is needed because ToDictionary throws on a duplicate key. Each node gets its
        // own 10-second silence timer.
        var answerTimers = notDoneNodes.Distinct().ToDictionary(n => n, _ => TimerStopwatch.StartNew(TimeSpan.FromSeconds(10)));
        while (notDoneNodes.Count != 0)
        {
            var minProgress = 100;
            foreach (var node in notDoneNodes.ToList())
            {
                var status = await node.TryGetFlasherStatusQuick(ct);
                if (status == null)
                {
                    if (!answerTimers[node].Running)
                    {
                        _logger.LogError("Flasher node {node} timed out while waiting for status.", node.ID.Value);
                        node.Status = string.Format(Resources.StatusFlasherNodeTimedOut, node.ID.Value);
                        notDoneNodes.Remove(node);
                        nodes.Remove(node);
                    }
                    continue;
                }
                // Any reply restarts that node's timer, so the 10 seconds count silence since the
                // last reply, not time since flashing began.
                answerTimers[node] = TimerStopwatch.StartNew(TimeSpan.FromSeconds(10));

                // minProgress starts at 100 each round and drops to the lowest progress reported;
                // with nodes at 40 and 90 the log shows 40%.
                minProgress = Math.Min(status.progress, minProgress);
                switch (status.status)
                {
                    case MISC_FLASHER_STATUS.FLASHING:
                        node.Progress = status.progress / 100.0;
                        // This continue moves on to the next node and skips the removal below, so
                        // a node that is still flashing stays in the wait list.
                        continue;
                    case MISC_FLASHER_STATUS.ERROR:
                        _logger.LogError("Got error during flash: {errorCode}", status.status_code);
                        node.Status = Resources.StatusError;
                        notDoneNodes.Remove(node);
                        nodes.Remove(node);
                        break;
                    case MISC_FLASHER_STATUS.IDLE:
                    case MISC_FLASHER_STATUS.DONE:
                        _logger.LogDebug("Node {node} flash completed successfully.", node.ID.Value);
                        node.Status = Resources.StatusWaiting;
                        notDoneNodes.Remove(node);
                        break;
                    default:
                        _logger.LogWarning("Got unknown FLASHER_STATUS: {else}", status.status);
                        node.Status = Resources.StatusError;
                        notDoneNodes.Remove(node);
                        nodes.Remove(node);
                        break;
                }
                // Every status except FLASHING ends polling for this node, including IDLE and
                // DONE, which count as success and keep the node in the caller's list.
                notDoneNodes.Remove(node);
            }

            _logger.LogInformation("Progress: {minProgress}%", minProgress);
            await Task.Delay(100, ct);
            
            // Call Enumerate on any remaining nodes, they can get stuck in state DONE and never leave.
            if (minProgress == 100)
            {
                // When no node reported progress under 100 this round, each silent node left is
                // sent an enumerate request, and a reply sets its Progress to 1.
                foreach (var node in notDoneNodes.ToList())
                {
                    var resp = await node.EnumerateQuick(ct);
                    if (resp != null)
                    {
                        node.Progress = 1;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Listens on each channel for 200 ms. It returns the first channel with no packets at once,
    /// leaving the dongle on it; otherwise it returns the channel with the fewest packets.
    /// </summary>
    private async Task<RadioChannel> FindWorkingChannel(CancellationToken ct = default)
    {
        // Channel 11 (11-based) is used only if every channel counts 10000 packets or more.
        var mostSilentChannel = RadioChannel.From11Based(11);
        var lowestCount = 10000;
        foreach (var channel in RadioChannel.All)
        {
            await _dongle.SetChannel(channel);
            var c = await _dongle.CountPackets(channel, TimeSpan.FromMilliseconds(200), ct);
            if (c == 0)
            {
                return channel;
            }
            else if (c < lowestCount)
            {
                // Strict less-than keeps the earlier channel on a tie; with counts 5, 3, 3 the
                // second channel is chosen.
                mostSilentChannel = channel;
                lowestCount = c;
            }
        }
        // After the scan the dongle is left on the last channel it tried, so it is set back to the
        // chosen one.
        await _dongle.SetChannel(mostSilentChannel);
        return mostSilentChannel;
    }

    /// <summary>
    /// All nodes in the list get the same progress value, so a broadcast download to a group moves
    /// every member's bar together.
    /// </summary>
    private IProgress<double> ProgressReporter(List<RadioConfigNode> nodes)
    {
        RestartNodeProgress(nodes);
        var progress = new Progress<double>();
        // Progress<double> raises ProgressChanged on the SynchronizationContext captured when it
        // was created, or on the thread pool if there was none, so the updates may arrive after
        // Report was called.
        progress.ProgressChanged += (_, e) =>
        {
            nodes.ForEach(n => n.Progress = e);
        };
        return progress!;
    }
}
