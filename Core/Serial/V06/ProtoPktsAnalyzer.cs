/*
 * Runs every analyzer in its array on each packet, in array order, and passes itself in as shared
 * state. The parameterless constructor keeps the default pair of a timing analyzer and a time-hole
 * analyzer. The params constructor replaces that pair with the caller's list. The analyzers below
 * print a packet's pretty form when a timing value is high or when the memories change.
 */
using System;
using System.Linq;
using Google.Protobuf;
using Protos.TestJigRunner;
using Serial.Data.Dsg;
using Serial.Data.V06.Dsg;
using Serial.V06;

namespace Serial.V06
{
	public class ProtoPktsAnalyzer
	{
		private readonly IProtoPktAnalyzer[] _analyzers = new IProtoPktAnalyzer[] { new ProtoPktTimingAnalyzer(), new TimeHoleAnalyzer() };
		public IProtoPktAnalyzer[] Analyzers => _analyzers;

		public ProtoPktsAnalyzer(params IProtoPktAnalyzer[] analyzers)
		{
			if (analyzers is null)
				throw new ArgumentNullException(nameof(analyzers));

			// The array is copied, so later changes to the caller's array do not change which
			// analyzers run.
			_analyzers = analyzers.ToArray();
		}

		public ProtoPktsAnalyzer()
		{
		}

		public void Analyze(ProtoNormalOpPacket packet)
		{
			if (packet is null)
				throw new ArgumentNullException(nameof(packet));

			foreach (var analyzer in Analyzers)
				analyzer.Analyze(packet, this);
		}
	}

	public class ProtoPktTimingAnalyzer : IProtoPktAnalyzer
	{
		public void Analyze(ProtoNormalOpPacket packet, ProtoPktsAnalyzer state)
		{
			if (packet is null)
				throw new ArgumentNullException(nameof(packet));
			if (state is null)
				throw new ArgumentNullException(nameof(state));

			for (var otherNodeIndex = 0; otherNodeIndex < packet.NumNodes(); otherNodeIndex++)
			{
				// A node's own slot is skipped, so only timings toward its peers are checked.
				if (otherNodeIndex == packet.NodeIndex())
					continue;
				var newTiming = packet.GetTiming(otherNodeIndex);
				// The first peer with a timing above 3 prints the packet once, and the method
				// returns without checking the remaining peers.
				if (newTiming > 3)
				{
					Console.WriteLine(packet.PrettyPrint() + " (timing)");
					return;
				}
			}
		}
	}

	public class MemoriesChangedAnalyzer : IProtoPktAnalyzer
	{
		/// <summary>
		/// Starts as null, so the first packet's memories never compare equal and are always
		/// printed.
		/// </summary>
		private ByteString? _prevMems = null;

		public void Analyze(ProtoNormalOpPacket packet, ProtoPktsAnalyzer state)
		{
			if (packet is null)
				throw new ArgumentNullException(nameof(packet));
			if (state is null)
				throw new ArgumentNullException(nameof(state));

			if (!packet.Memories.Equals(_prevMems))
			{
				Console.WriteLine(packet.PrettyPrint());
				_prevMems = packet.Memories;
			}
		}
	}
}
