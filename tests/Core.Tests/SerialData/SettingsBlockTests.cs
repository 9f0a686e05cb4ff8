using Newtonsoft.Json.Linq;
using Serial.Data.Old;
using Util;

namespace Core.Tests.SerialDataPart;

public class SettingsBlockTests
{
    [Fact]
    public void FixedPointMemberKeepsItsFraction()
    {
        // 0x00018000 as fp16.16 is 1.5; the two last bytes stand for the CRC.
        var definition = new SettingsBlockDefinition(
            JObject.Parse("{ typName: 'gains', nr: 0, defaultData: 'AIABAAAA', members: [['fp1616', '', 'gain', '', [0, 4]]] }"),
            "gains", "", 3, Sha1.CalculateSha1([1]));

        Assert.Equal(1.5, new SettingsBlock(definition).GetValue<double>("gain"));
    }
}
