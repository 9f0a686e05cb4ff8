/*
 * Drives nodes on a radio network through a Dongle2. It sends MISC commands and waits for replies,
 * switches the dongle channel per node, and puts nodes or whole networks into configuration or
 * programming mode. It also decodes debug broadcasts into a RadioCrcCalculator, which Listen and
 * ListenOnce then need to accept normal-operation packets. Every MISC command goes through
 * RadioTx, which stamps the shared PacketCounter into the packet and spaces sends with
 * _radioSendSpacer and _lastSend, the same spacing SendPassiveCommand uses. CmdAsync sends a
 * command, polls for a reply of the expected subtype and updates the node's link statistics, and
 * CmdUntilReply repeats it until a deadline.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Serial.Data;
using Serial.Data.Dsg;
using Serial.Data.Old;
using Serial.Radio.MonitorCommands;
using Serial.Radio;
using Serial.Simplifier;
using Util;
using Util.Logging;
using Util.Shared;
using Util.Versioning;
using NullGuard;

namespace Serial.V06;

[NullGuard(ValidationFlags.AllPublic)]
public partial class SimplifierMonitor2 : IDisposable, IAsyncDisposable
{
    /// <summary>
    /// Owned by the monitor, since both Dispose methods dispose it.
    /// </summary>
    public Dongle2 Dongle { get; }
    /// <summary>
    /// RadioTx increments it on each send, and only its low 4 bits reach the packet.
    /// </summary>
    public int PacketCounter { get; private set; }
    /// <summary>
    /// How long CmdAsync polls for a reply after each send.
    /// </summary>
    public TimeSpan Timeout { get; set; }
    /// <summary>
    /// Minimum gap between transmissions, enforced by RadioTx and SendPassiveCommand.
    /// </summary>
    private TimeSpan TimeBetween { get; set; }
    
    /// <summary>
    /// The dongle's current channel, which node channels are compared against before sending.
    /// </summary>
    public RadioChannel Channel => Dongle.Channel;

    /// <summary>
    /// Waits up to 100 ms for each reply.
    /// </summary>
    public SimplifierMonitor2(Dongle2 dongle)
    {
        Dongle = dongle;
        Timeout = TimeSpan.FromMilliseconds(100);
        _radioSendSpacer = Stopwatch.StartNew();
        _rand = new Random();
    }
    
    /// <summary>
    /// Disposing the monitor also disposes the dongle passed to the constructor.
    /// </summary>
    public void Dispose()
    {
        Dongle.Dispose();
    }

    public ValueTask DisposeAsync() => 
        Dongle.DisposeAsync();

    
    /// <summary>
    /// Callers skip this for a zero node channel and keep the current one. It does nothing if the
    /// dongle is already on the channel; otherwise it pushes the new channel to the dongle.
    /// </summary>
    public Task SetChannel(RadioChannel channel)
    {
        if (channel.IsZero)
            throw new ArgumentException("Channel cannot be 0.");
        if (Channel == channel)
            return Task.CompletedTask;
        Dongle.Channel = channel;
        return Dongle.UpdateDongleParamsAsync();
    }

    /// <param name="txSelectDebugData">If the target network perhaps does not carry all CRC debug data by default, try
    /// to force it on with a passive command.</param>
    public async Task<RadioCrcCalculator?> CollectCrcDebugData(TimeSpan timeout,
        RadioCrcCalculator? calculator = null, 
        SerialNumber? expectedNetworkId = null,
        bool txSelectDebugData = true,
        CancellationToken ct = default)
    {
        // Once any packet has been heard, 110 ms of silence ends the scan early instead of waiting
        // for the full timeout.
        var noPktsHeardTimeout = TimeSpan.FromMilliseconds(110);
        
        // A calculator that is passed in is updated in place, so ids or versions it already holds
        // carry over into this scan.
        var crcCalculator = calculator ?? new RadioCrcCalculator()
        {
            Channel = Channel,
        };
        var packetCount = 0;
        var lastHeardPacket = TimeSpan.Zero;
        var sendSerialsSw = Stopwatch.StartNew();

        var sw = TimerStopwatch.StartNew(timeout);
        
        if (expectedNetworkId != null)
            await SendPassiveCommand(PassiveCommandType.TX_SEL_DBG_DATA2, expectedNetworkId.Value.Actual, 20);
        
        while (sw.Running)
        {
            ct.ThrowIfCancellationRequested();
            // When enabled, this re-requests debug data every 200 ms for the expected network, or
            // otherwise for the calculator's first id.
            if (sendSerialsSw.Elapsed.TotalMilliseconds > 200 & txSelectDebugData)
            {
                await SendPassiveCommand(PassiveCommandType.TX_SEL_DBG_DATA2, expectedNetworkId?.Actual ?? crcCalculator.Ids.ids[0].Actual, 10);
                sendSerialsSw.Restart();
            }    
            
            var pkt = await Dongle.RadioRx(TimeSpan.FromSeconds(0.1), ct);
            if (pkt == null)
            {
                // If we have heard packets before, but stopped hearing them a while ago, exit the main loop
                // to save time. Otherwise keep spinning.
                if (packetCount > 0 && sw.Elapsed - lastHeardPacket > noPktsHeardTimeout)
                    break;
                continue;
            }

            lastHeardPacket = sw.Elapsed;
            packetCount++;
            
            // Packets failing the simple CRC still count as heard, which keeps the scan alive, but
            // they are otherwise ignored.
            if (!crcCalculator.CheckSimpleCrc(pkt))
                continue;
            
            // Parse just enough so we can track which network ID we are dealing with first. Only then parse it all
            // to the desired result.
            var data = pkt.Data;
            // The low nibble of byte 2 selects a node slot from 0 to 15, and byte 3 says what
            // bytes 4 onward contain.
            var nodeIdx = data[2] & 0xF;
            var dbgIdx = data[3];

            switch (dbgIdx)
            {
                case 0:
                    crcCalculator.CurrentFrameNumber = data[4];
                    break;
                case 1:
                    crcCalculator.Ids.ids[nodeIdx] = SerialNumber.FromActual(data.GetUInt32(4));
                    break;
                case 3:
                {
                    // Without an expected id, network-id packets are ignored. With one, a mismatch
                    // returns null at once so the caller can move to another channel.
                    if (expectedNetworkId == null)
                        break;
                    var nwId = SerialNumber.FromActual(data.GetUInt32(4));
                    if (expectedNetworkId.Value != nwId)
                    {
                        Log.Debug($"Skipped network {nwId} on channel {Channel} because we are searching for {expectedNetworkId.Value}");
                        return null;
                    }
                    break;
                }
                case 8:
                    crcCalculator.VersionCpu1 = new JTVersion(data[4], data[5]);
                    crcCalculator.VersionCpu2 = new JTVersion(data[6], data[7]);
                    break;
                case 14:
                    crcCalculator.ConfigSha1 = new ShortSha1(data[4..8].Hexlify());
                    break;
            }

            // Make it possible to scan part of the programming range.
            if (dbgIdx >= 32 && dbgIdx <= 48)
                crcCalculator.Ids.ids[dbgIdx - 32] = SerialNumber.FromActual(data.GetUInt32(4));

            // Returns only once Update accepts a packet; until then the scan keeps collecting.
            if (!crcCalculator.Update(pkt)) 
                continue;
            
            Log.Debug($"Successfully got crc data from network {crcCalculator.Ids.ids[0]} on channel {Channel} after {packetCount} pkts!");
            return crcCalculator;
        }

        return null;
    }



    /// <summary>
    /// Yields each packet the calculator accepts. The loop checks ct.IsCancellationRequested
    /// between receives and ends quietly when it is set.
    /// </summary>
    public async IAsyncEnumerable<NormalOpPacket2> Listen(RadioCrcCalculator calculator,
        SerialNumber? passiveCmdId = null,
        [EnumeratorCancellation] CancellationToken ct = default)
    {
        var passiveCmdSpacer = DateTime.UtcNow;
        while (!ct.IsCancellationRequested)
        {
            var pkt = await ListenOnce(calculator, 100, ct);
            if (pkt == null)
                continue;
            
            yield return pkt;

            // Runs only after a packet is yielded, and at most every 2 s, so no resend happens
            // while nothing is received.
            if ((DateTime.UtcNow - passiveCmdSpacer).TotalMilliseconds > 2000 && passiveCmdId != null)
            {
                passiveCmdSpacer = DateTime.UtcNow;
                await SendPassiveCommand(PassiveCommandType.TX_SEL_DBG_DATA3, passiveCmdId.Value.Actual, 2);
            }
        }
    }
    
    
    /// <summary>
    /// Receives in steps of at most 100 ms until the timeout. Packets the calculator rejects are
    /// dropped, and the first accepted one is wrapped with the calculator's CurrentFrameNumber.
    /// </summary>
    public async Task<NormalOpPacket2?> ListenOnce(RadioCrcCalculator calculator, int timeoutMilliseconds, CancellationToken ct = default)
    {
        var sw = TimerStopwatch.StartNew(timeoutMilliseconds);
        var nextTimeout = Math.Min(100, timeoutMilliseconds);
        while (sw.Running)
        {
            var pkt = await Dongle.RadioRx(nextTimeout, ct);
            if (pkt != null)
            {
                if (calculator.Update(pkt))
                {
                    return new NormalOpPacket2(pkt, calculator.CurrentFrameNumber);
                }
            }
        }

        return null;
    }
    
    
    /// <summary>
    /// Ping each node once. Do not ping a node with the same channel as any channel in another node.
    /// </summary>
    public async Task PingAllUniqueChannels(IEnumerable<MonitorNodeState> nodes, CancellationToken ct = default)
    {
        // Only the first node on each channel is pinged, in enumeration order, and later nodes
        // sharing that channel are skipped.
        var usedChannels = new List<RadioChannel>();
        foreach (var node in nodes)
        {
            if (usedChannels.Contains(node.Channel))
                continue;
            usedChannels.Add(node.Channel);
            await Ping(node, ct);
        }
    }
    
    
    public async Task<bool> Ping(MonitorNodeState node, CancellationToken ct = default)
    {
        // Sends GetInfo with four zero bytes, making up to 3 tries each waiting Timeout, and
        // returns whether any reply came.
        var req = new MiscCommand(MiscCommandSubType.GetInfo, new byte[4]);
        var reply = await CmdAsync(node, req, 3, ct);
        if (reply == null)
            return false;
        return true;
    }
    
    
    public async Task<bool> SetUnitInSafeState(MonitorNodeState node, CancellationToken ct = default)
    {
        ct.ThrowIfCancellationRequested();
        Log.Debug($"Setting node {node.Id} in safe state on channel {Dongle.Channel}");
        // EnterCfg is sent 5 times with one counter and no reply wait. GetInfo then confirms the
        // node answers and refreshes node.Info.
        await Bombard(new MiscCommand(
            node.Id, 
            MiscCommandSubType.EnterCfg,
            new RadioMiscReqEnterCfg().ToArray()), 5, ct);
        var reply = await CmdAsync(node, new MiscCommand(MiscCommandSubType.GetInfo, new byte[4]), 3, ct);
        if (reply == null)
            return false;
        Log.Debug($"Node {node.Id} now in safe state");
        node.Info = new RadioGetInfoData(reply.Data);
        return true;
    }


    public async Task<bool> SetNetworkInSafeState(MonitorNodeState node1, int scanMs = 300, CancellationToken ct = default)
    {
        ct.ThrowIfCancellationRequested();
        
        Log.Debug($"Setting network {node1.Id} in safe state on channel {Channel}");

        // The node's channel is set to the dongle's current channel so that CmdAsync sends here
        // instead of switching. It is restored only on failure, because on success CmdAsync has
        // already recorded this channel.
        var oldChannel = node1.Channel;
        node1.Channel = Channel;

        var req = new RadioMiscReqEnterCfg
        {
            flags = 1,
            parameters = 0
        };
        var misc = new MiscCommand(node1.Id, MiscCommandSubType.EnterCfg, req.ToArray());

        var deadline = DateTime.UtcNow + TimeSpan.FromMilliseconds(scanMs);
        // Each round sends 5 passive enter-config packets, 5 EnterCfg copies and one CmdAsync try.
        // The deadline is checked only between rounds, so a round may run past scanMs.
        while (DateTime.UtcNow < deadline)
        {
            await SendPassiveCommand(PassiveCommandType.TX_NW_SHORT_ENTER_CFG, node1.Id.Actual, 5);
            await Bombard(misc, 5, ct);
            var r = await CmdAsync(node1, misc, 1, ct);
            if (r != null)
                return true;
        }

        node1.Channel = oldChannel;
        return false;
    }
    
    /// <summary>
    /// Sends 3 copies and checks no reply. EnsureProgrammingMode sends the same Command payload and
    /// waits up to 5 s for a reply.
    /// </summary>
    public async Task RequestEnterProgrammingMode(MonitorNodeState node)
    {
        if (!node.Channel.IsZero)
            await SetChannel(node.Channel);
        
        await Bombard(new MiscCommand(
            node.Id,
            MiscCommandSubType.Command,
            new byte[] {2, 0, 0, 0}), 3);
    }
    
    
    public async Task<bool> EnsureProgrammingMode(MonitorNodeState node, CancellationToken ct = default)
    {
        ct.ThrowIfCancellationRequested();
        var r = await CmdUntilReply(node,
            new MiscCommand(
                MiscCommandSubType.Command, 
                new byte[] {2, 0, 0, 0}),
            timeoutMillis: 5000,
            ct: ct);
        return r != null;
    }
    
    
    /// <summary>
    /// Sends 20 copies, then marks the node disconnected without waiting; the next reply received
    /// in CmdAsync sets Connected again.
    /// </summary>
    public async Task RestartNode(MonitorNodeState node)
    {
        if (!node.Channel.IsZero)
            await SetChannel(node.Channel);
        
        await Bombard(new MiscCommand(
            node.Id,
            MiscCommandSubType.Command,
            new byte[] {1, 0, 0, 0}), 20);
        node.Connected = false;
    }

    
    /// <summary>
    /// Uses the MISC command to make all units in network stay in configuration mode, regardless of what commands were
    /// <i>just</i> sent, for up to 1ms.
    /// </summary>
    public Task RestartNetwork(SerialNumber networkID)
    {
        // The 12-byte EnterCfg payload has byte 0 set to 128 and the network id copied in from
        // offset 8, with the other bytes zero. It is sent 10 times to the network id, and no reply
        // is read.
        var bytes = new byte[12];
        // expected answer 80 / 0 / 90 / 0 when only supervisors
        bytes[0] = 128;
        bytes[1] = 0;
        networkID.GetBytes().CopyTo(bytes, 8);
        var command = new MiscCommand(networkID, MiscCommandSubType.EnterCfg, bytes);
        return Bombard(command, 10);
    }    
    
    
    /// <summary>
    /// Like Ping, but keeps retrying for up to 5 s and returns the parsed GetInfo data, storing it
    /// on the node unless updateInfo is false.
    /// </summary>
    public async Task<RadioGetInfoData?> GetInfoData(MonitorNodeState node, bool updateInfo = true, CancellationToken ct = default)
    {
        ct.ThrowIfCancellationRequested();
        var r = await CmdUntilReply(node, new MiscCommand(MiscCommandSubType.GetInfo, new byte[4]), 5000, ct);
        if (r == null)
            return default;
        var data = new RadioGetInfoData(r.Data);
        if (updateInfo)
            node.Info = data;
        return data;
    }


    public async Task Bombard(MiscCommand req, int times = 5, CancellationToken ct = default)
    {
        // Every copy carries the same counter, and afterwards the counter is the starting value
        // plus one. For example, starting at 5 with times 5, all five packets use 5 and
        // PacketCounter ends at 6.
        var packetCounter = PacketCounter;
        for (var i = 0; i < times; i++)
        {
            PacketCounter = packetCounter;
            await RadioTx(req);
        }
    }
    
    
    private async Task RadioTx(MiscCommand command)
    {
        // Only the counter's low 4 bits survive, in the high nibble, with the low nibble left
        // zero. For example, PacketCounter 19 → 19 << 4 = 304 → byte 0x30.
        var pktCount = (byte) this.PacketCounter;
        var packCounterAndTTL = (byte) (pktCount << 4);
        command.PacketCounterAndTTL = packCounterAndTTL;
        var packBytes = command.GetBytes();
        while (this._radioSendSpacer.Elapsed < this._lastSend.Add(this.TimeBetween)) Thread.SpinWait(100);
        this._lastSend = this._radioSendSpacer.Elapsed;
        await Dongle.RadioTx(packBytes);
        // The increment comes after the send, which is why Bombard and ProgramBuffer can reset or
        // decrement it to repeat a counter.
        PacketCounter += 1;
    }
    
    
    public async Task<MiscReply?> CmdUntilReply(MonitorNodeState node, MiscCommand req, int timeoutMillis = 5000, CancellationToken ct = default)
    {
        // Each CmdAsync pass can take 3 × Timeout, about 300 ms at the default, so 5000 ms allows
        // roughly 16 passes. Reaching the deadline clears node.Connected, which the buffer methods
        // check.
        var endTime = DateTime.UtcNow + TimeSpan.FromMilliseconds(timeoutMillis);

        while (DateTime.UtcNow < endTime)
        {
            ct.ThrowIfCancellationRequested();
            MiscReply? reply = await CmdAsync(node, req, 3, ct);
            if (reply != null)
                return reply;
        }

        node.Connected = false;
        return null;
    }
    
    
    public async Task<MiscReply?> CmdAsync(
        MonitorNodeState node, 
        MiscCommand req, 
        int tries = 3, 
        CancellationToken ct = default)
    {
        // The shared req object is re-addressed on every call, so one command instance can be
        // reused for different nodes.
        req.DestinationSerialNumber = node.Id;
        if (!node.Channel.IsZero && Channel != node.Channel)
            await SetChannel(node.Channel);
        
        // Each try is a new RadioTx, so retries carry successive counter values.
        for (var _ = 0; _ < tries; _++)
        {
            ct.ThrowIfCancellationRequested();
            await RadioTx(req);
            node.NumTx++;
            node.LastTx = DateTime.UtcNow;
            
            var timeout = DateTime.UtcNow + Timeout;
            while (DateTime.UtcNow < timeout)
            {
                // Zero-timeout receives make this loop poll repeatedly until Timeout runs out.
                var pkt = await Dongle.RadioRx(TimeSpan.Zero, ct);
                if (pkt == null)
                    continue;
                
                // Simulated loss drops a received packet with probability SimulatedPacketLoss, for
                // example 0.2 drops about one in five.
                if (node.SimulatedPacketLoss > 0 && _rand.NextDouble() < node.SimulatedPacketLoss)
                    continue;
                
                var reply = MiscReply.FromPacket(pkt);
                if (reply == null)
                    continue;
                // Replies are matched only by subtype against the command's ExpectedReplyType.
                if (req.ExpectedReplyType != reply.SubType)
                    continue;
                
                node.Connected = true;
                // Records the channel that produced a reply as the node's channel.
                node.Channel = Channel;
                node.NumRx++;
                node.LastRx = DateTime.UtcNow;
                node.LastRssi = reply.Rssi;
                // Moving average weighted 0.01 toward the newest value. For example, an average of
                // −80 and a reply of −60 give −80 + 20 × 0.01 = −79.8.
                node.AvgRssi += (reply.Rssi - node.AvgRssi) * 0.01;
                return reply;
            }
        }

        return null;
    }

    private readonly Stopwatch _radioSendSpacer;
    private TimeSpan _lastSend;
    private readonly Random _rand;
    private static readonly ILogger Log = Logging.GetLogger(MethodBase.GetCurrentMethod()!.DeclaringType!);


    public async Task SendPassiveCommand(PassiveCommandType command, uint data, int times)
    {
        Log.Debug($"Tx passive cmd: {command}, data 0x{data:x8}");
        var pkt = new byte[9];
        pkt[0] = 0x08;
        pkt[1] = 0x15; // Command mode
        pkt[2] = (byte) command;
        // Bytes 3 to 6 hold the data value as GetBytes produces it.
        data.GetBytes().CopyTo(pkt, 3);
        // CRC32 over the first 7 bytes, seeded with uint.MaxValue. Only its low 16 bits are kept,
        // stored low byte first in bytes 7 and 8.
        var crc = (ushort) CRC.CRC32(pkt[..^2], uint.MaxValue);
        pkt[7] = (byte) crc;
        pkt[8] = (byte) (crc >> 8);
        var sw = Stopwatch.StartNew();
        // Passive packets bypass PacketCounter but share RadioTx's send spacing.
        for (var txed = 0; txed < times; txed++)
        {
            // Delay to keep channel while waiting for answer from other units.
            while (_radioSendSpacer.Elapsed < _lastSend.Add(TimeBetween)) Thread.SpinWait(100);
            _lastSend = _radioSendSpacer.Elapsed;
            await Dongle.RadioTx(pkt);
        }

        sw.Stop();
    }
}
