/*
 * Decodes one 32-bit debug word, received under a numbered debug index in a radio packet, into
 * fields of an OnlineNode or a RadioNetwork. MapDebugDataToNode picks a branch from the index
 * range: 128 and above carry per-node status slots, 64 and above and 32–55 fill timestamped byte
 * tables four bytes at a time, 0–5 carry identity and memory-group data, 20–21 carry antenna RSSI
 * and 56 carries uptime. MapDebugDataToNetwork checks the network ID and fills channel data. Both
 * methods read the word as a uint and as a byte span, and they index the span at positions 0 to 3,
 * so the span needs four bytes.
 */
using Microsoft.Extensions.Logging;
using ELROLIA.Common.Framework;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System;
using System.Linq;
using SerialNumber = Util.SerialNumber;
using RadioPacket = Serial.Data.RadioPacket;

namespace ELROLIA.Common.IO.Online.DebugDataMappings
{
	public class DebugDataMappingV1 : DebugDataMapping
	{
		public override int MappingVersion => 1;

		private readonly ILogger<DebugDataMappingV1> _logger = Logging.GetLogger<DebugDataMappingV1>();

		public override void MapDebugDataToNode(OnlineNode node, int debugIndex, uint debugData, Span<byte> dbgDataSpan, RadioPacket packet)
		{
			// Status flags
			if (debugIndex >= 128)
			{
				// Indices from 128 up are split into blocks of eight slots per node: for example,
				// 141 becomes 13, which gives nodeNumber 1 and slot 5.
				debugIndex -= 128;
				int nodeNumber = debugIndex / 8;
				int repeatedDebugIndex = debugIndex % 8;

				// A slot block that belongs to another node is ignored, so each node only takes
				// its own status words.
				if (nodeNumber != node.NodeIndex)
					return;

				switch (repeatedDebugIndex)
				{
					// global mask 1/2
					case 0:
						node.IOStatus = (ushort)(debugData & 0xFFFF);
						return;

					// global mask 2/2
					case 1:
						// Raw bytes are scaled, so a byte of 100 gives 32.0 °C and a byte of 60
						// gives 12.0 V.
						node.TemperatureDegreesCelsius = (dbgDataSpan[0] * 0.32);
						node.VoltageVolts = (dbgDataSpan[1] * 0.200);
						node.WarmStartCounter = dbgDataSpan[2];
						node.StartReason = (BootyStartReason)dbgDataSpan[3];
						return;

					case 4:
					case 5:
						// The bytes are copied to an array because the lambdas below cannot
						// capture a Span.
						var byteData = dbgDataSpan.ToArray();

						// Is this the last debug index, and are none of the 4 bytes 0 i. e. terminator? (value * 4 + repeatedDebugIndex > value * 4 + 3 == 8) => flags are gone
						// Or is the index populated with no 0 byte (terminator) -> also gone.
						if (byteData.Any(b => b == 0))
						{
							// A zero byte ends the flag list, so flags from later slots are
							// dropped: with slot 4 that means flags held from slot 5.
							var nextFlags = node.StatusFlags.Where(sf => sf.SourceDebugIndex > repeatedDebugIndex).ToList();
							foreach (var nextFlag in nextFlags)
								node.StatusFlags.Remove(nextFlag);
						}

						// If there's a zero byte and the other byte is non-zero, this is the last debug index with flags -> remove any beyond the current
						if (byteData.Any(b => b != 0) && byteData.Any(b => b == 0))
						{
							// Flags numbered above the largest byte are removed: for bytes 3, 7,
							// 0, 0 every flag above 7 goes.
							var maxValue = byteData.Max(b => b);
							var nextFlags = node.StatusFlags.Where(sf => sf.FlagNumber > maxValue).ToList();
							foreach (var nextFlag in nextFlags)
								node.StatusFlags.Remove(nextFlag);
						}

						// All flags currently reported by external OLED will drop out (will report same values if not dropped out)
						foreach (var oldFlag in node.StatusFlags.Where(sf => sf.SourceDebugIndex == repeatedDebugIndex).ToList())
						{
							// A flag previously taken from this slot that no longer appears in its
							// bytes is treated as cleared.
							if (!byteData.Any(b => b == oldFlag.FlagNumber))
								node.StatusFlags.Remove(oldFlag);
						}

						// Bytes are read until the first zero. RemoveAll followed by Add moves an
						// existing flag to this slot and refreshes its timestamp.
						foreach (var b in dbgDataSpan)
						{
							if (b == 0)
								break;

							// Already existing one would use the one with the smallest debug index first
							int removed = node.StatusFlags.RemoveAll(sf => sf.FlagNumber == b);
							node.StatusFlags.Add(new OnlineStatusFlag(b, repeatedDebugIndex, packet.StopwatchTimestamp));

							// A count of zero removed means the flag is new, so only new flags are
							// logged, with a node number that starts at 1.
							if (removed == 0)
								_logger.LogInformation("N{nodeNr:d2} status flag {sf} set.", node.NodeIndex+1, b);
						}

						return;

					// global mask 2/2
					case 6:
						// The low half goes to RadioLink and the high half to SimpleCANLink:
						// 0x00030005 gives 5 and 3.
						node.RadioLink = (ushort)(debugData & 0xFFFF);
						node.SimpleCANLink = (ushort)((debugData >> 16) & 0xFFFF);
						return;
				}
			}
			// board 4/4
			else if (debugIndex >= 64)
			{
				// Each index fills four consecutive entries: index 64 writes MyData[0..3] and
				// index 65 writes MyData[4..7].
				node.MyData[(debugIndex - 64) * 4] = (dbgDataSpan[0], packet.StopwatchTimestamp);
				node.MyData[(debugIndex - 64) * 4 + 1] = (dbgDataSpan[1], packet.StopwatchTimestamp);
				node.MyData[(debugIndex - 64) * 4 + 2] = (dbgDataSpan[2], packet.StopwatchTimestamp);
				node.MyData[(debugIndex - 64) * 4 + 3] = (dbgDataSpan[3], packet.StopwatchTimestamp);
			}
			// Simple CAN memories safe 4/4
			else if (debugIndex >= 32 && debugIndex <= 39)
			{
				// Indices 32–39 cover entries 0–31 here, while the black-channel ranges 48–51 and
				// 52–55 each cover 16 entries.
				node.SimpleCANMemoriesSafe[(debugIndex - 32) * 4] = (dbgDataSpan[0], packet.StopwatchTimestamp);
				node.SimpleCANMemoriesSafe[(debugIndex - 32) * 4 + 1] = (dbgDataSpan[1], packet.StopwatchTimestamp);
				node.SimpleCANMemoriesSafe[(debugIndex - 32) * 4 + 2] = (dbgDataSpan[2], packet.StopwatchTimestamp);
				node.SimpleCANMemoriesSafe[(debugIndex - 32) * 4 + 3] = (dbgDataSpan[3], packet.StopwatchTimestamp);
			}
			// Simple CAN memories unsafe 4/4
			else if (debugIndex >= 40 && debugIndex <= 47)
			{
				node.SimpleCANMemoriesUnsafe[(debugIndex - 40) * 4] = (dbgDataSpan[0], packet.StopwatchTimestamp);
				node.SimpleCANMemoriesUnsafe[(debugIndex - 40) * 4 + 1] = (dbgDataSpan[1], packet.StopwatchTimestamp);
				node.SimpleCANMemoriesUnsafe[(debugIndex - 40) * 4 + 2] = (dbgDataSpan[2], packet.StopwatchTimestamp);
				node.SimpleCANMemoriesUnsafe[(debugIndex - 40) * 4 + 3] = (dbgDataSpan[3], packet.StopwatchTimestamp);
			}
			// Black Stream memories safe 4/4
			else if (debugIndex >= 48 && debugIndex <= 51)
			{
				node.BlackChannelMemoriesSafe[(debugIndex - 48) * 4] = (dbgDataSpan[0], packet.StopwatchTimestamp);
				node.BlackChannelMemoriesSafe[(debugIndex - 48) * 4 + 1] = (dbgDataSpan[1], packet.StopwatchTimestamp);
				node.BlackChannelMemoriesSafe[(debugIndex - 48) * 4 + 2] = (dbgDataSpan[2], packet.StopwatchTimestamp);
				node.BlackChannelMemoriesSafe[(debugIndex - 48) * 4 + 3] = (dbgDataSpan[3], packet.StopwatchTimestamp);
			}
			// Black Stream memories unsafe 4/4
			else if (debugIndex >= 52 && debugIndex <= 55)
			{
				node.BlackChannelMemoriesUnsafe[(debugIndex - 52) * 4] = (dbgDataSpan[0], packet.StopwatchTimestamp);
				node.BlackChannelMemoriesUnsafe[(debugIndex - 52) * 4 + 1] = (dbgDataSpan[1], packet.StopwatchTimestamp);
				node.BlackChannelMemoriesUnsafe[(debugIndex - 52) * 4 + 2] = (dbgDataSpan[2], packet.StopwatchTimestamp);
				node.BlackChannelMemoriesUnsafe[(debugIndex - 52) * 4 + 3] = (dbgDataSpan[3], packet.StopwatchTimestamp);
			}
			else if (debugIndex <= 5)
			{
				switch (debugIndex)
				{
					// board 1/4
					case 0:
						SerialNumber serialNumber = SerialNumber.FromActual(debugData);
						// The first ID received is adopted while the stored ID is zero. A later
						// value that differs is logged and not stored.
						if (node.NetworkID.IsZero)
							node.NetworkID = serialNumber;

						if (node.NetworkID.Actual != debugData)
						{
							_logger.LogError("Got bad network ID: {nwID}", serialNumber);
							return;
						}
						break;

					// board 2/4
					case 1:
						var id = SerialNumber.FromActual(debugData);
						if (node.ID.IsZero)
							node.ID = id;
						if (id != node.ID)
						{
							_logger.LogError("Got bad node ID: {id}", id);
							return;
						}
						break;

					// global mask 1/2
					case 3:
						node.DistanceToMaster = dbgDataSpan[0];

						// The high nibble is the count of groups and the low nibble is the offset:
						// 0x32 gives three bits shifted by two, a mask of 0x1C.
						byte memoryCount = (byte)(dbgDataSpan[3] >> 4);
						byte distanceToFirst = (byte)(dbgDataSpan[3] & 0x0F);
						ushort mask = 0;
						for (int i = 0; i < memoryCount; i++)
							mask |= (ushort)(1 << i);
						mask <<= distanceToFirst;

						node.MyMemoryGroupsMask = mask;
						break;
				}
			}
			else if (debugIndex >= 20 && debugIndex <= 21)
			{
				// board 3/4
				for (int i = 0; i < 4; i++)
				{
					// Each byte packs two 4-bit RSSI values, low nibble to the even link: index 20
					// covers links 0–7 and index 21 covers links 8–15.
					node.RawLinks[(debugIndex - 20) * 8 + i * 2].InternalAntennaRSSI = dbgDataSpan[i] & 0xF;
					node.RawLinks[(debugIndex - 20) * 8 + i * 2 + 1].InternalAntennaRSSI = (dbgDataSpan[i] >> 4) & 0xF;
				}
			}
			// System time
			else if (debugIndex == 56)
			{
				// The word is read as whole seconds since boot.
				node.TimeSinceBoot = TimeSpan.FromSeconds(debugData);
			}
		}

		public override void MapDebugDataToNetwork(RadioNetwork network, int debugIndex, uint debugData, Span<byte> debugDataSpan, RadioPacket packet)
		{
			switch (debugIndex)
			{
				// Network ID
				case 0:
					// The uint converts implicitly to a SerialNumber, which is then compared with
					// the network's stored ID.
					SerialNumber number = debugData;
					if (number != network.NetworkID)
					{
						_logger.LogError("Got bad network ID {nwID} but should be {current}", number, network.NetworkID);
						return;
					}
					break;

				// Channel info
				// Always use the combined method, as only that allows to see number of memory groups
				case 2:
				case 3:
				case 4:
				case 5:
				case 6:
					// Channels are set only once. Each nibble plus 11 gives a channel: byte 0x52
					// gives 13 and 16.
					if (network.Channels11Based == null)
						network.Channels11Based = [11 + (debugDataSpan[0] & 0xF), 11 + ((debugDataSpan[0] >> 4) & 0xF), 11 + (debugDataSpan[1] & 0xF), 11 + ((debugDataSpan[1] >> 4) & 0xF)];

					// The bytes from position 2 onward are read as ChannelInfo, and this runs
					// again for every index from 2 to 6.
					network.ChannelInfo = debugDataSpan[2..].GetUInt16();
					break;
			}
		}
	}
}
