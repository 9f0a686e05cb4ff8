/*
 * Implements INormalOpAnalyzer with three 16-entry per-node arrays, one each for timestamps,
 * silence lengths and the time each silence happened. Analyze checks its three arguments for null
 * and then throws NotImplementedException.
 */
using System;
using Serial.Data;
using Serial.Data.Dsg;
using Serial.V06;

namespace Serial.V06
{
	public class RadioSilenceAnalyzer : INormalOpAnalyzer
	{
		private readonly DateTime[] _prevTimings = new DateTime[16];
		private readonly TimeSpan[] _maxSilence = new TimeSpan[16];
		private readonly DateTime[] _maxSilenceHappenedAt = new DateTime[16];

		public void Analyze(NormalOpPacket2 packet, RadioInfoNodes current, RadioInfoNodes prev, int realFrameNumber)
		{
			if (packet is null)
				throw new ArgumentNullException(nameof(packet));
			if (current is null)
				throw new ArgumentNullException(nameof(current));
			if (prev is null)
				throw new ArgumentNullException(nameof(prev));

			throw new NotImplementedException("Does not work?");
		}
	}
}
