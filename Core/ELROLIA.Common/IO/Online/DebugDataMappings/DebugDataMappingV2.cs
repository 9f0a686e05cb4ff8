/*
 * Decodes one debug-data word, given as an index, a 32-bit value and the same value as a byte
 * span, into fields of an OnlineNode or of the RadioNetwork. For a node, indices of 256 and above
 * carry memory mirrors. Indices from 128 to 255 carry repeated data addressed by node and slot.
 * Lower indices carry the node's IDs, link statistics, channel energies, timers and memory-group
 * ages. Memory mirrors and status flags record the packet's stopwatch timestamp; other values are
 * overwritten. Indices that match no case are ignored.
 */
using System.Runtime.InteropServices;
using Microsoft.Extensions.Logging;
using ELROLIA.Common.Framework;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using SerialNumber = Util.SerialNumber;
using RadioPacket = Serial.Data.RadioPacket;

namespace ELROLIA.Common.IO.Online.DebugDataMappings;

public class DebugDataMappingV2 : DebugDataMapping
{
    private readonly ILogger<DebugDataMappingV1> _logger = Framework.Logging.GetLogger<DebugDataMappingV1>();

    public override int MappingVersion => 2;

    public override void MapDebugDataToNode(OnlineNode node, int debugIndex, uint debugData, Span<byte> dbgDataSpan, RadioPacket packet)
    {
        if (debugIndex >= 256)
        {
            // Rebases the index to zero. Each range below stores the span bytes at array positions
            // derived from the rebased index.
            debugIndex -= 256;
            switch (debugIndex)
            {
                case >= 0 and <= 63:
                    // Each index fills two entries of the safe array and two of the unsafe array:
                    // rebased index 5 writes entries 10 and 11 from bytes 0–1 and bytes 2–3.
                    node.SimpleCANMemoriesSafe[debugIndex * 2] = (dbgDataSpan[0], packet.StopwatchTimestamp);
                    node.SimpleCANMemoriesSafe[debugIndex * 2 + 1] = (dbgDataSpan[1], packet.StopwatchTimestamp);
                    node.SimpleCANMemoriesUnsafe[debugIndex * 2] = (dbgDataSpan[2], packet.StopwatchTimestamp);
                    node.SimpleCANMemoriesUnsafe[debugIndex * 2 + 1] = (dbgDataSpan[3], packet.StopwatchTimestamp);
                    break;
                case >= 64 and <= 79:
                    // Data available, but not used.
                    break;
                case >= 80 and <= 95:
                    // Rebased again so that 80–95 map to 0–15, which fills entries 0–31 of each
                    // black-channel array.
                    debugIndex -= 80;
                    node.BlackChannelMemoriesSafe[debugIndex * 2] = (dbgDataSpan[0], packet.StopwatchTimestamp);
                    node.BlackChannelMemoriesSafe[debugIndex * 2 + 1] = (dbgDataSpan[1], packet.StopwatchTimestamp);
                    node.BlackChannelMemoriesUnsafe[debugIndex * 2] = (dbgDataSpan[2], packet.StopwatchTimestamp);
                    node.BlackChannelMemoriesUnsafe[debugIndex * 2 + 1] = (dbgDataSpan[3], packet.StopwatchTimestamp);
                    break;
                case >= 96 and <= 159:
                    debugIndex -= 96;
                    // Four bytes per index: rebased 98 becomes 2 and writes MyData entries 8 to
                    // 11, so 96–159 cover entries 0–255.
                    node.MyData[debugIndex * 4] = (dbgDataSpan[0], packet.StopwatchTimestamp);
                    node.MyData[debugIndex * 4 + 1] = (dbgDataSpan[1], packet.StopwatchTimestamp);
                    node.MyData[debugIndex * 4 + 2] = (dbgDataSpan[2], packet.StopwatchTimestamp);
                    node.MyData[debugIndex * 4 + 3] = (dbgDataSpan[3], packet.StopwatchTimestamp);
                    break;
            }
        }
        else
        {
            if (debugIndex >= 128 && debugIndex < 256)
            {
                // Repeated debug data. NNNPPP where NNN is node index and PPP is packet index. There are 8 debug data packets per node.

                debugIndex -= 128;
                // Eight slots per node: index 147 becomes 19, which is node 2, slot 3. Slots 2, 3
                // and 7 match no case and are dropped.
                var nodeIndex = debugIndex / 8;
                var repeatedDebugIndex = debugIndex % 8;

                if (nodeIndex != node.NodeIndex)
                {
                    // A repeated word meant for another node leaves this node untouched and also
                    // skips the direct-index switch.
                    return;
                }

                switch (repeatedDebugIndex)
                {
                    case 0:
                        // Only the low 16 bits are kept.
                        node.IOStatus = (ushort)(debugData & 0xFFFF);
                        break;
                    case 1:
                        // Fixed scales: a byte of 100 gives 32.0 °C, and a byte of 50 gives 10.0
                        // V.
                        node.TemperatureDegreesCelsius = dbgDataSpan[0] * 0.32;
                        node.VoltageVolts = dbgDataSpan[1] * 0.2;
                        node.WarmStartCounter = dbgDataSpan[2];
                        node.StartReason = (BootyStartReason)dbgDataSpan[3];
                        break;
                    case 4 or 5:
                    {
                        // Each byte is a flag number, and the first zero byte ends the list, so a
                        // zero byte means this slot's list is not full.
                        var raw = dbgDataSpan.ToArray();

                        // Possibly clear any status flags provided by the other debug index.
                        if (raw.Any(b => b == 0))
                        {
                            // A short list in slot 4 removes flags sourced from slot 5. ToList
                            // takes a snapshot first, because removing from the list while the
                            // Where query enumerates it would throw.
                            foreach (var sf in node.StatusFlags.Where(sf => sf.SourceDebugIndex > repeatedDebugIndex).ToList())
                            {
                                node.StatusFlags.Remove(sf);
                                _logger.LogInformation("N{nodeNr:d2} status flag {sf} cleared.", node.NodeIndex + 1, sf.FlagNumber);
                            }
                        }

                        if (raw.Any(b => b != 0))
                        {
                            // Possible we cleared all so support to clear what's not ahead.
                            if (raw.Any(b => b == 0))
                            {
                                // Removes any flag, from whichever slot, whose number is above the
                                // largest byte in this word. This happens only when the word has
                                // both set and zero bytes.
                                var max = raw.Max(b => b);

                                foreach (var sf in node.StatusFlags.Where(sf => sf.FlagNumber > max).ToList())
                                {
                                    node.StatusFlags.Remove(sf);
                                    _logger.LogInformation("N{nodeNr:d2} status flag {sf} cleared.", node.NodeIndex + 1, sf.FlagNumber);
                                }
                            }
                        }

                        // Possibly clear any status flags provided by the this debug index.
                        foreach (var sf in node.StatusFlags.Where(sf => sf.SourceDebugIndex == repeatedDebugIndex).ToList())
                        {
                            // Membership is tested against all four bytes, including any that
                            // follow the first zero.
                            if (!raw.Any(b => b == sf.FlagNumber))
                            {
                                node.StatusFlags.Remove(sf);
                                _logger.LogInformation("N{nodeNr:d2} status flag {sf} cleared.", node.NodeIndex + 1, sf.FlagNumber);
                            }
                        }

                        // Add all status flags that are not already present.
                        foreach (var b in dbgDataSpan)
                        {
                            if (b == 0)
                            {
                                break;
                            }

                            // Removing any existing entry and then adding a new one refreshes the
                            // flag's timestamp and source slot. The "set" message is logged only
                            // when the flag was not already present.
                            var numRemoved = node.StatusFlags.RemoveAll(sf => sf.FlagNumber == b);
                            node.StatusFlags.Add(new OnlineStatusFlag(b, repeatedDebugIndex, packet.StopwatchTimestamp));

                            if (numRemoved == 0)
                            {
                                _logger.LogInformation("N{nodeNr:d2} status flag {sf} set.", node.NodeIndex + 1, b);
                            }
                        }

                        break;
                    }
                    case 6:
                        // The low half goes to the radio link and the high half to the SimpleCAN
                        // link.
                        node.RadioLink = (ushort)(debugData & 0xFFFF);
                        node.SimpleCANLink = (ushort)((debugData >> 16) & 0xFFFF);
                        break;
                }

                // Keeps repeated data from also passing through the direct-index switch below.
                return;
            }

            switch (debugIndex)
            {
                case 0:
                {
                    // Network ID.
                    var nwID = SerialNumber.FromActual(debugData);

                    // The first ID seen is adopted. A later mismatch against either the adopted ID
                    // or the network's ID is logged but not stored.
                    if (node.NetworkID.IsZero)
                    {
                        node.NetworkID = nwID;
                    }

                    if (nwID != node.Network.NetworkID || nwID != node.NetworkID)
                    {
                        _logger.LogError("Got bad network ID: {nwID}", nwID);
                    }

                    break;
                }

                case 1:
                {
                    // This node ID.
                    var id = SerialNumber.FromActual(debugData);

                    // As with the network ID, the first nonzero report sets the node ID, so only
                    // later disagreements are logged.
                    if (node.ID.IsZero)
                    {
                        node.ID = id;
                    }

                    if (id != node.ID)
                    {
                        _logger.LogError("Got bad node ID: {id}", id);
                    }

                    break;
                }

                case 3:
                {
                    // Distance to master node, my memory groups etc.
                    // X	XX	XX	XX		X		XXXX	XXXX
                    // NID	memory mask 			T/G gw	nr mem.groups

                    node.DistanceToMaster = dbgDataSpan[0];

                    // Byte 3 holds the group count in its high nibble and the first group index in
                    // its low nibble. For example, 0x44 means 4 groups starting at index 4, so the
                    // mask becomes 0x0F << 4 = 0xF0. Bytes 1 and 2 are not read here.
                    var numMemGroups = dbgDataSpan[3] >> 4;
                    var idxMemGroup = dbgDataSpan[3] & 0x0F;

                    ushort memGroupMask = 0;

                    // Create a mask containing e.g. 0x0F if we have 4 mem groups.
                    for (var i = 0; i < numMemGroups; i++)
                    {
                        memGroupMask |= (ushort)(1 << i);
                    }

                    // If we are mem group 4 we need to shift the mask to e.g. 0xF0.
                    memGroupMask <<= idxMemGroup;

                    // The mask is a ushort, so bits shifted past bit 15 are lost.
                    node.MyMemoryGroupsMask = memGroupMask;
                    node.MyMemGroupsIndex = idxMemGroup;
                    node.MyMemGroupsNum = numMemGroups;

                    break;
                }

                case >= 8 and <= 11:
                {
                    // Packet error rates.
                    node.RawLinks[(debugIndex - 8) * 4].PacketErrorRatePercent = dbgDataSpan[0] / 16.0;
                    // Four links per index, so indices 8–11 cover links 0–15. A byte of 40 gives
                    // 40 / 16 = 2.5 percent.
                    node.RawLinks[(debugIndex - 8) * 4 + 1].PacketErrorRatePercent = dbgDataSpan[1] / 16.0;
                    node.RawLinks[(debugIndex - 8) * 4 + 2].PacketErrorRatePercent = dbgDataSpan[2] / 16.0;
                    node.RawLinks[(debugIndex - 8) * 4 + 3].PacketErrorRatePercent = dbgDataSpan[3] / 16.0;

                    break;
                }

                case >= 12 and <= 15:
                {
                    // Half-dB steps from -128: 100 gives -78, and 101 gives -77.5, which the int
                    // cast truncates to -77.
                    node.RawLinks[(debugIndex - 12) * 4].InternalAntennaRSSI = (int)(-128.0 + 0.5 * dbgDataSpan[0]);
                    node.RawLinks[(debugIndex - 12) * 4 + 1].InternalAntennaRSSI = (int)(-128.0 + 0.5 * dbgDataSpan[1]);
                    node.RawLinks[(debugIndex - 12) * 4 + 2].InternalAntennaRSSI = (int)(-128.0 + 0.5 * dbgDataSpan[2]);
                    node.RawLinks[(debugIndex - 12) * 4 + 3].InternalAntennaRSSI = (int)(-128.0 + 0.5 * dbgDataSpan[3]);

                    break;
                }

                case >= 16 and <= 19:
                {
                    // Same scale as the internal RSSI, written to the external-antenna field of
                    // links 0–15.
                    node.RawLinks[(debugIndex - 16) * 4].ExternalAntennaRSSI = (int)(-128.0 + 0.5 * dbgDataSpan[0]);
                    node.RawLinks[(debugIndex - 16) * 4 + 1].ExternalAntennaRSSI = (int)(-128.0 + 0.5 * dbgDataSpan[1]);
                    node.RawLinks[(debugIndex - 16) * 4 + 2].ExternalAntennaRSSI = (int)(-128.0 + 0.5 * dbgDataSpan[2]);
                    node.RawLinks[(debugIndex - 16) * 4 + 3].ExternalAntennaRSSI = (int)(-128.0 + 0.5 * dbgDataSpan[3]);
                    break;
                }

                case >= 20 and <= 23:
                {
                    // Raw byte values for links 0–15, four per index.
                    node.RawLinks[(debugIndex - 20) * 4].MaxLostInRow = dbgDataSpan[0];
                    node.RawLinks[(debugIndex - 20) * 4 + 1].MaxLostInRow = dbgDataSpan[1];
                    node.RawLinks[(debugIndex - 20) * 4 + 2].MaxLostInRow = dbgDataSpan[2];
                    node.RawLinks[(debugIndex - 20) * 4 + 3].MaxLostInRow = dbgDataSpan[3];

                    break;
                }

                case >= 24 and <= 25:
                {
                    // Distance information for links.
                    for (var i = 0; i < 4; i++)
                    {
                        // Want to map every other link to the node as this is the way the interpretation has been set?
                        node.RawLinks[(debugIndex - 24) * 8 + i * 2].DistanceToNode = dbgDataSpan[i] & 0x0F;
                        // Each byte packs two links: the low nibble goes to the even link and the
                        // high nibble to the odd link. At index 25, byte 0 = 0x21 sets link 8 to 1
                        // and link 9 to 2.
                        node.RawLinks[(debugIndex - 24) * 8 + i * 2 + 1].DistanceToNode = (dbgDataSpan[i] >> 4) & 0x0F;
                    }

                    break;
                }

                case >= 26 and <= 29:
                {
                    // Energy for channel slots 0–15, using the same half-dB scale from -128 as the
                    // RSSI cases.
                    node.ChannelDiagnostics[4 * (debugIndex - 26)].EnergyMeasurement = (int)(-128.0 + 0.5 * dbgDataSpan[0]);
                    node.ChannelDiagnostics[4 * (debugIndex - 26) + 1].EnergyMeasurement = (int)(-128.0 + 0.5 * dbgDataSpan[1]);
                    node.ChannelDiagnostics[4 * (debugIndex - 26) + 2].EnergyMeasurement = (int)(-128.0 + 0.5 * dbgDataSpan[2]);
                    node.ChannelDiagnostics[4 * (debugIndex - 26) + 3].EnergyMeasurement = (int)(-128.0 + 0.5 * dbgDataSpan[3]);

                    break;
                }

                case 30:
                {
                    // The whole 32-bit value is read as seconds.
                    var tim = TimeSpan.FromSeconds(debugData);

                    // A smaller value is logged, but it is still stored, so the time may go
                    // backwards.
                    if (node.TimeSinceBoot > tim)
                    {
                        _logger.LogError("Somehow got a packet with earlier time since boot");
                    }

                    node.TimeSinceBoot = tim;
                    break;
                }

                case 31:
                {
                    // Stored raw, without conversion.
                    node.RTC = debugData;
                    break;
                }

                case 33:
                {
                    // In this variant of debug data we do not seem to have MAX 30 and 31 as timeout counters...
                    // N	N	S	S	G	G
                    // radio       sCAN        GBC
                    node.RadioTimeoutCounter = dbgDataSpan[0];
                    // Byte 3 is not read.
                    node.SimpleCANTimeoutCounter = dbgDataSpan[1];
                    node.GBCTimeoutCounter = dbgDataSpan[2];
                    break;
                }
                case >= 34 and <= 37:
                {
                    // Memory group age.
                    var idx = debugIndex - 34;

                    for (var i = 0; i < 4; i++)
                    {
                        var n = idx * 4 + i;
                        // Covers memory groups 0–15. The decoded age goes to the group and also to
                        // the link of the group's source node, when the network can resolve one.
                        var age = DecompressAgeU8(dbgDataSpan[i]);

                        node.MemoryGroups[n].MaxAge = age;

                        if (node.Network.TryGetSourceNodeForMemGrpIdx(n, out var sourceNode))
                        {
                            node.RawLinks[sourceNode].MaxAgeMsCurrent = age;
                        }
                    }

                    break;
                }
                case >= 44 and <= 45:
                {
                    // Antenna info.
                    for (var i = 0; i < 4; i++)
                    {
                        // The nibbles split as in the distance case, with the low nibble going to
                        // the even link and the high nibble to the odd link of 0–15.
                        node.RawLinks[(debugIndex - 44) * 8 + i * 2].ParseAntennaInfo(dbgDataSpan[i] & 0x0F);
                        node.RawLinks[(debugIndex - 44) * 8 + i * 2 + 1].ParseAntennaInfo((dbgDataSpan[i] >> 4) & 0x0F);
                    }

                    break;
                }
            }
        }
    }

    public override void MapDebugDataToNetwork(RadioNetwork network, int debugIndex, uint debugData,
        Span<byte> debugDataSpan, RadioPacket packet)
    {
        // Only indices 0, 6 and 46 affect the network; all others are ignored.
        switch (debugIndex)
        {
            case 0:
                {
                    var nwID = SerialNumber.FromActual(debugData);

                    // Only checks the ID; the network's ID is never changed here.
                    if (nwID != network.NetworkID)
                    {
                        _logger.LogError("Got bad network ID {nwID} but should be {current}", nwID, network.NetworkID);
                    }

                    break;
                }

            case 6:
            {
                // Seems you can have two radio channels, in which case there are two streams of information for radio packets?
                //       byte 1    byte 2    byte 3    byte 4
                // radio chnl-nwa_chnlb-nwa_chnlc-nwb _chnld-nwb              Network channel used and access address.
                network.Channels11Based ??= [11 + (debugDataSpan[0] & 0x0F), 11 + ((debugDataSpan[0] >> 4) & 0x0F), 11 + (debugDataSpan[1] & 0x0F), 11 + ((debugDataSpan[1] >> 4) & 0x0F)];

                // Bytes 2 and 3 are read as one 16-bit value by GetUInt16.
                network.ChannelInfo = debugDataSpan[2..].GetUInt16();
                break;
            }

            case 46:
                // Uses the first two bytes of the span.
                network.RadioTimeout = debugDataSpan.GetUInt16();
                break;
        }
    }

    /// <summary>
    /// Current firmware versions use 8 bits to implement compressed time. This decompresses an 8 bit value.
    /// </summary>
    /// <param name="compressedValue">8 bit value</param>
    /// <returns>Expanded milliseconds as 16 bit</returns>
    public static int DecompressAgeU8(byte compressedValue)
    {
        // Three linear pieces. Values 0–63 give 1–64 in steps of 1. Values 64–127 give 68–320 in
        // steps of 4. Values 128–255 give 336–2368 in steps of 16. For example, 200 gives (200 -
        // 127) * 16 + 320 = 1488.
        return compressedValue switch
        {
            < 64 => compressedValue + 1,
            >= 64 and < 128 => (compressedValue - 63) * 4 + 64,
            _ => (compressedValue - 127) * 16 + 320
        };
    }
}
