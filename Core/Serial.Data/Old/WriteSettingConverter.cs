/*
 * Plugs WriteSetting into YamlDotNet as a single scalar. Reading consumes one scalar and runs
 * WriteSetting.Parse on it. Writing emits the setting's ToString text, which Parse reads back.
 */
using System;
using NullGuard;
using YamlDotNet.Core;
using YamlDotNet.Core.Events;
using YamlDotNet.Serialization;

namespace Serial.Data.Old
{
    public class WriteSettingConverter : IYamlTypeConverter
    {
        public bool Accepts(Type type)
        {
            return type == typeof(WriteSetting);
        }

        public object ReadYaml(IParser parser, Type type, ObjectDeserializer rootDeserializer)
        {
            // Only a scalar is accepted here. A mapping or sequence in its place makes Consume
            // throw.
            var scalar = parser.Consume<Scalar>();
            var parsedSettingWrite = WriteSetting.Parse(scalar.Value);
            return parsedSettingWrite ?? throw new InvalidOperationException();
        }

        public void WriteYaml(IEmitter emitter, object? value, Type type, ObjectSerializer serializer)
        {
            // A null value throws ArgumentNullException instead of being written as a YAML null.
            var setting = ((WriteSetting?)value) ?? throw new ArgumentNullException();
            emitter.Emit(new Scalar(setting.ToString()));
        }
    }
}
