using ELROLIA.Common.Firmware;
using ELROLIA.Common.Protos.MbdFile;
using Google.Protobuf;
using PartType = ELROLIA.Common.Protos.MbdFile.BinaryPart.Types.BinaryPartType;

namespace Core.Tests.ELROLIACommon;

public class FirmwareFileTests
{
    [Fact]
    public void SrecFileGivesTheImageBetweenItsRecords()
    {
        var srec = new SrecFile(new MemoryStream("S007000056312E3211\nS107100001020304DE\nS10510080506D7\nS9031000EC\n"u8.ToArray()));

        Assert.Equal(("V1.2", 0x1000u, 0x100Au), (srec.Header, srec.StartAddress, srec.EndAddress));
        Assert.Equal(new byte[] { 1, 2, 3, 4, 0xFF, 0xFF, 0xFF, 0xFF, 5, 6 }, srec.GetBytes());
        Assert.Throws<ArgumentException>(() => new SrecFile(["S007000056312E3211", "S107100001020304DF"]));
    }

    private static byte[] Mbd(params PartType[] parts)
    {
        var mbd = new MBD { SrcMajorId = 2, SrcMinorId = 8 };
        foreach (var part in parts)
            mbd.Parts.Add(new BinaryPart { BinPartType = part, Data = ByteString.CopyFrom(1, 2), DataHash = ByteString.CopyFrom((byte)part) });
        return mbd.ToByteArray();
    }

    [Fact]
    public void MbdFileTakesBootloaderAndFirmwareTogetherOnly()
    {
        var mbd = new MbdFile(new MemoryStream(Mbd(PartType.Bootloader, PartType.Firmware00, PartType.Firmware01)));

        Assert.Equal(new JTSoftwareID(2, 8), mbd.SoftwareID);
        Assert.True(mbd.HasPart(PartType.Firmware01));
        Assert.False(mbd.NeedUpdate(PartType.Bootloader, ByteString.CopyFrom((byte)PartType.Bootloader)));
        Assert.True(mbd.NeedUpdate(PartType.Firmware00, ByteString.CopyFrom(9)));
        Assert.Throws<FormatException>(() => new MbdFile(new MemoryStream(Mbd(PartType.Bootloader))));
    }
}
