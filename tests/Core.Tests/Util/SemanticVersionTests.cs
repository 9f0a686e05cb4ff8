using Util;

namespace Core.Tests.UtilPart;

public class SemanticVersionTests
{
    [Theory]
    [InlineData("2.0.282-alpha", "2.0.282")]
    [InlineData("2.0.9", "2.0.10")]
    [InlineData("2.0.282-alpha.2", "2.0.282-alpha.10")]
    [InlineData("1.0", "1.0.0")]
    public void EarlierVersionSortsFirst(string earlier, string later)
    {
        Assert.True(new SemanticVersion(earlier) < new SemanticVersion(later));
        Assert.True(new SemanticVersion(later).CompareTo(new SemanticVersion(earlier)) > 0);
    }

    [Theory]
    [InlineData("v13pre1", "v13")]
    [InlineData("v13pretest", "v13")]
    [InlineData("v13", "v14pre1")]
    public void FirmwarePreReleaseSortsBeforeItsRelease(string earlier, string later)
    {
        Assert.True(new Util.Versioning.JTVersion(earlier) < new Util.Versioning.JTVersion(later));
        Assert.True(new ELROLIA.Common.Firmware.JTVersion(earlier) < new ELROLIA.Common.Firmware.JTVersion(later));
    }

    [Fact]
    public void TextThatIsNoVersionIsRefused()
    {
        Assert.False(SemanticVersion.TryParse("2.x", out _));
        Assert.Throws<FormatException>(() => new SemanticVersion(""));
    }
}
