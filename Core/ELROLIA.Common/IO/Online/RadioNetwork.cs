/*
 * Base for one discovered radio network. It holds the network's identity (network ID, XOR data,
 * logic hash), a node table sized at construction, and reactive properties that raise change
 * notifications. Subclasses feed packets in and call HandleDebugData, which routes each debug
 * value through the DebugDataMapping picked by mapping version, first to the network and then to
 * the addressed node. Events go to the owning RadioOnline's subject, so all networks share one
 * stream.
 */
using Microsoft.Extensions.Logging;
using ReactiveUI;
using ELROLIA.Common.Framework;
using ELROLIA.Common.Util;
using System.Diagnostics;
using System.Reactive.Subjects;
using System.Runtime.CompilerServices;
using SerialNumber = Util.SerialNumber;
using RadioPacket = Serial.Data.RadioPacket;

namespace ELROLIA.Common.IO.Online;

public record OnlineEvent(DateTime TimestampUTC, RadioNetwork Network, OnlineNode Node, string message, LogLevel Severity = LogLevel.Information);

public abstract class RadioNetwork : ReactiveObject
{
    private readonly RadioOnline _online;
    private readonly ILogger<SmallPacketNetwork> _logger = Logging.GetLogger<SmallPacketNetwork>();

    public abstract RadioPacketType PacketType { get; }

    public Subject<OnlineEvent> EventsSubject => _online.EventsSubject;

    public int MappingVersion { get; }
    protected DebugDataMapping? DebugDataMapping { get; }

    public uint XorData { get; }
    public SerialNumber NetworkID { get; }
    public uint? LogicHash { get; }

    public Dictionary<int, OnlineNode> Nodes { get; } = [];

    private DateTime lastReceivedUTC;
    /// <summary>
    /// Setting this also records a Stopwatch timestamp, so Age is measured on the monotonic clock
    /// rather than from the UTC value; RadioOnline.PurgeBadNetworks flags the network stale once
    /// Age passes 5 seconds.
    /// </summary>
    public DateTime LastReceivedUTC
    {
        get => lastReceivedUTC;
        protected set
        {
            lastReceivedUTC = value;
            _lastReceivedRawStopwatchTimestamp = Stopwatch.GetTimestamp();
        }
    }
    private long _lastReceivedRawStopwatchTimestamp;
    public TimeSpan Age => Stopwatch.GetElapsedTime(_lastReceivedRawStopwatchTimestamp);

    private long packetCount;
    public long PacketCount
    {
        get => packetCount;
        set => this.RaiseAndSetIfChanged(ref packetCount, value);
    }

    private int[] channels11Based;
    public int[] Channels11Based
    {
        get => channels11Based;
        set => this.RaiseAndSetIfChanged(ref channels11Based, value);
    }

    private ushort? channelInfo;
    public ushort? ChannelInfo
    {
        get => channelInfo;
        set => this.RaiseAndSetIfChanged(ref channelInfo, value);
    }

    private int? radioTimeout;
    public int? RadioTimeout
    {
        get => radioTimeout;
        set => this.RaiseAndSetIfChanged(ref radioTimeout, value);
    }

    public int NumNodes { get; }

    private bool isStale;
    public bool IsStale
    {
        get => isStale;
        set => this.RaiseAndSetIfChanged(ref isStale, value);
    }

    public RadioNetwork(RadioOnline online, SerialNumber networkID, uint xorData, uint logicHash, int numNodes, int debugDataMappingVersion)
    {
        _online = online;
        NetworkID = networkID;
        XorData = xorData;
        LogicHash = logicHash;
        NumNodes = numNodes;
        MappingVersion = debugDataMappingVersion;
        // An unknown mapping version leaves DebugDataMapping null, which turns HandleDebugData
        // into a no-op for this network.
        if (DebugDataMapping.TryGetMapping(debugDataMappingVersion, out var mapping))
        {
            DebugDataMapping = mapping;
        }

        // Nodes are keyed 0 to numNodes-1, so HandleDebugData rejects node indexes from packets
        // outside that range.
        for (int i = 0; i < numNodes; i++)
        {
            Nodes[i] = new OnlineNode(this, i);
        }
    }

    protected void HandleDebugData(int nodeIndex, int dbgDataIndex, uint dbgData, Span<byte> dbgDataSpan, RadioPacket packet)
    {
        if (DebugDataMapping == null)
        {
            return;
        }

        // The network-level mapping runs even when the node index turns out to be unknown; only
        // the node-level step is skipped then.
        DebugDataMapping.MapDebugDataToNetwork(this, dbgDataIndex, dbgData, dbgDataSpan, packet);
        if (!Nodes.TryGetValue(nodeIndex, out var node))
        {
            _logger.LogError("Got a packet with node index not in the network: {nodeIndex}", nodeIndex);
            return;
        }
        DebugDataMapping.MapDebugDataToNode(node, dbgDataIndex, dbgData, dbgDataSpan, packet);
    }

    /// <summary>
    /// Finds the node whose range from MyMemGroupsIndex up to, but not including, MyMemGroupsIndex
    /// + MyMemGroupsNum holds the index; a start of 4 and a count of 3 cover 4, 5 and 6. Nodes with
    /// no start are skipped, and the first match in dictionary order wins. When none match it
    /// returns false with -1.
    /// </summary>
    public bool TryGetSourceNodeForMemGrpIdx(int memoryGroupIndex, out int sourceNodeIndex)
    {
        sourceNodeIndex = -1;
        foreach (var node in Nodes.Values)
        {
            if (node.MyMemGroupsIndex != null && node.MyMemGroupsIndex <= memoryGroupIndex && (node.MyMemGroupsIndex + node.MyMemGroupsNum) > memoryGroupIndex)
            {
                sourceNodeIndex = node.NodeIndex;
                return true;
            }
        }

        return false;
    }
}
