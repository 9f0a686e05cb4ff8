/*
 * Lets YamlDotNet read and write SerialNumber values as a single plain scalar, parsing the text as
 * a long on read and emitting ToString on write.
 */
using System;
using ELROLIA.Common.Util;
using YamlDotNet.Core;
using YamlDotNet.Core.Events;
using YamlDotNet.Serialization;

namespace Util.Serialization.Yaml;

public class SerialNumberConverter : IYamlTypeConverter
{
    public bool Accepts(Type type) =>
        type is not null ? type == typeof(SerialNumber) : throw new ArgumentNullException(nameof(type));

    public object ReadYaml(IParser parser, Type type, ObjectDeserializer rootDeserializer)
    {
        if (parser is null) throw new ArgumentNullException(nameof(parser));
        if (type is null) throw new ArgumentNullException(nameof(type));
        if (rootDeserializer is null) throw new ArgumentNullException(nameof(rootDeserializer));

        // long.Parse uses the current culture and throws FormatException for non-numeric text and
        // OverflowException beyond the long range. Consume throws first if the next event is not a
        // scalar.
        return new SerialNumber(long.Parse(parser.Consume<Scalar>().Value));
    }

    public void WriteYaml(IEmitter emitter, object value, Type type, ObjectSerializer serializer)
    {
        if (emitter is null) throw new ArgumentNullException(nameof(emitter));
        if (type is null) throw new ArgumentNullException(nameof(type));
        if (serializer is null) throw new ArgumentNullException(nameof(serializer));

        // Accepts limits this converter to SerialNumber, so the cast matches the type YamlDotNet
        // passed in.
        var sn = (SerialNumber)value;

        emitter.Emit(new Scalar(sn.ToString()));
    }
}
