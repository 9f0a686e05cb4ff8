using System.Collections;
using System.IO.Ports;
using System.Reflection;
using System.Runtime.CompilerServices;
using Core.Tests.SerialDataPart;
using Serial.Dalsavel;
using Serial.Data.Dsg;
using Serial.Data.Structs;
using Serial.V06;
using Util;

namespace Core.Tests.SerialPart;

/// <summary>
/// Slices a request is cut into when it is tunnelled to a device over radio, and the answer
/// put together from the slices that come back.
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

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public async Task AnswerIsReadOnlyOnceAllItsSlicesHaveCome(bool typed)
    {
        using var line = new PseudoTerminal();
        var target = SerialNumber.FromActual(1234);
        using var tunneler = new CynotoRadioTunneler(DongleOn(line.PortName)) { Target = target, CommandTimeout = TimeSpan.FromSeconds(1) };
        // The device echoes 200 bytes of 0x55: its main packet, then the extension data in slices
        // of 90, all acked but the last.
        byte[] frame = CynotoAnswerTests.EchoExtFrame(Enumerable.Repeat((byte)0x55, 200).ToArray());
        byte[][] slices = [frame[..11], .. frame[11..].Chunk(90)];
        _ = ServeDongle(line.Device, new(slices.Select((s, i) => TunnelPacket(target, i == slices.Length - 1 ? 0 : 0x11 + i, s))));

        var ans = typed ? await tunneler.ReadAnswer<CynotoAnswerEchoExt>() : await tunneler.ReadAnswer();

        Assert.Equal(Enumerable.Repeat((byte)0x55, 200), ((CynotoAnsBaseExt)ans!).ExtData!);
    }

    // The dongle's own constructor raises DTR, which a pseudo-terminal refuses, so its port is set here.
    private static Dongle2 DongleOn(string portName)
    {
        var dongle = (Dongle2)RuntimeHelpers.GetUninitializedObject(typeof(Dongle2));
        typeof(Dongle2).GetField("_settings", BindingFlags.NonPublic | BindingFlags.Instance)!.SetValue(dongle, new DongleSettings());
        typeof(PortSalut).GetProperty("Port")!.SetValue(dongle, new SerialPort(portName, 115200));
        dongle.ReadTimeout = TimeSpan.FromSeconds(1);
        dongle.Port.Open();
        return dongle;
    }

    // A slice as the radio carries it: length, V7_MISC, subtype 0x66, target, counter, data, and
    // a CRC over all but the length byte.
    private static byte[] TunnelPacket(SerialNumber target, int counter, byte[] data)
    {
        byte[] pkt = [(byte)(data.Length + 9), 0x1A, 0x66, .. target.GetBytes(), (byte)counter, .. data, 0, 0];
        BitConverter.GetBytes(CRC.CRC16CCITT(pkt[1..^2])).CopyTo(pkt, pkt.Length - 2);
        return pkt;
    }

    // Plays the dongle: a poll (a TxRxPkt request without data) gets the next radio packet if
    // there is one, and anything else an empty reply.
    private static async Task ServeDongle(Stream line, Queue<byte[]> radio)
    {
        var rx = new List<byte>();
        var buf = new byte[256];
        int n;
        while ((n = await line.ReadAsync(buf)) > 0)
        {
            rx.AddRange(buf[..n]);
            // A request is the preamble, then command, length of the whole frame, data and CRC.
            for (int len; rx.Count >= 5 && rx.Count > (len = rx[3] | rx[4] << 8); rx.RemoveRange(0, 1 + len))
            {
                byte[] reply = [0, 0, 0, 0, 0, 0, .. len == 6 && radio.TryDequeue(out var pkt) ? pkt : []];
                await line.WriteAsync((byte[])[0xAA, .. new SerialPacket(0x1001, reply).Pack()]);
            }
        }
    }
}
