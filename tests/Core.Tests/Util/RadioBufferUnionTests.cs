namespace Core.Tests.UtilPart;

/// <summary>
/// Unions that lay a byte view and a word view over a whole radio buffer.
/// </summary>
public class RadioBufferUnionTests
{
    [Fact]
    public void C2ReceiveBufferReadsByteByByte()
    {
        var union = new Util.c2.RadioRxTotalBufferUnion();
        union.b.status = 0xAB;     // byte 111, top byte of word 27
        union.b.crc = 0x12345678;  // last word, byte 240

        Assert.Equal(0xAB, (int)union.u8[111]);
        Assert.Equal(0xAB000000u, union.u32[27]);
        Assert.Equal(0x12345678u, union.u32[60]);
    }

    [Fact]
    public void C2TransmitBufferReadsByteByByte()
    {
        var union = new Util.c2.RadioTxTotalBufferUnion();
        union.b.cmd2_tx_buf = 0xAB;
        union.b.crc = 0x12345678;

        Assert.Equal(0xAB, (int)union.u8[111]);
        Assert.Equal(0xAB000000u, union.u32[27]);
        Assert.Equal(0x12345678u, union.u32[60]);
    }

    [Fact]
    public void SerialReceiveAndTransmitBuffersReadByteByByte()
    {
        var rx = new Serial.Dalsavel.Gen.RadioRxTotalBufferUnion();
        var tx = new Serial.Dalsavel.Gen.RadioTxTotalBufferUnion();
        rx.b.status = 0xAB;        // byte 111 of 240
        tx.b.cmd2_tx_buf = 0xAB;

        Assert.Equal(0xAB, (int)rx.u8[111]);
        Assert.Equal(0xAB000000u, rx.u32[27]);
        Assert.Equal(0xAB, (int)tx.u8[111]);
        Assert.Equal(0u, tx.u32[59]);
    }

    [Fact]
    public void EmulatorReceiveAndTransmitBuffersReadByteByByte()
    {
        var rx = new Util.c3.EmulInterface.RadioRxTotalBufferUnion();
        var tx = new Util.c3.EmulInterface.RadioTxTotalBufferUnion();
        rx.b.status = 0xAB;        // byte 55 of 184, top byte of word 13
        tx.b.cmd2_tx_buf = 0xAB;

        Assert.Equal(0xAB, (int)rx.u8[55]);
        Assert.Equal(0xAB000000u, rx.u32[13]);
        Assert.Equal(0xAB, (int)tx.u8[55]);
        Assert.Equal(0u, tx.u32[45]);
    }

    [Fact]
    public void GeneratedTransmitAndReceiveBuffersReadByteByByte()
    {
        var tx = new ELROLIA.Common.Dsg.Generated._main.RadioTxTotalBufferUnion();
        var rx = new ELROLIA.Common.Garvevex.Generated._main.RadioRxTotalBufferUnion();
        tx.b.cmd2_tx_buf = 0xAB;   // byte 55 of 184, top byte of word 13
        rx.b.status = 0xAB;

        Assert.Equal(0xAB, (int)tx.u8[55]);
        Assert.Equal(0xAB000000u, tx.u32[13]);
        Assert.Equal(0xAB, (int)rx.u8[55]);
        Assert.Equal(0u, rx.u32[45]);
    }
}
