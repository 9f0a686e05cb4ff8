namespace Core.Tests.UtilPart;

/// <summary>
/// Unions that lay a byte view and a word view over a whole radio buffer.
/// </summary>
public class RadioBufferUnionTests
{
    // The byte set to 0xAB is the top byte of its word; the union's last word is still zero.
    private static void AssertViews(uint setByte, uint itsWord, uint lastWord)
    {
        Assert.Equal(0xABu, setByte);
        Assert.Equal(0xAB000000u, itsWord);
        Assert.Equal(0u, lastWord);
    }

    [Fact]
    public void ByteAndWordViewsSpanTheWholeBuffer()
    {
        var c2Rx = new Util.c2.RadioRxTotalBufferUnion();
        var c2Tx = new Util.c2.RadioTxTotalBufferUnion();
        var serialRx = new Serial.Dalsavel.Gen.RadioRxTotalBufferUnion();
        var serialTx = new Serial.Dalsavel.Gen.RadioTxTotalBufferUnion();
        var emulRx = new Util.c3.EmulInterface.RadioRxTotalBufferUnion();
        var emulTx = new Util.c3.EmulInterface.RadioTxTotalBufferUnion();
        var generatedRx = new ELROLIA.Common.Garvevex.Generated._main.RadioRxTotalBufferUnion();
        var generatedTx = new ELROLIA.Common.Dsg.Generated._main.RadioTxTotalBufferUnion();
        c2Rx.b.status = c2Tx.b.cmd2_tx_buf = serialRx.b.status = serialTx.b.cmd2_tx_buf = 0xAB;
        emulRx.b.status = emulTx.b.cmd2_tx_buf = generatedRx.b.status = generatedTx.b.cmd2_tx_buf = 0xAB;

        AssertViews(c2Rx.u8[111], c2Rx.u32[27], c2Rx.u32[60]);              // 244 bytes
        AssertViews(c2Tx.u8[111], c2Tx.u32[27], c2Tx.u32[60]);
        AssertViews(serialRx.u8[111], serialRx.u32[27], serialRx.u32[59]);  // 240 bytes
        AssertViews(serialTx.u8[111], serialTx.u32[27], serialTx.u32[59]);
        AssertViews(emulRx.u8[55], emulRx.u32[13], emulRx.u32[45]);         // 184 bytes
        AssertViews(emulTx.u8[55], emulTx.u32[13], emulTx.u32[45]);
        AssertViews(generatedRx.u8[55], generatedRx.u32[13], generatedRx.u32[45]);
        AssertViews(generatedTx.u8[55], generatedTx.u32[13], generatedTx.u32[45]);
    }
}
