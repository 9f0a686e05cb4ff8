/*
 * Decodes small radio packets for one network and spreads their contents to the tracked nodes.
 * Feed counts each packet, records its time, skips the first packets and then requires exactly 18
 * data bytes. It passes the packet to the node that sent it and stores the two memory bytes the
 * packet carries in every node's global memories. It then dispatches on the low two flag bits.
 */
using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common.Util;
using SerialNumber = Util.SerialNumber;
using RadioPacket = Serial.Data.RadioPacket;

namespace ELROLIA.Common.IO.Online;

public class SmallPacketNetwork : RadioNetwork
{
    public override RadioPacketType PacketType => RadioPacketType.Small;

    public SmallPacketNetwork(RadioOnline online, SerialNumber networkID, uint xorData, uint logicHash, int numNodes, int debugDataMappingVersion)
        : base(online, networkID, xorData, logicHash, numNodes, debugDataMappingVersion)
    {
    }

    public void Feed(RadioPacket radioPacket)
    {
        PacketCount++;
        LastReceivedUTC = radioPacket.TimestampUTC;
        
        // PacketCount is incremented first, so packets 1 to 9 are counted and timestamped but not
        // decoded.
        if (PacketCount < 10)
            return; // Don't process the first few packets since they could be bad.


        if (radioPacket.Data.Length != 18)
            throw new ArgumentException($"{nameof(radioPacket.Data.Length)} must be of length {18}");

        var smallPacket = new RadioSmallPacket(radioPacket.Data);
        var flags = smallPacket.flags;
            
        // The low 4 bits select the sending node, from 0 to 15. A node missing from Nodes is not
        // fed, but its memories are still stored.
        var node = smallPacket.node_idx_rpt_info & 0b1111;
        if(Nodes.TryGetValue(node, out var oNode))
            oNode.Feed(radioPacket);
            
        foreach (var onNode in Nodes.Values)
        {
            // Each sender owns two slots, with the low byte at node * 2 and the high byte at node
            // * 2 + 1; e.g. node 3 writes slots 6 and 7.
            onNode.GlobalMemories[node * 2] = ((byte)(smallPacket.memories & 0xff), radioPacket.StopwatchTimestamp);
            onNode.GlobalMemories[node * 2 + 1] = ((byte)((smallPacket.memories >> 8) & 0xff), radioPacket.StopwatchTimestamp);
        }
            
        var payloadInfo = flags & 0b11;
        switch (payloadInfo)
        {
            default:
                return;
            case 0:
                {
                    var d = smallPacket.pl.t00;
                    // Flag bit 5 adds 256 to the debug index, e.g. dbgIndex 10 with bit 5 set
                    // gives 266.
                    var index = d.dbgIndex + ((flags >> 5) & 0b1) * 256;
                    var data = d.dbgData;
                    var node_dbg = d.Segment;
                    var node_dbg_span = node_dbg.Span;
                    // Bytes 1 to 4 of the payload segment are passed on as the timestamps.
                    var timestamps = node_dbg_span.Slice(1, 4);
                    HandleDebugData(node, index, data, timestamps, radioPacket);
                }
                return;
            case 1:
                {
                    var payload01 = smallPacket.pl.t01;
                    foreach (var onNode in Nodes.Values)
                    {
                        var timestamps01 = payload01.Segment.Span.Slice(1, 4);
                        var previousNode = GetNodeIndexFromOffset(node, 1);
                        var secondPreviousNode = GetNodeIndexFromOffset(node, 2);
                    }
                }
                break;
            case 2:
                HandleRepeatedDataPayload10(radioPacket, smallPacket);
                return;
            case 3:
                HandleRepeatedDataPayload11(radioPacket, smallPacket);
                break;
        }
    }

    private void HandleRepeatedDataPayload10(RadioPacket radioPacket, RadioSmallPacket smallPacket)
    {
    }

    private void HandleRepeatedDataPayload11(RadioPacket radioPacket, RadioSmallPacket smallPacket)
    {
    }

    /// <summary>
    /// Steps back by offset places and wraps below zero by adding the node count, e.g. node 0,
    /// offset 2 and 5 nodes give 3.
    /// </summary>
    private int GetNodeIndexFromOffset(int nodeIndex, int offset)
    {
        var nn = nodeIndex - offset;
        while (nn < 0)
            nn += Nodes.Count;
        return nn;
    }
}
