using System.Collections;
using System.Reflection;
using Serial.Dalsavel;
using Serial.Data.Dsg;

namespace Core.Tests.SerialPart;

/// <summary>
/// Slices a request is cut into when it is tunnelled to a device over radio.
/// </summary>
public class CynotoRadioTunnelerTests
{
    // The slices the tunneler would send for an EchoExt request, as (data, counter) pairs.
    private static List<(byte[] Data, byte Counter)> Slices(int extLength, out byte[] packed)
    {
        var req = new CynotoRequestEchoExt { ExtData = new byte[extLength] };
        var slices = (IEnumerable)typeof(CynotoRadioTunneler).GetMethod("SliceRequest", BindingFlags.NonPublic | BindingFlags.Instance)!
            .Invoke(new CynotoRadioTunneler(null!), [req])!;
        packed = new byte[req.TotalLength + 1];
        packed[0] = 0xFF;
        req.Pack(packed.AsSpan(1));
        return slices.Cast<object>().Select(s => ((byte[])s.GetType().GetProperty("Data")!.GetValue(s)!, (byte)s.GetType().GetProperty("TxCounterEtc")!.GetValue(s)!)).ToList();
    }

    [Fact]
    public void EachAckedSliceGetsItsOwnCounter()
    {
        // Main packet, two full slices of 90 and a last one with counter 0.
        Assert.Equal(new byte[] { 0x11, 0x12, 0x13, 0 }, Slices(200, out _).Select(s => s.Counter));
    }

    [Fact]
    public void LastExtensionByteIsSentInAFinalSliceWithCounterZero()
    {
        // 87 extension bytes and their 4-byte checksum leave one byte after a full slice of 90.
        var slices = Slices(87, out byte[] packed);

        Assert.Equal(packed, slices.SelectMany(s => s.Data));
        Assert.Equal(0, slices[^1].Counter);
    }
}
