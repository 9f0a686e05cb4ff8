/*
 * Checks each node reported in a packet for jumps in its per-peer loss counters between the
 * previous and current radio state snapshots. It prints at most one DLOSS line per node, on the
 * first slot whose counter rose by more than one. The two reusable lists are cleared and refilled
 * on every call, so no state carries from one call to the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Serial.Data;
using Serial.Data.Dsg;
using Serial.V06;
using Util;

namespace Serial.V06
{
	public class DLossCounterAnalyzer : INormalOpAnalyzer
	{
		private readonly List<byte[]> _nowLostPackets = new List<byte[]>();
		private readonly List<byte[]> _prevLostPackets = new List<byte[]>();

		public void Analyze(NormalOpPacket2 packet, RadioInfoNodes current, RadioInfoNodes prev, int realFrameNumber)
		{
			if (packet is null)
				throw new ArgumentNullException(nameof(packet));
			if (current is null)
				throw new ArgumentNullException(nameof(current));
			if (prev is null)
				throw new ArgumentNullException(nameof(prev));

			_nowLostPackets.Clear();
			_prevLostPackets.Clear();
			// Only the first NumNodes nodes are taken from each snapshot, so both lists hold the
			// same nodes in the same order for the zip below.
			_nowLostPackets.AddRange(current.nodes.Take(packet.NumNodes).Select(n => n.debug_data.structure.pktDLossCounter.ToArray()));
			_prevLostPackets.AddRange(prev.nodes.Take(packet.NumNodes).Select(n => n.debug_data.structure.pktDLossCounter.ToArray()));
			var nodeIndex = -1;
			foreach (var (prev_, now) in _prevLostPackets.Zip(_nowLostPackets))
			{
				nodeIndex++;
				if (nodeIndex >= packet.NumNodes)
					break;
				for (var i = 0; i < prev_.Length; i++)
				{
					// The bytes are promoted to int, so a counter wrapping from 255 to 0 gives
					// -255 and is skipped like any other drop.
					var diff = now[i] - prev_[i];
					// A rise of one is tolerated: for example 5 to 6 is skipped, while 5 to 7
					// gives a diff of 2 and is reported.
					if (diff <= 1)
						continue;

					var rssiSeen = current.nodes[nodeIndex].debug_data.structure.rssiInfo.Take(packet.NumNodes).Hexlify() ?? "";
					Console.WriteLine(
						$"DLOSS: N{nodeIndex + 1:d2} lost pkts: {string.Join(", ", now.Take(packet.NumNodes).Select(n => $"{n:d3}"))} timing: {packet.TimingInfo.Hexlify()}, rssi: {rssiSeen}");
					// Stops scanning this node's slots after the first report, so one node yields
					// at most one line per call.
					break;
				}
			}
		}
	}
}
