/*
 * Lets YamlDotNet read and write JTVersion values as a single plain scalar. On read the text goes
 * to the JTVersion string constructor, and on write the value's ToString output is emitted.
 */
using System;
using ELROLIA.Common.Firmware;
using YamlDotNet.Core;
using YamlDotNet.Core.Events;
using YamlDotNet.Serialization;

namespace Util.Serialization.Yaml;

public class JTVersionConverter : IYamlTypeConverter
{
    public bool Accepts(Type type) =>
        type is not null ? type == typeof(JTVersion) : throw new ArgumentNullException(nameof(type));

    public object ReadYaml(IParser parser, Type type, ObjectDeserializer rootDeserializer)
    {
        if (parser is null) throw new ArgumentNullException(nameof(parser));
        if (type is null) throw new ArgumentNullException(nameof(type));
        if (rootDeserializer is null) throw new ArgumentNullException(nameof(rootDeserializer));

        // Consume throws if the next YAML event is not a scalar, so a mapping or sequence in place
        // of a version fails here.
        return new JTVersion(parser.Consume<Scalar>().Value);
    }

    public void WriteYaml(IEmitter emitter, object value, Type type, ObjectSerializer serializer)
    {
        if (emitter is null) throw new ArgumentNullException(nameof(emitter));
        if (type is null) throw new ArgumentNullException(nameof(type));
        if (serializer is null) throw new ArgumentNullException(nameof(serializer));

        // Accepts limits this converter to JTVersion, so the cast matches the type YamlDotNet
        // asked for.
        var version = (JTVersion)value;

        emitter.Emit(new Scalar(version.ToString()));
    }
}
