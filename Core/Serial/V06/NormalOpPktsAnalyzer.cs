/*
 * Feeds each packet to a list of analyzers, first turning the frame counter, which wraps by 256,
 * into a frame count that keeps growing. It keeps two radio-info snapshots: RadioInfo is updated
 * before the analyzers run and RadioInfoPrev after, so during a call the analyzers see the state
 * both with and without the current packet. Summarize asks every analyzer for its totals.
 */
using Util.Logging;
using Serial.Data;
using Serial.Data.Dsg;
using Serial.Data.V06.Dsg;
using System.Collections.Generic;
namespace Serial.V06;

public class NormalOpPktsAnalyzer
{
    public RadioInfoNodes RadioInfo { get; private set; } = new();
    public RadioInfoNodes RadioInfoPrev { get; private set; } = new();
    public int FrameOffset { get; private set; } = 0;
    public int PrevFrame { get; private set; } = 0;
    public int NumPacketsProcessed { get; private set; } = 0;
    public List<INormalOpAnalyzer> Analyzers => _analyzers;
    readonly List<INormalOpAnalyzer> _analyzers = new()
        {
            new TimingAnalyzer(),
        };

    public NormalOpPktsAnalyzer(params INormalOpAnalyzer[] analyzers)
    {
        if (analyzers is null) throw new ArgumentNullException(nameof(analyzers));
        // Passed analyzers replace the default TimingAnalyzer, and an empty call leaves no
        // analyzers at all.
        Analyzers.Clear();
        Analyzers.AddRange(analyzers);
    }

    public NormalOpPktsAnalyzer()
    {
    }

    public void Analyze(NormalOpPacket2 packet)
    {
        if (packet is null) throw new ArgumentNullException(nameof(packet));
        NumPacketsProcessed++;
        RadioInfo.Update(packet);
        int frameNumber = packet.FrameNumber;
        // Any drop in frame number counts as a wrap. With prev 255 and now 0, the offset becomes
        // 256 and the real frame is 256; landing on 3 instead also prints that frames were missed.
        if (frameNumber < PrevFrame)
        {
            if (frameNumber > 0)
                Console.WriteLine($"Missed frame at rollover {frameNumber}");
            FrameOffset += 256;
        }
        PrevFrame = frameNumber;
        int realFrameNumber = FrameOffset + frameNumber;
        foreach (var ana in Analyzers)
        {
            ana.Analyze(packet, RadioInfo, RadioInfoPrev, realFrameNumber);
        }
        RadioInfoPrev.Update(packet);
    }

    static readonly ILogger Log = Logging.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType!);

    public void Summarize()
    {
        Console.WriteLine("-- Packet analysis summary --");
        foreach (var item in Analyzers)
        {
            item.Summarize();
        }
    }
}
