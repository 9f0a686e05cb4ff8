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
}
