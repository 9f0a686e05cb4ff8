/*
 * Reports dead time on the link by comparing each packet's microsecond timestamp with the previous
 * packet's. A gap above 20 ms is printed with both frame numbers and 1-based node numbers; for
 * example, 1,000,000 then 1,025,500 µs prints 25.50ms.
 */
using Serial.Data;
using Serial.Data.Dsg;
using Serial.Data.V06.Dsg;

namespace Serial.V06;

public class MissingPacketsAnalyzer : INormalOpAnalyzer
{
    NormalOpPacket2? _prev;
    public MissingPacketsAnalyzer()
    { }

    public void Analyze(NormalOpPacket2 packet, RadioInfoNodes current, RadioInfoNodes prev, int realFrameNumber)
    {
        if (packet is null) throw new ArgumentNullException(nameof(packet));
        if (current is null) throw new ArgumentNullException(nameof(current));
        if (prev is null) throw new ArgumentNullException(nameof(prev));
        // The first packet only seeds _prev, because there is no earlier timestamp to compare
        // with.
        if (_prev == null)
        {
            _prev = packet;
            return;
        }
        double deltaMs = (packet.TimestampMicros - _prev.TimestampMicros) / 1000.0;
        if (deltaMs > 20.0)
        {
            Console.WriteLine($"[DeadTime] {deltaMs:f2}ms between frame {_prev.FrameNumber} N{_prev.NodeIndex + 1:d2} and frame {packet.FrameNumber} N{packet.NodeIndex + 1:d2}");
        }
        _prev = packet;
    }
}
