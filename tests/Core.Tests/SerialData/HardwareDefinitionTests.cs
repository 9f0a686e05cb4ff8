using Serial.Data;
using Serial.Data.Old;
using Util.Serialization.Yaml;

namespace Core.Tests.SerialData;

public class HardwareDefinitionTests
{
    /// <summary>
    /// The bundled hardware definitions, read as DefsManager installs and parses them, hold the
    /// hardware the program knows.
    /// </summary>
    [Fact]
    public void BundledHardwareDefinitionsParse()
    {
        using var resource = typeof(IDefsManager).Assembly.GetManifestResourceStream("Serial.Data.hwdefs.yaml");
        Assert.NotNull(resource);

        var defs = YamlHelpers.Deserializer.Deserialize<YamlHwDefDoc>(new StreamReader(resource).ReadToEnd()).hardwares
            .Select(d => new HardwareDefinition(d.name, d.id, d.cpu1, d.cpu2));

        Assert.Equal(
            FirmwareDataHelper.HardwareDefinitions.Values.Select(d => (d.Identifier, d.ProdDataValue, d.CPU1SoftwareID, d.CPU2SoftwareID)),
            defs.Select(d => (d.Identifier, d.ProdDataValue, d.CPU1SoftwareID, d.CPU2SoftwareID)));
    }
}
