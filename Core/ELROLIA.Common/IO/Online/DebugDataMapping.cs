/*
 * Picks a debug-data mapping by its numeric version; the chosen mapping writes one debug value
 * from a received radio packet, given with its index and raw bytes, either into an online node or
 * into the radio network. Callers get an instance from TryGetMapping and then call the two map
 * methods.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using ELROLIA.Common.IO.Online.DebugDataMappings;
using RadioPacket = Serial.Data.RadioPacket;

namespace ELROLIA.Common.IO.Online;

public record struct OnlineStatusFlag(int FlagNumber, int SourceDebugIndex, long stopwatchTimestamp);

public abstract class DebugDataMapping
{
    public          abstract int  MappingVersion { get; }
    
    public abstract void MapDebugDataToNode   (OnlineNode node,       int debugIndex, uint debugData, Span<byte> dbgDataSpan, RadioPacket packet);
    public abstract void MapDebugDataToNetwork(RadioNetwork   network, int debugIndex, uint debugData, Span<byte> dbgDataSpan, RadioPacket packet);

    /// <summary>
    /// Versions 1 and 2 build a new mapping object on each call. Any other version returns false
    /// with a null result.
    /// </summary>
    public static bool TryGetMapping(int mappingVersion, [NotNullWhen(true)] out DebugDataMapping? result)
    {
        result = mappingVersion switch {
                                           1 => new DebugDataMappingV1(),
                                           2 => new DebugDataMappingV2(),
                                           _ => null
                                       };
        return result != null;
    }
}
