/*
 * Sorts incoming radio packets into networks by a 24-bit XOR value derived from each packet's CRC,
 * its trailing bytes and its channel. A packet with an unregistered value starts or updates a
 * temporary candidate, which gathers identity fields until it can build a real network. Later
 * packets with that value go to the network's Feed. Packet length picks the path: 18 bytes for
 * small packets, 47 or 67 for normal ones. PurgeBadNetworks must be called periodically to flag
 * silent networks and drop candidates that did not finish in time.
 */
using Microsoft.Extensions.Logging;
using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common.Framework;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System.Reactive.Subjects;
using YamlDotNet.Serialization;
using CRC = Util.CRC;
using SerialNumber = Util.SerialNumber;
using RadioPacket = Serial.Data.RadioPacket;

namespace ELROLIA.Common.IO.Online;

public class RadioOnline
{
    private readonly ILogger<RadioOnline> _logger = Logging.GetLogger<RadioOnline>();
    private readonly Dictionary<uint, RadioNetwork> _networks = [];
    private readonly Dictionary<uint, TempRadioNetwork> _tempNetworks = [];
    /// <summary>
    /// XOR values whose network threw UnknownDebugDataMappingException; small packets carrying
    /// these values are ignored from then on.
    /// </summary>
    private readonly HashSet<uint> _badNetworkXorData = [];

    private RadioPacket? _previousPacket;

    /// <summary>
    /// A normal-packet network is stored under two keys, so it appears twice here.
    /// </summary>
    public IEnumerable<RadioNetwork> Networks => _networks.Values;

    public int NumHandledPackets { get; private set; }

    public Subject<OnlineEvent> EventsSubject { get; } = new();

    public IObservable<OnlineEvent> Events => EventsSubject;

    public void PublishEvent(OnlineEvent onlineEvent) => EventsSubject.OnNext(onlineEvent);

    public RadioOnline()
    {
    }

    public void PurgeBadNetworks()
    {
        foreach (var (xordata, network) in _networks.ToList())
        {
            // Networks are only flagged stale after 5 s without a packet; they stay registered and
            // keep receiving packets.
            network.IsStale = network.Age > TimeSpan.FromSeconds(5);
        }

        foreach (var (xordata, tempNetwork) in _tempNetworks.ToList())
        {
            // A candidate's Age counts from its creation, not from its last packet, so it must
            // complete within 5 s of its first packet or be dropped.
            if (tempNetwork.Age > TimeSpan.FromSeconds(5))
            {
                _tempNetworks.Remove(xordata);
                _logger.LogDebug("Removed temp network {XorData:X6}", xordata);
            }
        }
    }

    public void Feed(RadioPacket radioPacket)
    {
        NumHandledPackets++;

        // Stored for every packet, including lengths the checks below ignore.
        _previousPacket = radioPacket;

        if (radioPacket.Data.Length == 18)
        {
            HandleSmallPacket(radioPacket);
        }
        else if (radioPacket.Data.Length is 47 or 67)
        {
            HandleNormalPacket(radioPacket);
        }
    }

    private void HandleNormalPacket(RadioPacket radioPacket)
    {
        var crcSkipBytes = 7;

        // The XOR value is a CRC-24 over all but the last 7 bytes, XORed with the uint read at the
        // last four bytes shifted right by 8, and then with the channel.
        var crc = CRC.CRC24(0, radioPacket.Data.AsSpan()[..(radioPacket.Data.Length - crcSkipBytes)]);
        var xorData = (radioPacket.Data.GetUInt32(radioPacket.Data.Length - 4) >> 8) ^ crc ^ radioPacket.Channel11;

        if (!_networks.TryGetValue(xorData, out var network))
        {
            // Candidates are keyed with the middle byte cleared (0xFF00FF), so values that differ
            // only in bits 8 to 15 gather in one candidate. The RSSI floor applies only to
            // starting a candidate; weaker packets still update one that exists.
            if (!_tempNetworks.TryGetValue(xorData & 0xFF00FFu, out var temp))
            {
                if (radioPacket.RSSI > -90)
                {
                    // Only look at strong signals
                    _tempNetworks[xorData & 0xFF00FFu] = temp = new TempNormalPacketNetwork(radioPacket.Data.Length);
                    _logger.LogDebug("Added temp normal packet network {xordata:X6}, packet: {packet}", xorData & 0xFF00FFu, radioPacket);
                }
                else
                {
                    return;
                }
            }

            // A small-packet candidate under the same key is dropped rather than reused.
            if (temp is not TempNormalPacketNetwork normalTemp)
            {
                _logger.LogError("Expected a temp normal packet network but it was {type}", temp.GetType().Name);
                _tempNetworks.Remove(xorData & 0xFF00FFu);
                return;
            }

            if (temp.IsInvalid)
            {
                _logger.LogDebug("Removing invalid network {xorData:X6}", xorData & 0xFF00FFu);
                _tempNetworks.Remove(xorData & 0xFF00FFu);
                return;
            }

            normalTemp.Update(radioPacket, xorData);

            if (normalTemp.TryGetNewNetwork(this, out var newNetwork))
            {
                // The candidate has seen two XOR values and the network is registered under both,
                // so packets with either value reach it directly.
                var thisXorData = normalTemp.XorData0!.Value;
                var otherXorData = normalTemp.XorData4!.Value;
                _networks[thisXorData] = _networks[otherXorData] = newNetwork;
                _tempNetworks.Remove(xorData & 0xFF00FFu);
                _logger.LogInformation("Found network {xordata:X6}, packet type: {pktType}", xorData, newNetwork.PacketType);
            }
            else
            {
                return;
            }
        }

        // Right after discovery network is still null, so the packet that completed discovery is
        // not fed; a network of another kind under this key is ignored.
        if (network is not NormalPacketNetwork normalNetwork)
        {
            return;
        }

        try
        {
            normalNetwork.Feed(radioPacket);
        }
        catch (UnknownDebugDataMappingException ex)
        {
            _logger.LogError(ex, "Unknown debug data mapping for network {networkXorData}, removing network.", xorData);
            _networks.Remove(xorData);
            _badNetworkXorData.Add(xorData);
        }
    }

    private void HandleSmallPacket(RadioPacket radioPacket)
    {
        // The CRC-24 covers the first 13 bytes (18 minus 5), and the uint at offset 14 shifted
        // right by 8 gives the encoded 24 bits, which are then XORed with the CRC and the channel.
        var crcSkipBytes = 5;

        // We have to use this style of XOR data calculation
        var crc = CRC.CRC24(0, radioPacket.Data.AsSpan()[..(18 - crcSkipBytes)]);
        var xorData = (radioPacket.Data.GetUInt32(14) >> 8) ^ crc ^ radioPacket.Channel11; // SmallPackets have a 24 bit XOR data encoded in the last 3 bytes

        if (_badNetworkXorData.Contains(xorData))
        {
            return;
        }

        if (!_networks.TryGetValue(xorData, out var network))
        {
            if (!_tempNetworks.TryGetValue(xorData, out var temp))
            {
                if (radioPacket.RSSI > -90)
                {
                    // Only look at strong signals
                    _tempNetworks[xorData] = temp = new TempSmallPacketNetwork();
                }
                else
                {
                    return;
                }
            }

            // An invalid candidate is dropped and this packet discarded; the next strong packet
            // with this value starts a fresh candidate.
            if (temp.IsInvalid)
            {
                _tempNetworks.Remove(xorData);
                return;
            }

            temp.Update(radioPacket, xorData);

            if (temp.TryGetNewNetwork(this, out var newNetwork))
            {
                _networks[xorData] = newNetwork;
                _tempNetworks.Remove(xorData);
                _logger.LogInformation("Found network {xordata:X6}, packet type: {pktType}", xorData, newNetwork.PacketType);
            }

            // As on the normal-packet path, packets spent on a candidate, including the one that
            // completes it, are not fed to the new network.
            return;
        }

        if (network is not SmallPacketNetwork smallNetwork)
        {
            _logger.LogError("Somehow got a non-small packet network with same xor-data: {xor}", xorData);
            return;
        }

        try
        {
            smallNetwork.Feed(radioPacket);
        }
        catch (UnknownDebugDataMappingException ex)
        {
            _logger.LogError(ex, "Unknown debug data mapping for network {networkXorData}, removing network.", xorData);
            _networks.Remove(xorData);
            _badNetworkXorData.Add(xorData);
        }
    }

    /// <summary>
    /// Linear search over the registered networks; returns the first match or null.
    /// </summary>
    public RadioNetwork? GetNetworkByNetworkID(SerialNumber networkID)
    {
        return _networks.Values.FirstOrDefault(n => n.NetworkID == networkID);
    }
}
