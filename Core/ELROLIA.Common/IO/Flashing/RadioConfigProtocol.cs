using Microsoft.Extensions.Logging;
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Dsg.Generated;
using ELROLIA.Common.IO.Old;
using ELROLIA.Common.Properties;
using ELROLIA.Common.Util;
using ByteArrayExtensions = Util.ByteArrayExtensions;
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ELROLIA.Common.Dsg.Generated._main;
using RadioChannel = Util.RadioChannel;
using SerialNumber = Util.SerialNumber;
using ByteConversions = Util.ByteConversions;

namespace ELROLIA.Common.IO.Flashing;

/// <summary>
/// Class that implements the radio config protocol, in a way that is easy to use from the IWBN UI.
/// It's not fully implemented, but aims to implement all useful and used things.
/// </summary>
public class RadioConfigProtocol
{
    public RadioDongle Dongle { get; }
    private readonly ILogger<RadioConfigProtocol> _logger = Framework.Logging.GetLogger<RadioConfigProtocol>();


    public RadioConfigProtocol(RadioDongle dongle)
    {
        Dongle = dongle;
    }

    /// <summary>
    /// Sends the bootloader entry on every channel because a node may sit on any of them, then
    /// checks replies only on the working channel. Returns the nodes that reached the big
    /// bootloader and answered a full enumerate; the rest are dropped once the timeout runs out.
    /// </summary>
    public async Task<List<RadioConfigNode>> EnsureAllInBootloader(List<RadioConfigNode> nodes, RadioChannel channel,
        TimeSpan timeout, CancellationToken ct = default)
    {
        var timer = TimerStopwatch.StartNew(timeout);
        int maxPerRequest = 16;
        int times = 1;

        var notDoneNodes = nodes.ToList();

        while (timer.Running)
        {
            // The timeout counts only from the last progress: while no node has finished, the
            // timer keeps restarting, so the loop runs until one finishes or the token is
            // cancelled.
            if (notDoneNodes.Count == nodes.Count)
            {
                timer.Restart();
            }

            // The repeat count doubles each round, 2, 4, 8, 16 and then stays at 16, and drops
            // back to 1 whenever any node answers.
            times *= 2;
            if (times > maxPerRequest)
            {
                times = maxPerRequest;
            }

            ct.ThrowIfCancellationRequested();

            //first send on all possible channels, don't wait for answer.
            foreach (var ch in RadioChannel.All)
            {
                await Dongle.SetChannel(ch);
                foreach (var node in nodes)
                {
                    await SendResetInBigBootloader(node.ID, RADIO_ENTER_CFG_FLAGS.ENTER_BIG_BOOTLOADER,
                        channel, times, ct: ct);
                }
            }

            //then come back to the working channel wait for some time in case any nodes that responded

            await Dongle.SetChannel(channel);
            // Iterates a copy because nodes are removed from notDoneNodes inside the loop.
            foreach (var node in notDoneNodes.ToList())
            {
                var e = await node.EnumerateQuick(ct);
                if (e != null)
                {
                    times = 1;
                    if (e.op_flags.HasFlag(RADIO_MISC_ENUMERATE_FLAGS.IN_BIG_BOOTLOADER))
                    {
                        notDoneNodes.Remove(node);
                    }
                    else
                    {
                        // The node answered but is still outside the big bootloader, so it gets a
                        // few more direct requests on the working channel.
                        await SendResetInBigBootloader(node.ID, RADIO_ENTER_CFG_FLAGS.ENTER_BIG_BOOTLOADER,
                            channel, 3, ct: ct);
                    }
                }
            }

            if (notDoneNodes.Count == 0)
            {
                //enumerate all nodes that have succeeded.

                foreach (var node in nodes.ToList())
                {
                    // A node that fails the full enumerate goes back into notDoneNodes, which
                    // keeps the outer loop running and later triggers another full pass over every
                    // node.
                    try
                    {
                        //even with radio 100% fine, sometimes this gets no reply, as the enumerate quick uses the other answer ID.
                        await node.Enumerate(ct); // do the full slow enumerate, to get real info.

                        await node.ResetCynotoStack(ct);
                        node.Status = Resources.StatusConnected;
                    }
                    catch (RadioNoReplyException e)
                    {
                        _logger.LogError(e, "Expected a reply here but didn't get it.");
                        notDoneNodes.Add(node);
                    }
                }
            }

            if (notDoneNodes.Count == 0)
            {
                break;
            }
        }

        // The result keeps the input order and leaves out the nodes that never finished.
        return nodes.Where(n => !notDoneNodes.Contains(n)).ToList();
    }

    /// <summary>
    /// Scan for new nodes, and enumerate them.
    /// This sends a channel change request on all channels, then a broadcast poll request, followed by collecting & parsing its answers,
    /// then sends individual enumerate's to find more.
    /// </summary>
    public async Task<List<RadioConfigNode>> ScanAndEnumerate(RadioChannel workingChannel, CancellationToken ct = default)
    {
        var timeTakenStopwatch = Stopwatch.StartNew();
        var result = new List<RadioConfigNode>();
        // The mask bounds each node's random reply delay; the listen window below is 511 / 16 +
        // 20, about 52 ms.
        uint delayMaskFTicks = 511; // ~1/8s
        var req = new RadioConfigPkt(RADIO_PKT_SUB_TYPE.BROADCAST_POLL, new RadioMisc_Req_BroadcastPoll
        {
            random_magic = (uint)Random.Shared.NextInt64(),
            mask = delayMaskFTicks
        });

        int noRepliesRetries = 0;

        int tryNum = 1;
        // Stops after five rounds in a row with no new node, but only once at least one node has
        // been found; while the result is empty the counter resets and scanning continues.
        while (noRepliesRetries < 5)
        {
            if (result.Count == 0)
            {
                noRepliesRetries = 0;
            }

            //first, channel change so the node will listen to them...
            foreach (var ch in RadioChannel.All)
            {
                await Dongle.SetChannel(ch);
                await SendRequestChangeChannel(workingChannel, 2, ct);
            }

            // it'll reply on the channel we were last talking on.
            await Dongle.SetChannel(workingChannel);

            //now, go into rx mode and collect the answers.

            //then, send a request that all nodes should reply to, with a different random delay.
            req.Header.sequence_number++;
            await SendMiscPktManyTimes(req, 1, ct);

            var sw = TimerStopwatch.StartNewFromMilliseconds(delayMaskFTicks / 16.0 + 20);

            var numThisTime = 0;
            while (true)
            {
                var pkt = await Dongle.RadioRx(15, ct);
                if (pkt != null)
                {
                    // Only 20-byte frames that pass the CRC check for the current channel are
                    // taken as poll answers; anything else just falls through to the timer check.
                    if (pkt.Length == 20)
                    {
                        var rx = new RadioConfigPkt();
                        if (rx.UnpackWithCRC(pkt.Data, pkt.Channel.Channel11Based))
                        {
                            var pollAns = new RadioMisc_Ans_BroadcastPoll(rx.Data);
                            //We got one - is it already known? could happen that we get multiple
                            if (result.Any(n => n.ID.Actual == pollAns.id))
                            {
                                //it's known. We do nothing - we already have it in.
                                continue;
                            }

                            // Session IDs are handed out in order of discovery, starting at 1.
                            var n = new RadioConfigNode(result.Count + 1, this, new FlasherNodeOptions(SerialNumber.FromActual(pollAns.id)));

                            result.Add(n);

                            noRepliesRetries = 0;
                            _logger.LogInformation("Poll enumerate found node {id}, assigned session ID {sessionID}", n.ID.Value, n.SessionID);

                            numThisTime++;
                            continue;
                        }
                    }
                }

                if (!sw.Running)
                {
                    break;
                }
            }

            _logger.LogDebug("Found {count} ({numThisTime} on try {try})", result.Count, numThisTime, tryNum);
            //then - proceed with fast enumerate of them...
            foreach (var node in result.Where(n => !n.Connected).ToList())
            {
                await node.EnumerateQuick(ct);
            }

            noRepliesRetries++;
            tryNum++;
        }

        // The short pause lets the quick enumerates settle before the full enumerate of each node,
        // which throws if a node gives no reply.
        await Task.Delay(100, ct);
        //after we've finished enumerate quick, request the full enumerate info from all nodes...
        foreach (var node in result.ToList())
        {
            await node.Enumerate(ct);
        }

        timeTakenStopwatch.Stop();
        _logger.LogInformation("ScanAndEnumerate took {timeTaken:f1} seconds and found {numNodes}", timeTakenStopwatch.Elapsed.TotalSeconds, result.Count);

        return result.Where(n => n.Connected).ToList();
    }

    /// <summary>
    /// Request nodes switch to a new channel.
    /// The nodes may be in bootloader, or in normal boot - we switch them all.
    /// </summary>
    public Task SendRequestChangeChannel(RadioChannel newChannel, int times = 3, CancellationToken ct = default)
    {
        var req2 = new RadioConfigPkt(RADIO_PKT_SUB_TYPE.CHANGE_CHANNEL, new byte[] { newChannel.Channel11Based });
        return SendMiscPktManyTimes(req2, times, ct);
    }

    /// <summary>
    /// Send a broadcast "enter cfg mode" to a node.
    /// It will not send reply to them - this works with bootloaders too, so no point
    /// waiting for answers that we already know will not happen.
    /// </summary>
    public async Task SendResetInBigBootloader(SerialNumber id, RADIO_ENTER_CFG_FLAGS flags, RadioChannel newChannel, int times, uint? password = null, CancellationToken ct = default)
    {
        _logger.LogTrace("TX ENTER_CFG, id={id}, flags={flags}, times={times} ", id, flags, times);
        for (int i = 0; i < times; i++)
        {
            ct.ThrowIfCancellationRequested();
            var p = new RadioEnterConfigModePacket()
            {
                enter_cfg_flags = flags,
                id_or_nwid = id.Actual,
                main_type = RADIO_PKT_MAIN_TYPE.V7_ENTER_CFG,
                new_channel = newChannel.Channel11Based,
                password = password ?? 0,
                length = 11
            };

            // Sent raw and without waiting for a reply, since a node in the bootloader sends none.
            await Dongle.RadioTx(p.ToArray());
        }
    }

    public Task RestartAllNormalMode(int times = 10, CancellationToken ct = default)
    {
        var req = new RadioConfigPkt(RADIO_PKT_SUB_TYPE.RESTART_NORMAL);
        return SendMiscPktManyTimes(req, times, ct);
    }

    /// <summary>
    /// Nodes must all be in proper sesssion id mode already.
    /// </summary>
    public async Task BroadcastDownload(List<RadioConfigNode> nodes, byte[] data, byte padVal, IProgress<double>? progress = null, CancellationToken ct = default)
    {
        // An empty node list throws, but empty data returns without doing anything, before any
        // node has entered download mode.
        if (!nodes.Any())
        {
            throw new ArgumentException("No nodes to download to.");
        }

        if (data.Length == 0)
        {
            return;
        }

        var sw = Stopwatch.StartNew();

        //first, tell them to enter fill mode....

        RadioMisc_Ans_EnterFillBufferMode? prev = null;
        int sectorSize = 0;
        foreach (var node in nodes)
        {
            // Every node must report the same sector size, because one broadcast sector has to fit
            // all of them.
            var fillInfo = await node.EnterDownloadMode(ct);

            if (prev != null && prev.sector_size_bytes != fillInfo.sector_size_bytes)
            {
                throw new CynotoException("Nodes have unmatching sector sizes.");
            }
            prev = fillInfo;
            sectorSize = fillInfo.sector_size_bytes;
        }

        if (sectorSize == 0)
        {
            throw new InvalidOperationException("Should not happen, we check it above.");
        }

        // Capacity is checked against the last node's layout only.
        if (prev!.num_sectors * prev.sector_size_bytes < data.Length)
        {
            throw new ArgumentException("Data too big for sector size.");
        }

        // This is ceiling division; for example, 2500 bytes in 1024-byte sectors gives 3 sectors.
        int numSectors = (data.Length + sectorSize - 1) / sectorSize;

        // Both bitfields hold 1024 sectors, one bit each. GetBit throws if numSectors goes beyond
        // that.
        const int maxSectors = 128 * 8;
        byte[] bitfieldAll = new byte[maxSectors / 8];
        byte[] ignoreBits = new byte[maxSectors / 8];

        _logger.LogDebug("Downloading {length} bytes to {numNodes} nodes ({numSectors} sectors)...", data.Length, nodes.Count, numSectors);

        double actualProgress = 0;
        while (true)
        {
            //now, the download.
            for (var sectorIndex = 0; sectorIndex < numSectors; sectorIndex++)
            {
                //make the sector data
                //the last sector gets padded with our chosen padding value.
                byte[] p = new byte[sectorSize];
                for (var i = 0; i < p.Length; i++)
                {
                    p[i] = padVal;
                }

                // This copies at most one sector; a short last chunk leaves its tail set to
                // padVal.
                data.Skip(sectorSize * sectorIndex).Take(sectorSize).ToArray().CopyTo(p, 0);

                //check whether the sector will be empty - we mark it off in the mask.
                if (p.All(b => b == padVal))
                {
                    // A sector made up only of padVal is never sent and is counted as present.
                    // This relies on the erased content matching padVal.
                    ignoreBits[sectorIndex / 8] |= (byte)(1 << (sectorIndex % 8));
                }
                else
                {
                    //only send if it's missing from someone - those that have it, will not even write it.
                    if (!GetBit(bitfieldAll, sectorIndex))
                    {
                        await BroadcastDownloadSector(sectorIndex, p);
                    }
                }

                // Sending accounts for at most 90% of the progress. Math.Max keeps the reported
                // value from going back down on a retry pass.
                actualProgress = Math.Max(actualProgress, sectorIndex * 0.9 / numSectors);
                progress?.Report(actualProgress);
            }


            //now, get the missing mask from each node, and build a total mask.
            for (var i = 0; i < bitfieldAll.Length; i++)
            {
                // Starts at all ones so the AND across nodes leaves a bit set only where every
                // node has that sector.
                bitfieldAll[i] = 0xff; //start with all.
            }

            foreach (var node in nodes)
            {
                var nodeMissingSectors = await node.GetBufferBitfield(ct);
                for (var j = 0; j < bitfieldAll.Length; j++)
                {
                    bitfieldAll[j] &= nodeMissingSectors[j];
                }
            }

            //the empty sectors are not sent, and always missing - so we add them back in.
            for (var i = 0; i < bitfieldAll.Length; i++)
            {
                bitfieldAll[i] |= ignoreBits[i];
            }

            //count how many are missing.
            int missing = 0;
            for (var s = 0; s < numSectors; s++)
            {
                if (GetBit(bitfieldAll, s) == false)
                {
                    missing++;
                }
            }

            // For example, 3 sectors with 1 missing reports about 0.67. The loop repeats without
            // limit until nothing is missing.
            actualProgress = 1.0 * (numSectors - missing) / numSectors;
            progress?.Report(actualProgress);

            // all is well!
            if (missing == 0)
            {
                break;
            }

            _logger.LogDebug("Broadcast download missing {missed} of {numSectors}, retrying.", missing, numSectors);
        }

        sw.Stop();

        _logger.LogDebug("Downloaded {length} bytes to {numNodes} nodes in {time:f1} seconds", data.Length, nodes.Count, sw.Elapsed.TotalSeconds);

        progress?.Report(1);
    }

    /// <summary>
    /// Broadcast a single download sector to all nodes.
    /// </summary>
    /// <param name="sector1024">sector index (0..1023)</param>
    /// <param name="data">sector data, including padding.</param>
    private Task BroadcastDownloadSector(int sector1024, byte[] data)
    {
        // The check allows 1024 even though valid indices stop at 1023.
        if (sector1024 is < 0 or > 1024)
        {
            throw new ArgumentException(nameof(sector1024));
        }

        var tx = new byte[data.Length + 2];
        ByteConversions.GetBytes((ushort)sector1024).CopyTo(tx, 0);
        data.CopyTo(tx, 2);

        var req = new RadioConfigPkt(RADIO_PKT_SUB_TYPE.FILL_BUFFER, tx);

        // The sequence byte keeps only the low 8 bits of the sector index, so sectors 0 and 256
        // carry the same value.
        req.Header.sequence_number = (byte)sector1024;

        return SendMiscPkt(req);
    }

    /// <summary>
    /// Broadcast to all nodes; this instructs them to start flashing.
    /// </summary>
    public Task BroadcastStartFlashing(int times = 5)
    {
        var req = new RadioConfigPkt(RADIO_PKT_SUB_TYPE.BBL_START_FLASH);
        return SendMiscPktManyTimes(req, times);
    }

    /// <summary>
    /// For some commands that the node won't reply to; like _main.RADIO_PKT_SUB_TYPE.CHANGE_CHANNEL, we just send
    /// the data a few times, with delay.
    /// </summary>
    public async Task SendMiscPktManyTimes(RadioConfigPkt req, int times, CancellationToken ct = default)
    {
        _logger.LogTrace("TX (x{times}) type={cmdType}, dst={dst}, channel11={channel}, seq={sequenceNr}, flags={flags}, len={len}",
            times,
            req.Header.sub_type,
            req.Header.session_id,
            Dongle.Channel.Channel11Based,
            req.Header.sequence_number,
            req.Header.flags,
            req.Header.length
        );
        for (int i = 0; i < times; i++)
        {
            ct.ThrowIfCancellationRequested();
            await SendMiscPkt(req);
        }
    }

    public Task SendMiscPkt(RadioConfigPkt req)
    {
        if (req.IsBroadcastType)
        {
            // Broadcast packets always go out with session 0, whatever the caller set.
            req.Header.session_id = 0;
        }
        var bytes = req.Pack();
        // The trailing byte, presumably the CRC, is XORed with the channel. This matches the
        // channel passed to UnpackWithCRC on receive, so a packet only checks out on the channel
        // it was sent on.
        bytes[^1] ^= Dongle.Channel.Channel11Based;

        return Dongle.RadioTx(bytes);
    }

    public async Task<RadioDiagnosticTable> RadioDiagnosticSingleCycle(List<RadioConfigNode> nodes, int txTimes, IProgress<double>? progress = null, CancellationToken ct = default)
    {
        // txTimes must fit in a byte, 1 to 255, because it is used as the divisor of each node's
        // receive counter.
        if (txTimes is <= 0 or > byte.MaxValue)
        {
            throw new ArgumentOutOfRangeException(nameof(txTimes));
        }

        var result = new RadioDiagnosticTable();

        foreach (var srcNode in nodes)
        {
            ct.ThrowIfCancellationRequested();

            // Each source node transmits in turn, and then every other node is asked how many
            // packets it received; for example, 40 received out of 50 sent gives 80%.
            await srcNode.DoRadioDiagnosticOnce(txTimes, ct);
            progress?.Report((nodes.IndexOf(srcNode) + 1.0) / nodes.Count);

            foreach (var dstNode in nodes)
            {
                if (dstNode == srcNode)
                {
                    // The diagonal gets an empty entry at 0%, since a node does not measure
                    // itself.
                    result.AddCell(srcNode, dstNode, new RadioMisc_RadioDiagnostic(), 0);
                }
                else
                {
                    var diag = await dstNode.GetRadioDiagnostic(ct);
                    result.AddCell(srcNode, dstNode, diag, diag.counter * 100.0 / txTimes);
                }
            }
        }

        return result;
    }

    public Task<RadioConfigPkt?> MiscCmdWithTimeout(RadioConfigNode node, RadioConfigPkt req, CancellationToken ct = default)
    {
        return MiscCmdWithTimeout(node, req, node.DriverTimeout, true, ct);
    }

    public Task<RadioConfigPkt?> MiscCmdOnce(RadioConfigNode node, RadioConfigPkt req, CancellationToken ct = default)
    {
        return MiscCmdWithTimeout(node, req, TimeSpan.Zero, false, ct);
    }

    /// <summary>
    /// We went to send a radio packet, and wait for reply
    /// (sometimes the node wants to send data back and forth this way).
    /// We retry a few times, and also allow them to be dropped and mixed up.
    /// On timeout, the node is marked as disconnected.
    /// The driver works in single-tasking, so the caller just needs to call this repeatedly for commands.
    /// It'll wait for an answer, or timeout, or throw IOException if the port dies.
    /// </summary>
    public async Task<RadioConfigPkt?> MiscCmdWithTimeout(RadioConfigNode node, RadioConfigPkt req, TimeSpan timeout, bool throwIfNoReply, CancellationToken ct = default)
    {
        // Each call uses a new sequence number, so a late answer to an earlier command fails
        // IsAnswerTo and is skipped.
        node.SequenceCounter++;
        req.Header.sequence_number = node.SequenceCounter;
        req.Header.session_id = node.SessionID;

        var sw = TimerStopwatch.StartNew(timeout);
        int tries = 0;
        do
        {
            ct.ThrowIfCancellationRequested();
            // Clears stale frames before each try so old answers are not matched to this request.
            await Dongle.ClearFifo();
            await SendMiscPkt(req);
            _logger.LogTrace("TX MiscCmd type={cmdType}, dst={dst}, channel11={channel}, seq={sequenceNr}, flags={flags}, len={len}",
                    req.Header.sub_type,
                    req.Header.session_id,
                    Dongle.Channel.Channel11Based,
                    req.Header.sequence_number,
                    req.Header.flags,
                    req.Header.length
                );
            tries++;

            // Each send waits about 20 ms for a reply. With a zero timeout the outer loop runs
            // exactly one try.
            var rxTimer = TimerStopwatch.StartNewFromMilliseconds(20);
            do
            {
                var rx = await ReadAns(ct);
                if (rx != null)
                {
                    // Only a NOK with this sequence number and session is treated as a rejection,
                    // and it throws right away without retrying.
                    if (rx.IsNOK && rx.Header.sequence_number == req.Header.sequence_number && rx.Header.session_id == req.Header.session_id)
                    {
                        var nok = new RadioMisc_NOK(rx.Data);
                        throw new CynotoException($"Got radio NOK to cmd {req.Header.sub_type}: type={nok.type}, arg_signed={nok.arg_signed}, arg_unsigned={nok.arg_unsigned}, where={nok.where}");
                    }

                    if (!rx.IsAnswerTo(req))
                    {
                        _logger.LogDebug("Rx OK pkt but not answer to req");
                        continue;
                    }

                    await Dongle.ClearFifo();

                    _logger.LogTrace("RX on try {try} type={cmdType}, dst={dst}, channel11={channel}, seq={sequenceNr}, flags={flags}, len={len}",
                        tries,
                        rx.Header.sub_type,
                        rx.Header.session_id,
                        Dongle.Channel.Channel11Based,
                        rx.Header.sequence_number,
                        rx.Header.flags,
                        rx.Header.length
                    );

                    return rx;
                }
            } while (rxTimer.Running);

            _logger.LogDebug("no reply on try {try}, dst={dst}, channel11={channel}, seq={sequenceNr},", tries,
                req.Header.session_id,
                Dongle.Channel.Channel11Based,
                req.Header.sequence_number);
        } while (sw.Running);

        if(!throwIfNoReply)
        {
            return null;
        }

        _logger.LogError("RX timed out");
        // A node that never answers is marked disconnected before the exception, but only when
        // throwIfNoReply is set.
        node.SetConnected(false);
        throw new RadioNoReplyException(req.Header.sub_type, node.ID, node.SessionID, Dongle.Channel);
    }

    /// <summary>
    /// Read from radio until you've got a packet or timeouts.
    /// </summary>
    public async Task<RadioConfigPkt?> ReadAns(CancellationToken ct = default)
    {
        var ans = new RadioConfigPkt();
        var rxTimer = TimerStopwatch.StartNewFromMilliseconds(20);
        do
        {
            // Frames that fail the CRC check are thrown away, and reading goes on until the 20 ms
            // window ends.
            var rx = await Dongle.RadioRx(rxTimer.TimeLeft, ct);
            if (rx != null)
            {
                if (ans.UnpackWithCRC(rx.Data, rx.Channel.Channel11Based))
                {
                    return ans; // we got one!
                }
            }
        } while (rxTimer.Running);

        return null;
    }

    internal static bool GetBit(byte[] bitfield, int bit)
    {
        if (bit / 8 >= bitfield.Length)
        {
            throw new ArgumentException("Bit index is out of range.");
        }

        // Bits are little-endian within each byte: bit 10 is byte 1, mask 0x04.
        return (bitfield[bit / 8] & (1 << (bit % 8))) != 0;
    }
}
