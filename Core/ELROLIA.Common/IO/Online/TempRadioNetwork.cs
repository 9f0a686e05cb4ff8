/*
 * Base for a network candidate that collects identity fields (network ID, node count, logic hash,
 * mapping version) from incoming packets until TryGetNewNetwork can build a RadioNetwork. Age
 * counts from construction, which RadioOnline uses to expire candidates, and IsInvalid tells
 * RadioOnline to drop the candidate.
 */
using ELROLIA.Common.Util;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using SerialNumber = Util.SerialNumber;
using RadioPacket = Serial.Data.RadioPacket;

namespace ELROLIA.Common.IO.Online;

public abstract class TempRadioNetwork
{
    public bool IsInvalid { get; protected set; } = false;

    public SerialNumber? NetworkID { get; protected set; }
    public int? NumNodes { get; protected set; }
    public uint? LogicHash { get; protected set; }
    public int? MappingVersion { get; protected set; }

    private readonly long _discoveredTimestamp = Stopwatch.GetTimestamp();
    public TimeSpan Age => Stopwatch.GetElapsedTime(_discoveredTimestamp);
    public int PacketCount { get; protected set; } = 0;

    public abstract void Update(RadioPacket packet, uint xorData);
    public abstract bool TryGetNewNetwork(RadioOnline online, [NotNullWhen(true)] out RadioNetwork? radioNetwork);
}
