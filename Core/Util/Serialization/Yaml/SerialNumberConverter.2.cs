/*
 * YamlDotNet converter that stores SerialNumber values as a scalar integer, parsing it with
 * long.Parse into SerialNumber.FromValue and writing it back with ToString.
 */
using System;
using YamlDotNet.Core;
using YamlDotNet.Core.Events;
using YamlDotNet.Serialization;

namespace Util.Serialization.Yaml
{
	public class SerialNumberConverter : IYamlTypeConverter
	{
		public bool Accepts(Type type)
		{
			if (type == null) throw new ArgumentNullException(nameof(type), $"[NullGuard] {nameof (type)} is null.");
			return type == typeof(SerialNumber);
		}

		public object ReadYaml(IParser parser, Type type)
		{
			if (parser == null) throw new ArgumentNullException(nameof(parser), $"[NullGuard] {nameof (parser)} is null.");
			if (type == null) throw new ArgumentNullException(nameof(type), $"[NullGuard] {nameof (type)} is null.");
			string scalar = parser.Consume<Scalar>().Value;
			// long.Parse uses the current culture and throws FormatException or OverflowException
			// for text that is not a 64-bit integer, such as hex or a word.
			object result = SerialNumber.FromValue(long.Parse(scalar));
			return result ?? throw new InvalidOperationException(
				$"[NullGuard] Return value of method 'System.Object {GetType ().FullName}::{nameof (ReadYaml)}(YamlDotNet.Core.IParser,System.Type)' is null.");
		}

		public void WriteYaml(IEmitter emitter, object value, Type type)
		{
			if (emitter == null) throw new ArgumentNullException(nameof(emitter), $"[NullGuard] {nameof (emitter)} is null.");
			if (value == null) throw new ArgumentNullException(nameof(value), $"[NullGuard] {nameof (value)} is null.");
			if (type == null) throw new ArgumentNullException(nameof(type), $"[NullGuard] {nameof (type)} is null.");
			var number = (SerialNumber) value;
			// Output relies on SerialNumber.ToString; reading it back needs that text to be a
			// plain integer for long.Parse.
			emitter.Emit(new Scalar(null!, null!, number.ToString()));
		}
	}
}
