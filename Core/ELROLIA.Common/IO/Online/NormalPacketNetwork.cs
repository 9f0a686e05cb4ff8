/*
 * Decodes received radio packets of one network into per-node state that a UI can observe.
 * NormalPacketNetwork.Feed splits each packet into three areas: debug items after byte 15, a
 * four-group page at bytes 5–12, and a memory block counted back from the end. It copies the
 * memory and page bytes into the arrays of every OnlineNode in Nodes, but only the node whose ID
 * is in byte 2 gets its receive statistics and MemoryGroupInfo values updated. OnlineNode and
 * MemoryGroupInfo raise property-change notifications and push OnlineEvent messages into the
 * network's shared EventsSubject when counters or ages change in notable ways.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Runtime.InteropServices;
using System.Threading.Channels;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using ELROLIA.Common.Framework;
using ELROLIA.Common.IO.Online;
using Microsoft.Extensions.Logging;
using ReactiveUI;
using YamlDotNet.Core;
using RadioChannel = Util.RadioChannel;
using SerialNumber = Util.SerialNumber;
using Util.Exceptions;
using RadioPacket = Serial.Data.RadioPacket;

namespace ELROLIA.Common.IO.Online
{
	/// <summary>
	/// Decodes packets of a fixed length, 47 or 67 bytes, whose layout depends on NumMemoryGroups.
	/// </summary>
	public class NormalPacketNetwork : RadioNetwork
	{
		private readonly ILogger<NormalPacketNetwork> _logger =
			Logging.GetLogger<NormalPacketNetwork>();

		public int PacketLength { get; }

		public override RadioPacketType PacketType { get; }

		public int NumMemoryGroups { get; }

		public uint XorData4  { get; set; }

		public int NumDebugItems { get; }

		public NormalPacketNetwork(RadioOnline online, SerialNumber networkID, int packetLength, int numNodes,
			uint xorData0, uint xorData4, uint logicHash, int numMemoryGroups, int debugDataMappingVersion)
			: base(online, networkID, xorData0, logicHash, numNodes, debugDataMappingVersion)
		{
			PacketLength = packetLength;
			NumMemoryGroups = numMemoryGroups;
			XorData4 = xorData4;

			// Any other length throws, so a constructed instance always has a valid PacketType.
			PacketType = PacketLength switch
			{
				47 => RadioPacketType.Limited,
				67 => RadioPacketType.Full,
				_ => throw new ArgumentException("Must be 47 or 67.")
			};

			// Each memory group past the first two costs one debug slot. For example, with 4
			// groups, (4-1)/2 = 1, giving 3 items when Limited and 7 when Full. With 0 groups,
			// (0-1)/2 truncates to 0.
			NumDebugItems = PacketType switch
			{
				RadioPacketType.Limited => 4 - (NumMemoryGroups - 1) / 2,
				RadioPacketType.Full => 8 - (NumMemoryGroups - 1) / 2,
				_ => throw new UnexpectedEnumValueException(typeof(NormalPacketType), PacketType)
			};
		}

		public void Feed(RadioPacket radioPacket)
		{
			PacketCount += 1;
			LastReceivedUTC = radioPacket.TimestampUTC;

			// PacketCount and LastReceivedUTC are updated before this return, so the first nine
			// packets still count as traffic.
			if (PacketCount < 10) // Skip first few packets to allow for device initialization.
				return;

			var packetData = (Span<byte>)radioPacket.Data;

			// The layout is counted from the end: a 7-byte trailer, then one byte per two groups
			// (rounded up), then two bytes per group. For example, 47 bytes and 4 groups give
			// delaysStart 30, memoriesStart 38 (which equals delaysEnd) and memoriesEnd 40.
			var bytesPerGroupMask = ((NumMemoryGroups + 1) / 2);
			int delaysStart = packetData.Length - 7 - bytesPerGroupMask - NumMemoryGroups * 2;
			int memoriesStart = delaysStart + NumMemoryGroups * 2;
			int delaysEnd = packetData.Length - 7 - bytesPerGroupMask;
			int memoriesEnd = delaysEnd + bytesPerGroupMask;
			if (memoriesEnd >= packetData.Length)
			{
				_logger.LogWarning("Invalid packet: {delaysEnd} >= {len}", memoriesEnd, packetData.Length);
				return;
			}
			if (memoriesStart >= packetData.Length)
			{
				_logger.LogWarning("Invalid packet: {memoriesEnd} >= {len}", memoriesStart, packetData.Length);
				return;
			}
			// The debug area runs from byte 15 in 5-byte items. With the sizes set in the
			// constructor it ends where the memory block starts: 15+3*5 = 30 for 47 bytes and 4
			// groups, and 15+7*5 = 50 for 67 bytes.
			int debugEnd = 15 + NumDebugItems * 5;
			// The page area holds four groups of two bytes starting at byte 5, so it ends at byte
			// 13.
			int pageDataEnd = 5 + 4 * 2;
			if (delaysStart < 0 || debugEnd > packetData.Length || pageDataEnd > packetData.Length)
			{
				_logger.LogWarning("Invalid packet: too short ({len} bytes)", packetData.Length);
				return;
			}
			var delaysRaw = packetData.Slice(delaysEnd, memoriesEnd - delaysEnd);
			// Despite its name, this slice is the block of two bytes per group that starts at
			// delaysStart.
			var memoriesAll = packetData.Slice(delaysStart, memoriesStart - delaysStart);
			// Reinterprets each byte pair as one ushort in host byte order, so memoriesAll16[i]
			// spans bytes 2i and 2i+1 of the block.
			var memoriesAll16 = MemoryMarshal.Cast<byte, ushort>(memoriesAll);
			byte nodeID = packetData[2];
			byte dataID = radioPacket.Data[3];

			byte debugID = packetData[1];
			for (int i = 0; i < NumDebugItems; i++)
			{
				// The first byte of each item is the index. Bit 0 of byte 1 adds 256, so indices
				// range from 0 to 511, and the next four bytes are the value.
				int debugIndex = packetData[15 + i * 5] + (debugID & 1) * 256;
				var debugValueData = packetData.Slice(15 + i * 5 + 1, 4);
				var debugValue = debugValueData.GetUInt32();
				HandleDebugData(nodeID, debugIndex, debugValue, debugValueData, radioPacket);
			}

			// The mask selects how many pages of four groups can exist. For 16 groups, 15/4 = 3
			// and 3|1 = 3, giving pages 0–3. For 8 groups the mask is 1, and for 4 or fewer it is
			// 0, so only page 0 exists.
			var pageMask = (byte)((NumMemoryGroups - 1) / 4);
			pageMask |= (byte)(pageMask >> 1);
			// For example, dataID 6 gives 6^1 = 7, masked with 3 to give page 3, which with 16
			// groups means groups 12–15.
			var pageNumber = (byte)(((dataID ^ (dataID >> 2)) & pageMask));

			// Every known node receives the same global memory snapshot, stamped with the packet's
			// stopwatch time, whatever node sent it.
			foreach (var node in Nodes.Values)
			{
				for (int i = 0; i < NumMemoryGroups; i++)
				{
					// The two raw bytes of group i go to slots 2i and 2i+1; the 32-slot arrays
					// hold up to 16 groups.
					node.GlobalMemories[i * 2] = (memoriesAll[i * 2], radioPacket.StopwatchTimestamp);
					node.GlobalMemories[i * 2 + 1] = (memoriesAll[i * 2 + 1], radioPacket.StopwatchTimestamp);
				}

				for (int i = 0; i < 4; i++)
				{
					var bg = i + pageNumber * 4;
					// Stops on the last page when it holds fewer than four real groups.
					if (bg >= NumMemoryGroups)
						break;
					var mem = packetData.Slice(5 + i * 2, 2);
					node.GlobalMemoriesUnsafe[bg * 2] = (mem[0], radioPacket.StopwatchTimestamp);
					node.GlobalMemoriesUnsafe[bg * 2 + 1] = (mem[1], radioPacket.StopwatchTimestamp);
				}
			}

			// Packets from a node ID that is not in Nodes still update the shared arrays above but
			// change no per-node statistics.
			if (!Nodes.TryGetValue(nodeID, out var onlineNode))
				return;

			onlineNode.Feed(radioPacket);

			// The ushort values are written only to the sender's groups, unlike the byte arrays
			// above.
			for (int i = 0; i < NumMemoryGroups; i++)
			{
				onlineNode.MemoryGroups[i].Memories = memoriesAll16[i];
			}
		}
	}

	public class OnlineNode : ReactiveObject
	{
		public RadioNetwork Network { get; }

		public int NodeIndex { get; }

		public Subject<OnlineEvent> EventsSubject => Network.EventsSubject;
		private readonly ILogger<OnlineNode> _logger = Logging.GetLogger<OnlineNode>();

		private uint _rtc;

		public uint RTC
		{
			get => _rtc;
			set => this.RaiseAndSetIfChanged(ref _rtc, value);
		}

		/// <summary>
		/// Starts at -128 and moves toward real readings through the moving average in Feed.
		/// </summary>
		private double _rssiToPC = -128;

		public double RSSIToPC
		{
			get => _rssiToPC;
			set => this.RaiseAndSetIfChanged(ref _rssiToPC, value);
		}

		private long _rxPacketCount;

		/// <summary>
		/// Count of received packets
		/// (directly, not estimated by neighbours).
		/// </summary>
		public long RxPacketCount
		{
			get => _rxPacketCount;
			set => this.RaiseAndSetIfChanged(ref _rxPacketCount, value);
		}

		private DateTime _lastHeardDirectUTC;

		public DateTime LastHeardDirectUTC
		{
			get => _lastHeardDirectUTC;
			set => this.RaiseAndSetIfChanged(ref _lastHeardDirectUTC, value);
		}

		private SerialNumber _networkID;

		public SerialNumber NetworkID
		{
			get => _networkID;
			set => this.RaiseAndSetIfChanged(ref _networkID, value);
		}

		private SerialNumber _id;

		public SerialNumber ID
		{
			get => _id;
			set => this.RaiseAndSetIfChanged(ref _id, value);
		}

		private ushort _ioStatus;

		public ushort IOStatus
		{
			get => _ioStatus;
			set => this.RaiseAndSetIfChanged(ref _ioStatus, value);
		}

		private double? _temperatureDegreesCelsius;

		public double? TemperatureDegreesCelsius
		{
			get => _temperatureDegreesCelsius;
			set => this.RaiseAndSetIfChanged(ref _temperatureDegreesCelsius, value);
		}

		private double? _voltageVolts;

		public double? VoltageVolts
		{
			get => _voltageVolts;
			set => this.RaiseAndSetIfChanged(ref _voltageVolts, value);
		}

		private int? _warmStartCounter;

		public int? WarmStartCounter
		{
			get => _warmStartCounter;
			set => this.RaiseAndSetIfChanged(ref _warmStartCounter, value);
		}

		private BootyStartReason? _startReason;

		public BootyStartReason? StartReason
		{
			get => _startReason;
			set => this.RaiseAndSetIfChanged(ref _startReason, value);
		}

		private ushort _radioLink;

		public ushort RadioLink
		{
			get => _radioLink;
			set => this.RaiseAndSetIfChanged(ref _radioLink, value);
		}

		private ushort _simpleCANLink;

		public ushort SimpleCANLink
		{
			get => _simpleCANLink;
			set => this.RaiseAndSetIfChanged(ref _simpleCANLink, value);
		}

		/// <summary>
		/// 16 links in the node, but only actual nodes are used.
		/// </summary>
		public OnlineLink[] RawLinks { get; }

		/// <summary>
		/// Limits the 16 fixed links to the number of nodes actually in the network.
		/// </summary>
		public IEnumerable<OnlineLink> Links => RawLinks.Take(Network.NumNodes);

		public (byte Result, long Age)[] MyData { get; } = new(byte, long)[256];

		public (byte Result, long Age)[] SimpleCANMemoriesSafe { get; } = new (byte, long)[128];

		public (byte Result, long Age)[] SimpleCANMemoriesUnsafe { get; } = new (byte, long)[128];

		/// <summary>
		/// Holds two bytes for each of up to 16 memory groups, each stored with the stopwatch
		/// timestamp at which it was written.
		/// </summary>
		public (byte Result, long Age)[] GlobalMemories { get; } = new (byte, long)[32];

		public (byte Result, long Age)[] GlobalMemoriesUnsafe { get; } = new (byte, long)[32];

		public (byte Result, long Age)[] BlackChannelMemoriesSafe { get; } = new (byte, long)[32];

		public (byte Result, long Age)[] BlackChannelMemoriesUnsafe { get; } = new (byte, long)[32];

		public MemoryGroupInfo[] MemoryGroups { get; }

		public (byte Result, long Age)[] AuxInputs { get; } = new (byte, long)[32];

		public (byte Result, long Age)[] AuxOutputs { get; } = new (byte, long)[32];

		public List<OnlineStatusFlag> StatusFlags { get; } = new();

		public RadioChannelDiagnostics[] ChannelDiagnostics { get; } = RadioChannel.All
			.Select(c => new RadioChannelDiagnostics(c))
			.ToArray();

		private TimeSpan _timeSinceBoot;

		public TimeSpan TimeSinceBoot
		{
			get => _timeSinceBoot;
			set
			{
				// Raises the event before the field is overwritten so the message can show both
				// the old and the new value; a value that grows or stays the same raises none.
				if (value < _timeSinceBoot)
					EventsSubject?.OnNext(new(DateTime.Now, Network, this,
						$"Time since boot changed to a lower value: from {_timeSinceBoot} to {value}", LogLevel.Information));
				this.RaiseAndSetIfChanged(ref _timeSinceBoot, value);
			}
		}

		private ushort? _myMemoryGroupsMask;

		public ushort? MyMemoryGroupsMask
		{
			get => _myMemoryGroupsMask;
			set => this.RaiseAndSetIfChanged(ref _myMemoryGroupsMask, value);
		}

		private int? _myMemGroupsIndex;

		public int? MyMemGroupsIndex
		{
			get => _myMemGroupsIndex;
			set => this.RaiseAndSetIfChanged(ref _myMemGroupsIndex, value);
		}

		private int? _myMemGroupsNum;

		public int? MyMemGroupsNum
		{
			get => _myMemGroupsNum;
			set => this.RaiseAndSetIfChanged(ref _myMemGroupsNum, value);
		}

		private int? _distanceToMaster;

		public int? DistanceToMaster
		{
			get => _distanceToMaster;
			set => this.RaiseAndSetIfChanged(ref _distanceToMaster, value);
		}

		/// <summary>
		/// Compares UTC to UTC; the node times out after 5 seconds without a directly received
		/// packet.
		/// </summary>
		public bool IsTimedOut => (DateTime.UtcNow - LastHeardDirectUTC) > TimeSpan.FromSeconds(5);

		/// <summary>
		/// The node counts as offline only when it has timed out and every link from another live
		/// node whose From equals this index reports int.MaxValue. A null age counts as 0 and keeps
		/// the node online, while having no such links at all makes All return true.
		/// </summary>
		public bool IsOffline => IsTimedOut &&
		                         Network.Nodes.Values
			                         .SelectMany(n => n.Links.Where(l => !ReferenceEquals(l.Node, this) && !l.Node.IsTimedOut && l.From == NodeIndex))
			                         .All(l => l.MaxAgeMsCurrent.GetValueOrDefault() == int.MaxValue);

		private int _radioTimeoutCounter;

		public int RadioTimeoutCounter
		{
			get => _radioTimeoutCounter;
			set
			{
				// Any change is reported as an error, including the first change away from the
				// initial 0.
				if (value != _radioTimeoutCounter)
					EventsSubject?.OnNext(new(DateTime.Now, Network, this,
						$"Radio timeout counter changed from {_radioTimeoutCounter} to {value}", LogLevel.Error));
				this.RaiseAndSetIfChanged(ref _radioTimeoutCounter, value);
			}
		}

		private int? _gbcTimeoutCounter;

		public int? GBCTimeoutCounter
		{
			get => _gbcTimeoutCounter;
			set
			{
				// Because the value is nullable, the first change from null to a number also
				// raises an event.
				if (value != _gbcTimeoutCounter)
					EventsSubject.OnNext(new(DateTime.Now, Network, this,
						$"General black channel timeout counter changed from {_gbcTimeoutCounter} to {value}", LogLevel.Error));
				this.RaiseAndSetIfChanged(ref _gbcTimeoutCounter, value);
			}
		}

		private int? _simpleCANTimeoutCounter;

		public int? SimpleCANTimeoutCounter
		{
			get => _simpleCANTimeoutCounter;
			set
			{
				if (value != _simpleCANTimeoutCounter)
					EventsSubject.OnNext(new(DateTime.Now, Network, this,
						$"SimpleCAN timeout counter changed from {_simpleCANTimeoutCounter} to {value}", LogLevel.Error));
				this.RaiseAndSetIfChanged(ref _simpleCANTimeoutCounter, value);
			}
		}

		public int NodeNumber => NodeIndex + 1;

		private string _displayName;

		public string DisplayName
		{
			get => _displayName;
			set => this.RaiseAndSetIfChanged(ref _displayName, value);
		}

		public OnlineNode(RadioNetwork network, int nodeIndex)
		{
			Network = network;
			NodeIndex = nodeIndex;

			// Always builds 16 links and 16 memory groups whatever NumNodes or NumMemoryGroups is;
			// Links and NormalPacketNetwork.Feed use only the leading ones.
			RawLinks = Enumerable.Range(0, 16)
				.Select(n => new OnlineLink(this, n))
				.ToArray();

			MemoryGroups = Enumerable.Range(0, 16)
				.Select(i => new MemoryGroupInfo(this, i))
				.ToArray();

			// Recomputes the text whenever TimeSinceBoot changes. For example, 1 day 2:03:04 shows
			// as "1d 2h 3m 4s", and whole days are truncated.
			_timeSinceBootFormatted = this.WhenAnyValue(x => x.TimeSinceBoot)
				.Select(t => $"{(int)t.TotalDays}d {t.Hours}h {t.Minutes}m {t.Seconds}s")
				.ToProperty(this, x => x.TimeSinceBootFormatted);
		}

		private readonly ObservableAsPropertyHelper<string> _timeSinceBootFormatted;

		public string TimeSinceBootFormatted => _timeSinceBootFormatted.Value;

		public void Feed(RadioPacket radioPacket)
		{
			// Exponential moving average with weight 0.01. For example, from -128 a reading of -60
			// moves it to -128 + 68*0.01 = -127.32.
			RSSIToPC += (radioPacket.RSSI - RSSIToPC) * 0.01;
			LastHeardDirectUTC = radioPacket.TimestampUTC;
			RxPacketCount += 1;
		}
	}

	public class AntennaInfo
	{
		public int Index { get; }

		public AntennaInfo(int index)
		{
			Index = index;
		}
	}

	/// <summary>
	/// Holds one memory group's latest ushort value and maximum age for a node.
	/// </summary>
	public class MemoryGroupInfo : ReactiveObject
	{
		private int _maxAge;
		private ushort _getMemories;

		public OnlineNode Node { get; }

		public int Index { get; }

		public int MaxAge
		{
			get => _maxAge;
			set
			{
				// Warns only on a rise that ends above 50. For example, 40 to 60 warns, while 30
				// to 45 and 60 to 55 do not.
				if (value > _maxAge && value > 50)
					Node.EventsSubject.OnNext(new(DateTime.Now, Node.Network, Node,
						$"Memory group index {Index} MaxAge increased to {value} ms", LogLevel.Warning));

				this.RaiseAndSetIfChanged(ref _maxAge, value);
			}
		}

		public ushort Memories
		{
			get => _getMemories;
			set => this.RaiseAndSetIfChanged(ref _getMemories, value);
		}

		public MemoryGroupInfo(OnlineNode node, int index)
		{
			Node = node;
			Index = index;
		}
	}
}
