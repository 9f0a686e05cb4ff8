/*
 * Defines the YAML shape of flash options. The fields shared by the top level and each node are in
 * the abstract base. The top level adds the node list and a list of serials. Each node adds its id
 * and an optional logic index. WithYaml deserialises the top-level type.
 */
using System.Collections.Generic;
using ELROLIA.Common.Serialization;
using YamlDotNet.Serialization;

namespace ELROLIA.Common.IO.Flashing;

// YAML OBJECT STRUCTURE
public abstract class FlasherOptionsYamlCommon
{
    /// <summary>
    /// Only members with an alias get a fixed key; the others follow the naming convention of
    /// YamlHelpers.
    /// </summary>
    [YamlMember(Alias = "bincoll")]
    public string Bincoll { get; set; }
    public List<string> Firmwares { get; set; }
    public string Logic { get; set; }
    public bool ForceFlashFirmware { get; set; }
    [YamlMember(Alias = "settings")]
    public Dictionary<string, Dictionary<string, object>> SettingsBlocks { get; set; }
  
    public string ToYaml() => YamlHelpers.Serializer.Serialize(this);
    /// <summary>
    /// This deserialises into FlasherOptions, not into a YAML options type.
    /// </summary>
    public static FlasherOptions FromYaml(string yaml) => YamlHelpers.Deserializer.Deserialize<FlasherOptions>(yaml);
}

public class FlasherOptionsYaml : FlasherOptionsYamlCommon
{
    [YamlMember(Alias = "nodes")]
    public List<YamlFlasherNodeOptions> NodesToFlash { get; set; } = new();
    [YamlMember(Alias = "id_settings")]
    public List<long> SerialNumbersSettings { get; set; }
}

public class YamlFlasherNodeOptions : FlasherOptionsYamlCommon
{
    public long Id { get; set; }
    /// <summary>
    /// Null makes WithYaml use the node's position in the nodes list.
    /// </summary>
    public int? LogicIndex { get; set; }
    [YamlMember(Alias = "id_settings")]
    public List<long> SerialNumbersSettings { get; set; }
}
