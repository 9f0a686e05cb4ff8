/*
 * Tracks each node's per-peer maximum-lost-in-row values from one snapshot to the next and prints
 * a LOSTROW line for every slot whose value changed. Each change stamps LastTimeChangedUtc.
 * ResetRecommended combines that stamp with the latest copied values, so it reflects only the most
 * recent Analyze call.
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
	public class MaxLostInRowAnalyzer : INormalOpAnalyzer
	{
		private readonly List<byte[]> _nowLost = new List<byte[]>();
		private readonly List<byte[]> _prevLost = new List<byte[]>();
		/// <summary>
		/// Starts at MinValue, so before any change has been seen the ten-second condition below
		/// already holds.
		/// </summary>
		public DateTime LastTimeChangedUtc { get; private set; } = DateTime.MinValue;

		/// <summary>
		/// True once more than 10 s have passed without a change and any slot from the latest call
		/// is above 3, for example a node whose peer shows a value of 4.
		/// </summary>
		public bool ResetRecommended =>
			(DateTime.UtcNow - LastTimeChangedUtc).TotalMilliseconds > 10_000
			&& _nowLost.SelectMany(b => b).Any(b => b > 3);

		public void Analyze(NormalOpPacket2 packet, RadioInfoNodes current, RadioInfoNodes prev, int realFrameNumber)
		{
			if (packet is null)
				throw new ArgumentNullException(nameof(packet));
			if (current is null)
				throw new ArgumentNullException(nameof(current));
			if (prev is null)
				throw new ArgumentNullException(nameof(prev));

			_nowLost.Clear();
			_prevLost.Clear();
			_nowLost.AddRange(current.nodes.Take(packet.NumNodes).Select(n => n.debug_data.structure.maxLostInRow.ToArray()));
			_prevLost.AddRange(prev.nodes.Take(packet.NumNodes).Select(n => n.debug_data.structure.maxLostInRow.ToArray()));
			var nodeIndex = -1;
			foreach (var (prev_, now) in _prevLost.Zip(_nowLost))
			{
				nodeIndex++;
				if (nodeIndex >= packet.NumNodes)
					break;
				for (var i = 0; i < prev_.Length; i++)
				{
					var diff = now[i] - prev_[i];
					// Any change in either direction, a decrease included, is printed and
					// refreshes the timestamp.
					if (diff == 0)
						continue;

					Console.WriteLine(
						$"LOSTROW: N{nodeIndex + 1:d2} max lost in row: {now[i]}");
					LastTimeChangedUtc = DateTime.UtcNow;
				}
			}
		}
	}
}
