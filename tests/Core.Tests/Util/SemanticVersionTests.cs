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

    [Fact]
    public void TextThatIsNoVersionIsRefused()
    {
        Assert.False(SemanticVersion.TryParse("2.x", out _));
        Assert.Throws<FormatException>(() => new SemanticVersion(""));
    }
}
