/*
 * Declares the contracts the analyzers share. IAnalyzerCurrentState exposes the current packet in
 * its protobuf, raw and decoded forms, together with the current and previous node states.
 * INormalOpAnalyzer takes a decoded packet with both node snapshots and offers an optional
 * Summarize.
 */
using Protos.TestJigRunner;
using Serial.Data;
using Serial.Data.Dsg;

namespace Serial.V06;

public interface IAnalyzerCurrentState
{
	/// <summary>
	/// Default member that reads the sync from ProtoPacket, so implementers get it without writing
	/// it.
	/// </summary>
	public PktSync Sync => ProtoPacket.Sync;
	long CurrentPacketNumber { get; }
	ProtoRadioPkt ProtoPacket { get; }
	RadioPacket RadioPacket { get; }
	NormalOpPacket2 NormalRadioPacket { get; }
	RadioInfoNodes RadioStateCurrent { get; }
	RadioInfoNodes RadioStatePrevious { get; }
}

public interface INormalOpAnalyzer
{
	void Analyze(NormalOpPacket2 packet, RadioInfoNodes current, RadioInfoNodes prev, int realFrameNumber);

	/// <summary>
	/// Empty default, so analyzers without a summary need not declare one. TimingAnalyzer's public
	/// Summarize implements this member and runs when it is called through the interface.
	/// </summary>
	public void Summarize()
	{}
}
