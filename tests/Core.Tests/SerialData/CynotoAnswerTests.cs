using System.Buffers;
using Serial.Data.Dsg;
using CRC = Util.CRC;

namespace Core.Tests.SerialDataPart;

/// <summary>
/// Answers of the Cynoto protocol, read from the bytes a device sends.
/// </summary>
public class CynotoAnswerTests
{
    // FF, dst 1, len 8, cmd 7 (EchoExt), ext length, checksum, ext data, ext checksum.
    internal static byte[] EchoExtFrame(byte[] ext)
    {
        byte[] extLen = BitConverter.GetBytes((uint)ext.Length);
        ushort cs = CRC.Fletcher16(extLen, 1 | 8 << 8, 7);
        return [0xFF, 1, 8, 7, 0, .. extLen, (byte)cs, (byte)(cs >> 8), .. ext, .. BitConverter.GetBytes(CRC.Fletcher32(ext))];
    }

    [Fact]
    public void AnswerAfterOneWithBadExtDataIsRead()
    {
        byte[] bad = EchoExtFrame([1, 2, 3, 4]);
        bad[^1] ^= 0xFF;

        Assert.True(new SSPCynotoAnsFactory().TryReadAnswer(new ReadOnlySequence<byte>([.. bad, .. EchoExtFrame([5, 6])]), out var ans, out _));
        Assert.Equal(new byte[] { 5, 6 }, ans.ExtData);
    }

    [Fact]
    public void AnswerAfterAStrayStartByteIsRead()
    {
        // A 0xFF in the noise, whose length reaches into the answer, so its checksum fails.
        var bytes = new ReadOnlySequence<byte>([0xFF, 0, 6, 0, 0, .. EchoExtFrame([5, 6])]);

        Assert.True(new SSPCynotoAnsFactory().TryReadAnswer(bytes, out var ans, out _));
        Assert.Equal(new byte[] { 5, 6 }, ans.ExtData);
        Assert.True(new ELROLIA.Common.Dsg.Generated._main.SSPCynotoAnsFactory().TryReadAnswer(bytes, out var answer, out _));
        Assert.Equal(new byte[] { 5, 6 }, ((ELROLIA.Common.Dsg.CynotoAnsBaseExt)answer).ExtData);
    }
}
