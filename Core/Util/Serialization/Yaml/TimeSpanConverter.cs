/*
 * Reads durations written either in TimeSpan's own formats or as a number plus a unit word, such
 * as "1,5 min" or "250ms", and registers as YamlDotNet's converter for TimeSpan. Convert does the
 * parsing and is shared by TryConvert and ReadYaml. WriteYaml emits TimeSpan.ToString(), which
 * Convert reads back through its first branch.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using YamlDotNet.Core;
using YamlDotNet.Core.Events;
using YamlDotNet.Serialization;

namespace Util.Serialization.Yaml;

public class TimeSpanConverter : IYamlTypeConverter
{
    /// <summary>
    /// The number may have a decimal part using either '.' or ',', and at most one whitespace
    /// character may sit between the number and the unit. The pattern is not anchored, so a match
    /// anywhere in the text counts.
    /// </summary>
    private static readonly Regex TimeSpanRegex =
        new(@"(?<time> ([0-9]+[.,])? [0-9]+) \s? (?<type>[a-zA-Z]+)", RegexOptions.IgnorePatternWhitespace);

    /// <summary>
    /// Null input and format errors give false with TimeSpan.Zero. Other exceptions, such as an
    /// overflowing duration, still propagate.
    /// </summary>
    public static bool TryConvert(string timeSpanText, out TimeSpan result)
    {
        try
        {
            if (timeSpanText is null)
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
        if (timeSpanText is null) throw new ArgumentNullException(nameof(timeSpanText));

        // The built-in parse runs first, so a bare number is read as days: "5" becomes five days,
        // not five seconds.
        if (TimeSpan.TryParse(timeSpanText, out TimeSpan timeSpan)) return timeSpan;

        Match match = TimeSpanRegex.Match(timeSpanText);

        if (!match.Success)
            throw new FormatException(
                $"Time specifier {timeSpanText} did not match regex. See {"https://regex101.com/r/14UCBR/3"}.");

        // The comma is swapped for a point so parsing does not depend on the culture, e.g. "1,5
        // min" gives 1.5 and then 90 seconds.
        double num = double.Parse(match.Groups["time"].Value.Replace(',', '.'), CultureInfo.InvariantCulture);
        TimeSpan result;
        // Units are matched in upper case, so "Ms", "ms" and "MS" all mean milliseconds. A single
        // "M" means minutes.
        switch (match.Groups["type"].Value.ToUpper())
        {
            case "MS":
                result = TimeSpan.FromMilliseconds(num);
                break;
            case "MILLIS":
                result = TimeSpan.FromMilliseconds(num);
                break;
            case "MILLISECOND":
                result = TimeSpan.FromMilliseconds(num);
                break;
            case "MILLISECONDS":
                result = TimeSpan.FromMilliseconds(num);
                break;
            case "S":
                result = TimeSpan.FromSeconds(num);
                break;
            case "SEC":
                result = TimeSpan.FromSeconds(num);
                break;
            case "SECOND":
                result = TimeSpan.FromSeconds(num);
                break;
            case "SECONDS":
                result = TimeSpan.FromSeconds(num);
                break;
            case "M":
                result = TimeSpan.FromMinutes(num);
                break;
            case "MIN":
                result = TimeSpan.FromMinutes(num);
                break;
            case "MINUTE":
                result = TimeSpan.FromMinutes(num);
                break;
            case "MINUTES":
                result = TimeSpan.FromMinutes(num);
                break;
            case "H":
                result = TimeSpan.FromHours(num);
                break;
            case "HOUR":
                result = TimeSpan.FromHours(num);
                break;
            case "HOURS":
                result = TimeSpan.FromHours(num);
                break;
            // Letters that match the regex but name no known unit, such as "days", end here.
            default:
                throw new FormatException($"Time specifier {timeSpanText} did not match regex.");
        }

        return result;
    }

    public bool Accepts(Type type) =>
        type is not null ? type == typeof(TimeSpan) : throw new ArgumentNullException(nameof(type));

    public object ReadYaml(IParser parser, Type type, ObjectDeserializer rootDeserializer)
    {
        if (parser is null) throw new ArgumentNullException(nameof(parser));
        if (type is null) throw new ArgumentNullException(nameof(type));
        if (rootDeserializer is null) throw new ArgumentNullException(nameof(rootDeserializer));

        return Convert(parser.Consume<Scalar>().Value);
    }

    public void WriteYaml(IEmitter emitter, object value, Type type, ObjectSerializer serializer)
    {
        if (emitter is null) throw new ArgumentNullException(nameof(emitter));
        if (type is null) throw new ArgumentNullException(nameof(type));
        if (serializer is null) throw new ArgumentNullException(nameof(serializer));

        // ToString uses the constant format, e.g. 90 seconds becomes "00:01:30".
        var timeSpan = (TimeSpan)value;

        emitter.Emit(new Scalar(timeSpan.ToString()));
    }
}
