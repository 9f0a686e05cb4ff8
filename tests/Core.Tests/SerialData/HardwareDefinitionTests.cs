using Serial.Data;
using Serial.Data.Old;
using Util.Serialization.Yaml;

namespace Core.Tests.SerialData;

public class HardwareDefinitionTests
{
    /// <summary>
    /// The bundled hardware definitions, read as DefsManager installs and parses them, each with a
    /// ProdDataValue of its own: DefsManager keys them by it, so a repeated one would replace another.
    /// </summary>
    [Fact]
    public void BundledHardwareDefinitionsParse()
    {
        using var resource = typeof(IDefsManager).Assembly.GetManifestResourceStream("Serial.Data.hwdefs.yaml");
        Assert.NotNull(resource);

        var defs = YamlHelpers.Deserializer.Deserialize<YamlHwDefDoc>(new StreamReader(resource).ReadToEnd()).hardwares
            .Select(d => new HardwareDefinition(d.name, d.id, d.cpu1, d.cpu2)).ToList();

        Assert.NotEmpty(defs);
        Assert.Equal(defs.Count, defs.DistinctBy(d => d.ProdDataValue).Count());
    }
}
