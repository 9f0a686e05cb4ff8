/*
 * For each packet, compares every peer timing value with the value stored for that reporting node
 * and peer. It prints a line when a timing exceeds 2 and another when a high timing drops back.
 * Packets with high timings are collected, and Summarize prints them once at the end.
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
	public class TimingAnalyzer : INormalOpAnalyzer
	{
		/// <summary>
		/// Indexed as [reporting node, peer]. Node indexes must be below 16 or the access throws.
		/// </summary>
		private readonly int[,] _prevTimings = new int[16, 16];
		private readonly List<NormalOpPacket2> _interestingPackets = new List<NormalOpPacket2>();

		public void Analyze(NormalOpPacket2 packet, RadioInfoNodes current, RadioInfoNodes prev, int realFrameNumber)
		{
			if (packet is null)
				throw new ArgumentNullException(nameof(packet));
			if (current is null)
				throw new ArgumentNullException(nameof(current));
			if (prev is null)
				throw new ArgumentNullException(nameof(prev));

			for (var otherNodeIndex = 0; otherNodeIndex < packet.NumNodes; otherNodeIndex++)
			{
				if (otherNodeIndex == packet.NodeIndex)
					continue;
				var newTiming = packet.GetTiming(otherNodeIndex);
				var prevTiming = _prevTimings[packet.NodeIndex, otherNodeIndex];
				// A packet is added once for each peer above 2, so it can appear several times in
				// the summary.
				if (newTiming > 2)
				{
					Console.WriteLine(
						$"[{packet.TimeStampUtc:T}.{packet.TimeStampUtc.Millisecond:d3}] TIMING: N{otherNodeIndex + 1:d2} -> N{packet.NodeIndex + 1:d2}: {newTiming}");
					_interestingPackets.Add(packet);
				}
				else if (newTiming < prevTiming && prevTiming > 2)
					Console.WriteLine(
						$"TIMING: {packet.TimeStampUtc:s} N{otherNodeIndex + 1:d2} -> {packet.NodeIndex + 1:d2}: {prevTiming}");

				// Stored on every pass, so the recovery message compares only adjacent packets
				// from the same reporting node.
				_prevTimings[packet.NodeIndex, otherNodeIndex] = newTiming;
			}
		}

		public void Summarize()
		{
			// Prints nothing at all when no packet had a high timing.
			if (!_interestingPackets.Any())
				return;

			Console.WriteLine("TIMING Summary:");
			Console.WriteLine($"Found {_interestingPackets.Count} interesting packets:");
			foreach (var pkt in _interestingPackets)
			{
				Console.WriteLine($"    [{pkt.TimeStampUtc:s}.{pkt.TimeStampUtc.Millisecond:d3}]  {pkt.RadioPacket.Data.Hexlify()}");
			}
		}
	}
}
