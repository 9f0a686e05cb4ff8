/*
 * Holds flashing options that round-trip through YAML via the shared YamlHelpers serializer and
 * deserializer: global choices at the top, with per-node entries in NodesToFlash that can override
 * the bundle version, firmwares, logic and settings. Properties marked YamlIgnore carry
 * already-loaded objects and are never written to or read from YAML.
 * FlasherNodeOptions.UpdateSettings applies a node's named settings block onto a generated
 * StructWrapper by reflection, converting each YAML value to the target property's type. It
 * reports through a CRC32 of the wrapper's bytes, taken before and after, whether anything
 * changed.
 */
using System.Text.Json;
using ELROLIA.Common.Firmware;
using ELROLIA.Common.Util;
using Util.c3;
using Util.Generated;
using ELROLIA.Common.Serialization;
using YamlDotNet.Serialization;
using YamlDotNet.Serialization.NamingConventions;

namespace Util.Firmware;

public class FlasherOptions
{
    /// <summary>
    /// YAML key is "bincoll" instead of the name the naming convention would produce.
    /// </summary>
    [YamlMember(Alias = "bincoll")]
    public string? BinCollVersionOrGitHash { get; set; }
    public List<string>? Firmwares { get; set; }
    [YamlMember(Alias = "logic")]
    public string? Logic { get; set; }
    public ForceType? FlashFirmwareMode { get; set; } = ForceType.Auto;
    public ForceType? FlashLogicMode { get; set; } = ForceType.Auto;
    public int? RadioWorkingChannel { get; set; }
    public bool? CrcXorChannel { get; set; }
    /// <summary>
    /// Non-nullable, so it is always present after deserialization and defaults to false.
    /// </summary>
    public bool ReadoutDiagnostic { get; set; } = false;
    public List<long>? Ids { get; set; }
    public Dictionary<string, Dictionary<string, object>>? SettingsBlocks { get; set; }
    [YamlMember(Alias = "nodes")]
    public List<FlasherNodeOptions> NodesToFlash { get; set; } = [];

    /// <summary>
    /// Preloaded logic result; never serialized, so it is lost in a ToYaml/FromYaml round trip.
    /// </summary>
    [YamlIgnore] public C3ResultZip? LogicDirect { get; set; } = null;
    [YamlIgnore] public BinCollection? BinCollectionDirect { get; set; } = null;

    /// <summary>
    /// Throws rather than returning null, so callers always get a string.
    /// </summary>
    public string ToYaml()
    {
        return YamlHelpers.SnakeSerializer.Serialize(this) ?? throw new InvalidOperationException();
    }

    /// <summary>
    /// Throws when the deserializer yields null, for example on an empty document.
    /// </summary>
    public static FlasherOptions FromYaml(string yaml)
    {
        return YamlHelpers.Deserializer.Deserialize<FlasherOptions>(yaml) ??
               throw new InvalidOperationException();
    }
}

/// <summary>
/// Plain holder whose dictionaries start empty rather than null.
/// </summary>
public class FlasherOptionsNodeSettings
{
    public List<long>? Ids { get; set; }
    public Dictionary<string, object> General { get; set; } = [];
    public Dictionary<string, object> DisplayConnector { get; set; } = [];
}

public class FlasherNodeOptions
{
    public long Id { get; set; }
    /// <summary>
    /// If not set, use the global <see cref="FlasherOptions.BinCollVersionOrGitHash"/>.
    /// </summary>
    [YamlMember(Alias = "bincoll")]
    public string? BinCollVersionOrGitHash { get; set; }
    public List<string>? FirmwaresOverride { get; set; }
    [YamlMember(Alias = "logic")]
    public string? Logic { get; set; }
    public string? DisplayName { get; set; }
    public int? NodeIndex { get; set; }
    public List<long>? Ids { get; set; }

    [YamlMember(Alias = "settings")]
    public Dictionary<string, Dictionary<string, object>>? SettingsBlocks { get; set; }

    [YamlIgnore] public List<GatewayConfig>? GatewayConfigurationsToBeFlashed { get; set; }

    /// <summary>
    /// Parameterless form lets the YAML deserializer construct the object; it skips the ID check.
    /// </summary>
    public FlasherNodeOptions() { }

    /// <summary>
    /// Rejects IDs that SerialNumber.IsValid refuses.
    /// </summary>
    public FlasherNodeOptions(long id)
    {
        if (!SerialNumber.IsValid(id))
            throw new ArgumentException($"Bad ID: {id}");

        Id = id;
    }

    /// <summary>
    /// Lists are copied and settings are copied two dictionary levels deep, but the setting values
    /// themselves are shared. Gateway configs are rebuilt from their bytes, so editing a clone's
    /// config does not reach the original.
    /// </summary>
    public FlasherNodeOptions Clone() =>
        new FlasherNodeOptions()
        {
            Id = Id,
            Logic = Logic,
            DisplayName = DisplayName,
            NodeIndex = NodeIndex,
            Ids = Ids?.ToList(),
            BinCollVersionOrGitHash = BinCollVersionOrGitHash,
            FirmwaresOverride = FirmwaresOverride?.ToList(),
            GatewayConfigurationsToBeFlashed = GatewayConfigurationsToBeFlashed
                ?.Select(gw => new GatewayConfig(gw.ToArray(), 0))
                .ToList(),
            SettingsBlocks = this.SettingsBlocks
                ?.ToDictionary(b => b.Key, b => b.Value.ToDictionary())
        };

    /// <summary>
    /// If something failed it will return false, and the target data block MIGHT
    /// be partially updated. The caller with access to the unmodified block is
    /// expected to handle this and return the data to the original state.
    /// </summary>
    public bool UpdateSettings(string blockName, StructWrapper settingsBlock)
    {
        // Checksum of the raw bytes before any write; compared at the end to detect a change.
        var checksumBefore = CRC.CRC32(settingsBlock.Underlying.Span);
        // A missing dictionary or block name returns false before anything is written.
        if (SettingsBlocks is null || !SettingsBlocks.TryGetValue(blockName, out var setBlock))
        {
            return false;
        }

        // Keys are the runtime type's property names, so YAML keys must match them exactly, case
        // included.
        var properties = settingsBlock.GetType().GetProperties().ToDictionary(p => p.Name, p => p);

        foreach (var (prop, value) in setBlock)
        {
            // An unknown key aborts the update; settings applied earlier in the loop stay written.
            if (!properties.TryGetValue(prop, out var targetProp))
            {
                throw new InvalidOperationException(
                    $"The specified setting {prop} does not exist in settings block {blockName}.");
            }

            // Array members are recognised by the property's current value being an array wrapper,
            // not by the declared type.
            if (targetProp.GetValue(settingsBlock) is ArrayWrapperPreGeneric arr)
            {
                if (value is not System.Collections.IList list)
                {
                    throw new InvalidOperationException($"The setting {prop} should be a list.");
                }

                // Single throws unless the property type has exactly one generic argument.
                var arrayElementType = targetProp.PropertyType.GetGenericArguments().Single();
                if (arrayElementType is null || !arrayElementType.IsPrimitive ||
                    !typeof(IConvertible).IsAssignableFrom(arrayElementType))
                {
                    throw new InvalidOperationException(
                        $"The setting {prop} has an invalid type. Expected an array of numeric values.");
                }

                // Lengths must match exactly; for a member of length 4, a YAML list of 3 or 5
                // entries is rejected.
                if (list.Count != arr.ArrayLength)
                {
                    throw new InvalidOperationException(
                        $"Arrays must match the underlying settings block member length.");
                }

                var i = 0;
                // Elements are written in list order, at indices 0 to Count minus 1.
                foreach (var element in list)
                {
                    SetValueInternal(targetProp, element, arr, i++);
                }
            }
            else
            {
                var type = targetProp.PropertyType;
                // Enums and primitives implement IConvertible and pass; nested structs are
                // rejected here.
                if (!typeof(IConvertible).IsAssignableFrom(type))
                {
                    throw new InvalidOperationException(
                        $"The setting {prop} has an invalid type. Expected a numeric value.");
                }

                SetValueInternal(targetProp, value, settingsBlock);
            }
        }

        // Returns true only when the bytes come out changed. No change, or an error caught
        // by the caller, reads as false.
        return checksumBefore != CRC.CRC32(settingsBlock.Underlying.Span);
    }

    /// <summary>
    /// Writes one value either to a scalar property or, when index is given, to one element of the
    /// array wrapper passed as structure. Every failure inside, including the array checks, is
    /// rethrown as InvalidOperationException naming the value and setting.
    /// </summary>
    private void SetValueInternal(
        System.Reflection.PropertyInfo prop,
        object value,
        StructWrapper structure,
        int? index = null)
    {
        var propType = prop.PropertyType;
        try
        {
            if (propType.IsEnum)
            {
                // A string is parsed as an enum member name (case-sensitive); any other value is
                // taken as the numeric value.
                object enumValue =
                    value is string strValue ? Enum.Parse(propType, strValue) : Enum.ToObject(propType, value);
                if (index is { } i)
                {
                    if (structure is not ArrayWrapperPreGeneric arr)
                        throw new InvalidOperationException($"The property {prop.Name} is not an array.");
                    propType = propType.GetGenericArguments().Single();
                    arr.SetValue(enumValue, i);
                }
                else
                {
                    prop.SetValue(structure, enumValue);
                }
            }
            else
            {
                if (index is { } i)
                {
                    if (structure is not ArrayWrapperPreGeneric arr)
                        throw new InvalidOperationException($"The property {prop.Name} is not an array.");
                    // For arrays the target type is the element type, so the value is converted to
                    // that and not to the wrapper type.
                    propType = propType.GetGenericArguments().Single();
                    var val = Convert.ChangeType(value, propType);
                    arr.SetValue(val, i);
                }
                else
                {
                    // Convert.ChangeType throws on overflow, e.g. 300 into a byte property, which
                    // the catch below reports.
                    var val = Convert.ChangeType(value, propType);
                    prop.SetValue(structure, val);
                }
            }
        }
        catch (Exception e)
        {
            throw new InvalidOperationException(
                $"The value {value} in setting {prop.Name} is not convertible to type {propType.Name} (overflow or invalid type).",
                e);
        }
    }
}
