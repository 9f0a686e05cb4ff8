/*
 * Builds the shared YAML serializer and deserializer with camelCase names and the SerialNumber,
 * JTVersion and TimeSpan converters; the deserializer also wraps object deserialization with
 * validation, and DeserializeMany reads every document of a multi-document string.
 */
using System.Collections.Generic;
using System.IO;
using YamlDotNet.Core;
using YamlDotNet.Core.Events;
using YamlDotNet.Serialization;
using YamlDotNet.Serialization.NamingConventions;
using YamlDotNet.Serialization.NodeDeserializers;

namespace Util.Serialization.Yaml
{
	public static class YamlHelpers
	{
		/// <summary>
		/// Each access returns a new builder, so callers can extend it without changing the shared
		/// instances; ValidatingNodeDeserializer replaces ObjectNodeDeserializer and receives it as
		/// the inner deserializer.
		/// </summary>
		public static DeserializerBuilder DeserializerBuilder =>
			new DeserializerBuilder()
				.WithNamingConvention(CamelCaseNamingConvention.Instance)
				.WithTypeConverter(new SerialNumberConverter())
				.WithTypeConverter(new JTVersionConverter())
				.WithTypeConverter(new TimeSpanConverter())
				.WithNodeDeserializer(inner => new ValidatingNodeDeserializer(inner),
					s => s.InsteadOf<ObjectNodeDeserializer>()) ??
			throw new System.InvalidOperationException(
				"[NullGuard] Return value of property 'YamlDotNet.Serialization.DeserializerBuilder Util.Serialization.Yaml.YamlHelpers::DeserializerBuilder()' is null.");

		/// <summary>
		/// Null properties are omitted from output.
		/// </summary>
		public static SerializerBuilder SerializerBuilder =>
			new SerializerBuilder()
				.WithNamingConvention(CamelCaseNamingConvention.Instance)
				.ConfigureDefaultValuesHandling(DefaultValuesHandling.OmitNull)
				.WithTypeConverter(new SerialNumberConverter())
				.WithTypeConverter(new JTVersionConverter())
				.WithTypeConverter(new TimeSpanConverter()) ??
			throw new System.InvalidOperationException(
				"[NullGuard] Return value of property 'YamlDotNet.Serialization.SerializerBuilder Util.Serialization.Yaml.YamlHelpers::SerializerBuilder()' is null.");

		/// <summary>
		/// Built once in the static constructor; being public and writable, reassigning them
		/// changes every later user.
		/// </summary>
		public static IDeserializer Deserializer;
		public static ISerializer Serializer;

		static YamlHelpers()
		{
			Deserializer = DeserializerBuilder.Build();
			Serializer = SerializerBuilder.Build();
		}

		public static IEnumerable<T> DeserializeMany<T>(this IDeserializer deserializer, string input)
		{
			if (deserializer == null) throw new System.ArgumentNullException(nameof(deserializer), $"[NullGuard] {nameof (deserializer)} is null.");
			if (input == null) throw new System.ArgumentNullException(nameof(input), $"[NullGuard] {nameof (input)} is null.");
			var results = new List<T>();
			var parser = new Parser(new StringReader(input));

			if (parser.TryConsume<StreamStart>(out _))
			{
				// Each Deserialize call consumes one whole document through its DocumentEnd, so
				// the loop stops at StreamEnd: "a: 1\n---\na: 2" yields two items and empty input
				// none.
				while (parser.Current is DocumentStart)
				{
					var result = deserializer.Deserialize<T>(parser);
					results.Add(result);
				}
			}

			return results ?? throw new System.InvalidOperationException(
				"[NullGuard] Return value of method 'System.Collections.Generic.IEnumerable`1<T> Util.Serialization.Yaml.YamlHelpers::DeserializeMany(YamlDotNet.Serialization.IDeserializer,System.String)' is null.");
		}
	}
}
