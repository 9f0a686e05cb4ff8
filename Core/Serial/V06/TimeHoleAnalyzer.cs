/*
 * Reports gaps between consecutive packets longer than 200 ms, using the packet timestamps. The
 * only state is the previous timestamp. It is held per instance, so each ProtoPktsAnalyzer keeps
 * its own.
 */
using System;
using Google.Protobuf;
using Protos.TestJigRunner;
using Serial.Data.V06.Dsg;
using Serial.V06;

namespace Serial.V06
{
	public class TimeHoleAnalyzer : IProtoPktAnalyzer
	{
		private DateTime _prevPktTimestamp = DateTime.MinValue;

		public void Analyze(ProtoNormalOpPacket packet, ProtoPktsAnalyzer state)
		{
			if (packet is null)
				throw new ArgumentNullException(nameof(packet));
			if (state is null)
				throw new ArgumentNullException(nameof(state));

			var pktTimestamp = packet.TimeStampUtc();
			// MinValue marks "no packet yet", so the first packet is only recorded and never
			// reported.
			if (_prevPktTimestamp.Equals(DateTime.MinValue))
				_prevPktTimestamp = packet.TimeStampUtc();

			else
			{
				// For example, timestamps 0.35 s apart print "Long silence before pkt: 0.35". A
				// negative gap is not reported but still replaces the stored timestamp.
				if (pktTimestamp - _prevPktTimestamp > TimeSpan.FromSeconds(0.2))
				{
					Console.WriteLine($"{packet.PrettyPrint()} | Long silence before pkt: {(pktTimestamp - _prevPktTimestamp).TotalSeconds:f2}");
				}

				_prevPktTimestamp = pktTimestamp;
			}
		}
	}
}
