using Util;

namespace Core.Tests.UtilPart;

public class ValueTypeTests
{
    [Fact]
    public void TypedTimeSpanKeepsItsUnitApartFromItsLength()
    {
        Assert.NotEqual(TypedTimeSpan.FromSeconds(60), TypedTimeSpan.FromMinutes(1));
        Assert.True(TypedTimeSpan.FromSeconds(60) >= TypedTimeSpan.FromMinutes(1) && TypedTimeSpan.FromSeconds(60) <= TypedTimeSpan.FromMinutes(1));
        Assert.Equal(13, TypedTimeSpan.FromMilliseconds(12.6).RoundedToMillis().RoundedMillis);
    }

    [Fact]
    public void TimeSpanTextWithDecimalCommaKeepsItsFraction()
    {
        Assert.Equal(TimeSpan.FromSeconds(1.5), Util.Serialization.Yaml.TimeSpanConverter.Convert("1,5 s"));
    }

    [Theory]
    [InlineData(18, true)]
    [InlineData(17, false)]
    [InlineData(0, true)]
    public void SerialNumberNeedsItsCheckDigit(long value, bool valid)
    {
        Assert.Equal(valid, SerialNumber.IsValid(value));
        if (!valid) Assert.Throws<InvalidSerialNumberException>(() => new SerialNumber(value));
    }

    [Theory]
    [InlineData("a94a8fe5ccb19ba61c4c0873d391e987982fbbd3", true)]
    [InlineData("a94a8fe5ccb19ba61c4c0873d391e987982fbbd", false)]
    [InlineData("g94a8fe5ccb19ba61c4c0873d391e987982fbbd3", false)]
    public void Sha1ParsesFortyHexDigits(string text, bool valid)
    {
        Assert.Equal(valid, Sha1.TryParse(text, out var sha1));
        if (valid) Assert.Equal(Sha1.CalculateSha1("test"u8.ToArray()), sha1);
    }
}
