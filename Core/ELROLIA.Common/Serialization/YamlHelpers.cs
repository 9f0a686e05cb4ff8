/*
 * Shared YAML serializers and a deserializer that map property names to underscored keys.
 */
using YamlDotNet.Core;
using YamlDotNet.Serialization;
using YamlDotNet.Serialization.NamingConventions;


namespace ELROLIA.Common.Serialization;


public static class YamlHelpers
{
    public static readonly IDeserializer Deserializer = new DeserializerBuilder()
        .WithNamingConvention(UnderscoredNamingConvention.Instance)
        .Build();
    public static readonly ISerializer Serializer = new SerializerBuilder()
        .WithNamingConvention(UnderscoredNamingConvention.Instance)
        .Build();
    /// <summary>
    /// OmitNull leaves properties with null values out of the output, while Serializer keeps the
    /// default handling.
    /// </summary>
    public static readonly ISerializer SnakeSerializer = new SerializerBuilder()
        .WithNamingConvention(UnderscoredNamingConvention.Instance)
        .ConfigureDefaultValuesHandling(DefaultValuesHandling.OmitNull)
        .Build();
}
