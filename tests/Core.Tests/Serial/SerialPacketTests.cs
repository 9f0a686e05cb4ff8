using Serial;

namespace Core.Tests.SerialPart;

/// <summary>
/// Packets of the JT serial protocol that the V06 devices speak.
/// </summary>
public class SerialPacketTests
{
    [Fact]
    public void PacketReadBackFromItsBytesGivesCommandAndData()
    {
        byte[] raw = new SerialPacket(0x0102, [7, 8, 9]).Raw;

        Assert.Equal(new byte[] { 0xAA, 0x02, 0x01, 9, 0 }, raw[..5]);
        Assert.True(SerialPacket.TryCreate(raw, out var packet));
        Assert.Equal(0x0102, packet.Command);
        Assert.Equal(new byte[] { 7, 8, 9 }, packet.Data);
    }

    [Theory]
    [InlineData(6)]  // payload byte: CRC no longer matches
    [InlineData(3)]  // length
    [InlineData(0)]  // preamble
    public void DamagedPacketIsRefused(int damagedByte)
    {
        byte[] raw = new SerialPacket(0x0102, [7, 8, 9]).Raw;
        raw[damagedByte] ^= 0x10;

        Assert.False(SerialPacket.TryCreate(raw, out _));
    }

    [Fact]
    public void V06FrameWithTooShortLengthIsRefused()
    {
        // command 0x0101, then a length of 2, which cannot hold the header and CRC
        byte[] raw = [0x01, 0x01, 0x02, 0x00, 0x00, 0x00];

        Assert.False(new Serial.V06.SerialPacket().Unpack(raw));
    }

    [Fact]
    public void ChecksumsGiveTheirStandardCheckValues()
    {
        ReadOnlySpan<byte> check = "123456789"u8;
        Assert.Equal(0xCBF43926u, Util.CRC.CRC32Std(check));
        Assert.Equal(0x4B37, Util.CRC.CRC16(check));
        Assert.Equal(0x31C3, Util.CRC.CRC16CCITT(check));
        Assert.Equal(0x21CF02u, Util.CRC.CRC24(0xB704CE, check));
        Assert.Equal(0x0376E6E7u, Util.CRC.CRC32SimpleCAN(check, uint.MaxValue));
        Assert.Equal(0xC8F0, Util.CRC.Fletcher16("abcde"u8));
        Assert.Equal(0xF04FC729u, Util.CRC.Fletcher32("abcde"u8));
    }

    [Fact]
    public void ReplyArrivingInPiecesIsReadWhole()
    {
        var port = new TricklingPort(new SerialPacket(0x0102, [7, 8, 9]).Raw);
        using var device = new SSPDevice(port);

        var reply = device.Read();

        Assert.Equal(0x0102, reply.Command);
        Assert.Equal(new byte[] { 7, 8, 9 }, reply.Data);
    }

    /// <summary>
    /// A port that hands out its bytes one at a time, as a serial line may.
    /// </summary>
    private sealed class TricklingPort(byte[] incoming) : ISerialPort
    {
        private readonly Queue<byte> _incoming = new(incoming);
        public string PortName => "test";
        public int WriteTimeout { get; set; } = 100;
        public int ReadTimeout { get; set; } = 1000;
        public bool IsOpen => true;
        public int BytesToRead => _incoming.Count;
        public Stream BaseStream => Stream.Null;
        public void Open() { }
        public void Close() { }
        public void Flush() { }
        public void Write(byte[] bytes) { }
        public byte[] Read() => [(byte)ReadByte()];
        public int Read(byte[] buffer, int offset, int count)
        {
            if (count == 0 || _incoming.Count == 0) return 0;
            buffer[offset] = _incoming.Dequeue();
            return 1;
        }
        public int ReadByte() => _incoming.Count == 0 ? throw new TimeoutException() : _incoming.Dequeue();
        public void Dispose() { }
    }
}
