/*
 * Converts duration text to TimeSpan for YAML, first trying the standard TimeSpan format and then
 * a number followed by a unit word such as ms, sec, min or hours; writing uses the standard format
 * so values read back through the first step.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using YamlDotNet.Core;
using YamlDotNet.Core.Events;
using YamlDotNet.Serialization;

namespace Util.Serialization.Yaml
{
	public class TimeSpanConverter : IYamlTypeConverter
	{
		/// <summary>
		/// IgnorePatternWhitespace drops the spaces in the pattern, so only \s? allows one optional
		/// blank between number and unit; the pattern is not anchored, so it can match inside
		/// longer text.
		/// </summary>
		private static readonly Regex TimeSpanRegex = new(
			@"(?<time> ([0-9]+[.,])? [0-9]+) \s? (?<type>[a-zA-Z]+)",
			RegexOptions.IgnorePatternWhitespace);

		/// <summary>
		/// Null or unparseable text gives false with TimeSpan.Zero; only FormatException is caught,
		/// so an overflowing value still throws.
		/// </summary>
		public static bool TryConvert(string timeSpanText, out TimeSpan result)
		{
			try
			{
				if (timeSpanText == null)
				{
					result = TimeSpan.Zero;
					return false;
				}
				result = Convert(timeSpanText);
				return true;
			}
			catch (FormatException)
			{
				result = TimeSpan.Zero;
				return false;
			}
		}

		public static TimeSpan Convert(string timeSpanText)
		{
			if (timeSpanText == null) throw new ArgumentNullException(nameof(timeSpanText), $"[NullGuard] {nameof (timeSpanText)} is null.");
			// TimeSpan.TryParse uses the current culture and handles forms like "00:01:30".
			if (TimeSpan.TryParse(timeSpanText, out var parsed))
				return parsed;

			var match = TimeSpanRegex.Match(timeSpanText);
			if (!match.Success)
			{
				throw new FormatException(
					$"Time specifier {timeSpanText} did not match regex. See {"https://regex101.com/r/14UCBR/3"}.");
			}

			// The comma is turned into a dot so "1,5 h" parses as 1.5 with the invariant culture,
			// giving 90 minutes.
			var timeText = match.Groups["time"].Value.Replace(',', '.');
			var time = double.Parse(timeText, CultureInfo.InvariantCulture);

			var type = match.Groups["type"].Value;
			// Units are matched case-insensitively through ToUpper; "M" means minutes, and an
			// unknown word such as "days" throws FormatException.
			return type.ToUpper() switch
			{
				"MS" => TimeSpan.FromMilliseconds(time),
				"MILLIS" => TimeSpan.FromMilliseconds(time),
				"MILLISECOND" => TimeSpan.FromMilliseconds(time),
				"MILLISECONDS" => TimeSpan.FromMilliseconds(time),

				"S" => TimeSpan.FromSeconds(time),
				"SEC" => TimeSpan.FromSeconds(time),
				"SECOND" => TimeSpan.FromSeconds(time),
				"SECONDS" => TimeSpan.FromSeconds(time),

				"M" => TimeSpan.FromMinutes(time),
				"MIN" => TimeSpan.FromMinutes(time),
				"MINUTE" => TimeSpan.FromMinutes(time),
				"MINUTES" => TimeSpan.FromMinutes(time),

				"H" => TimeSpan.FromHours(time),
				"HOUR" => TimeSpan.FromHours(time),
				"HOURS" => TimeSpan.FromHours(time),

				_ => throw new FormatException($"Time specifier {timeSpanText} did not match regex."),
			};
		}

		public bool Accepts(Type type)
		{
			if (type == null) throw new ArgumentNullException(nameof(type), $"[NullGuard] {nameof (type)} is null.");
			return type == typeof(TimeSpan);
		}
            
		public object ReadYaml(IParser parser, Type type)
		{
			if (parser == null) throw new ArgumentNullException(nameof(parser), $"[NullGuard] {nameof (parser)} is null.");
			if (type == null) throw new ArgumentNullException(nameof(type), $"[NullGuard] {nameof (type)} is null.");
			string scalar = parser.Consume<Scalar>().Value;
			object result = Convert(scalar);
			return result ?? throw new InvalidOperationException(
				$"[NullGuard] Return value of method 'System.Object {GetType ().FullName}::{nameof (ReadYaml)}(YamlDotNet.Core.IParser,System.Type)' is null.");
		}

		public void WriteYaml(IEmitter emitter, object value, Type type)
		{
			if (emitter == null) throw new ArgumentNullException(nameof(emitter), $"[NullGuard] {nameof (emitter)} is null.");
			if (value == null) throw new ArgumentNullException(nameof(value), $"[NullGuard] {nameof (value)} is null.");
			if (type == null) throw new ArgumentNullException(nameof(type), $"[NullGuard] {nameof (type)} is null.");
			var span = (TimeSpan) value;
			// TimeSpan.ToString gives the constant format, e.g. "01:30:00" for 90 minutes.
			emitter.Emit(new Scalar(null!, null!, span.ToString()));
		}
	}
}
