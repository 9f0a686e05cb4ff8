/*
 * Gathers state from the packets of a not-yet-identified radio network until enough is known to
 * build a NormalPacketNetwork. The packet length given to the constructor fixes the packet type.
 * Each Update counts the packet and stores its xorData in one of two slots. Once both slots are
 * filled, it derives the memory-group and debug-item counts and reads the network ID, logic hash,
 * mapping version and node count from the debug items. TryGetNewNetwork builds the network only
 * after 100 packets, only while nothing has marked it invalid, and only once all these values are
 * known.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.Logging;
using ELROLIA.Common.Framework;
using ELROLIA.Common.Protos.PgDsg;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using SerialNumber = Util.SerialNumber;
using Util.Exceptions;
using RadioPacket = Serial.Data.RadioPacket;

namespace ELROLIA.Common.IO.Online;

public class TempNormalPacketNetwork : TempRadioNetwork
{
    public int PacketLength { get; }

    public RadioPacketType PacketType { get; }

    // These are also required to determine NormalPacketNetwork.NumMemoryGroups
    public uint? XorData4 { get; private set; }
    public uint? XorData0 { get; private set; }

    // Calculated from whole packet
    public int? NumMemoryGroups { get; private set; }
    public int? NumDebugItems { get; private set; }

    public TempNormalPacketNetwork(int packetLength)
    {
        PacketLength = packetLength;

        // Only 47-byte (Limited) and 67-byte (Full) packets are accepted; any other length throws.
        PacketType = PacketLength switch
        {
            47 => RadioPacketType.Limited,
            67 => RadioPacketType.Full,
            _ => throw new ArgumentException("Must be 47 or 67.")
        };
    }

    public override void Update(RadioPacket packet, uint xorData)
    {
        if (IsInvalid)
        {
            throw new Exception("Tried to update an invalid temporary network, bug.");
        }

        PacketCount++;

        var dataSpan = (Span<byte>)packet.Data;

        var node = dataSpan[1];

        // Bit 0x04 of byte 3 decides which slot this packet's xorData fills, and a later packet of
        // the same kind overwrites that slot.
        if ((dataSpan[3] & 0x04) != 0)
        {
            XorData4 = xorData;
        }
        else
        {
            XorData0 = xorData;
        }

        if (XorData0 is not null && XorData4 is not null)
        {
            // Bits 8–15 of the two xor values XORed together, plus one, giving 1–256; for example,
            // a difference of 0x0400 gives 5 groups. More than 16 marks the network invalid.
            NumMemoryGroups = (int)((XorData0 ^ XorData4) >> 8 & 0xFF) + 1;

            if (NumMemoryGroups > 16)
            {
                IsInvalid = true;
            }
            else
            {
                // Every two extra groups cost one debug item. Full with 5 groups gives 8 − 2 = 6
                // items, while Limited with 16 groups gives 4 − 7 = −3, so the loop below runs
                // zero times.
                NumDebugItems = PacketType switch
                {
                    RadioPacketType.Limited => 4 - ((NumMemoryGroups - 1) / 2),
                    RadioPacketType.Full => 8 - ((NumMemoryGroups - 1) / 2),
                    _ => throw new UnexpectedValueException()
                };

                if (NumDebugItems is null)
                {
                    IsInvalid = true;
                }
            }
        }

        if (NumMemoryGroups is not null && NumDebugItems is not null)
        {
            for (var i = 0; i < NumDebugItems; i++)
            {
                // Items are 5 bytes each, starting at byte 15: one index byte, then a 4-byte
                // value. Nodes with bit 0 set add 256 to the index, so only even nodes' items can
                // match the cases below.
                var index = dataSpan[15 + (i * 5)] + ((node & 1) * 256);
                var value = dataSpan.Slice(15 + (i * 5) + 1, 4).GetUInt32();
                switch (index)
                {
                    case 0x00:
                        // The first ID seen is kept. A later packet carrying a different ID
                        // invalidates the network and ends processing of that packet.
                        NetworkID ??= SerialNumber.FromActual(value);
                        if (NetworkID.Value.Actual != value)
                        {
                            IsInvalid = true;
                            return;
                        }

                        break;
                    case 0x02:
                        LogicHash = dataSpan.Slice(15 + (i * 5) + 1, 4).GetUInt32();
                        break;
                    case 0x03:
                        // The mapping version and node count are the second and third bytes of the
                        // 4-byte value, and a node count of 0 means 16.
                        MappingVersion = dataSpan[15 + (i * 5) + 2];
                        NumNodes = dataSpan[15 + (i * 5) + 3];
                        if (NumNodes == 0)
                        {
                            NumNodes = 16;
                        }
                        break;
                }
            }
        }
    }

    public override bool TryGetNewNetwork(RadioOnline online, [NotNullWhen(true)] out RadioNetwork? radioNetwork)
    {
        radioNetwork = null;
        if (IsInvalid)
        {
            return false;
        }

        if (PacketCount < 100)
        {
            return false;
        }

        // NumDebugItems is not passed on, but every other derived value must be present.
        if (NetworkID is null || XorData0 is null || XorData4 is null ||
            LogicHash is null || MappingVersion is null || NumMemoryGroups is null || NumNodes is null)
        {
            return false;
        }

        radioNetwork = new NormalPacketNetwork(online, NetworkID.Value, PacketLength, NumNodes.Value, XorData0.Value,
            XorData4.Value, LogicHash.Value,
            NumMemoryGroups.Value, MappingVersion.Value);
        return true;
    }
}
