/*
 * YamlDotNet converter that reads and writes JTVersion values as a single scalar, using the
 * JTVersion string constructor on input and ToString on output.
 */
using System;
using Util.Versioning;
using YamlDotNet.Core;
using YamlDotNet.Core.Events;
using YamlDotNet.Serialization;

namespace Util.Serialization.Yaml
{
	public class JTVersionConverter : IYamlTypeConverter
	{
		public bool Accepts(Type type)
		{
			if (type == null) throw new ArgumentNullException(nameof(type), $"[NullGuard] {nameof (type)} is null.");
			// The comparison is exact type equality, not assignability.
			return type == typeof(JTVersion);
		}

		public object ReadYaml(IParser parser, Type type)
		{
			if (parser == null) throw new ArgumentNullException(nameof(parser), $"[NullGuard] {nameof (parser)} is null.");
			if (type == null) throw new ArgumentNullException(nameof(type), $"[NullGuard] {nameof (type)} is null.");
			// Consume throws if the next event is not a scalar, so a mapping or sequence in place
			// of a version fails here.
			string scalar = parser.Consume<Scalar>().Value;
			object result = new JTVersion(scalar);
			return result ?? throw new InvalidOperationException(
				$"[NullGuard] Return value of method 'System.Object {GetType ().FullName}::{nameof (ReadYaml)}(YamlDotNet.Core.IParser,System.Type)' is null.");
		}

		public void WriteYaml(IEmitter emitter, object value, Type type)
		{
			if (emitter == null) throw new ArgumentNullException(nameof(emitter), $"[NullGuard] {nameof (emitter)} is null.");
			if (value == null) throw new ArgumentNullException(nameof(value), $"[NullGuard] {nameof (value)} is null.");
			if (type == null) throw new ArgumentNullException(nameof(type), $"[NullGuard] {nameof (type)} is null.");
			var version = (JTVersion) value;
			// Anchor and tag are null, so the version is written as an untagged scalar.
			emitter.Emit(new Scalar(null!, null!, version.ToString()));
		}
	}
}
