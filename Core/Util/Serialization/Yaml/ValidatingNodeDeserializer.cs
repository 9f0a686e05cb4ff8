/*
 * Wraps another YAML node deserializer and runs DataAnnotations validation on every object it
 * produces, so values breaking their attribute constraints fail during deserialization.
 */
using System;
using System.ComponentModel.DataAnnotations;
using YamlDotNet.Core;
using YamlDotNet.Serialization;

namespace Util.Serialization.Yaml
{
	public class ValidatingNodeDeserializer : INodeDeserializer
	{
		private readonly INodeDeserializer _nodeDeserializer;

		public ValidatingNodeDeserializer(INodeDeserializer nodeDeserializer)
		{
			_nodeDeserializer = nodeDeserializer
								?? throw new ArgumentNullException(nameof(nodeDeserializer));
		}
            
		public bool Deserialize(IParser parser, Type expectedType,
			Func<IParser, Type, object?> nestedObjectDeserializer,
			out object? value, ObjectDeserializer rootDeserializer)
		{
			if (parser == null) throw new ArgumentNullException(nameof(parser), $"[NullGuard] {nameof (parser)} is null.");
			if (expectedType == null) throw new ArgumentNullException(nameof(expectedType), $"[NullGuard] {nameof (expectedType)} is null.");
			if (nestedObjectDeserializer == null) throw new ArgumentNullException(nameof(nestedObjectDeserializer), $"[NullGuard] {nameof (nestedObjectDeserializer)} is null.");
			// When the inner deserializer declines the node, false is returned without validation
			// so YamlDotNet moves on to its next node deserializer.
			if (_nodeDeserializer.Deserialize(parser, expectedType, nestedObjectDeserializer, out value, rootDeserializer))
			{
				var validationContext = new ValidationContext(value, null, null);
				// With validateAllProperties true every annotated property is checked, and the
				// first failure throws ValidationException out of the whole Deserialize call.
				Validator.ValidateObject(value, validationContext, true);
				return true;
			}
			return false;
		}
	}
}
