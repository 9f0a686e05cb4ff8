/*
 * Reformats a JSON string with indentation by parsing it into a document and writing it back
 * through an indenting writer.
 */
using System.Text.Json;

namespace Util;

public static class JsonHelpers
{
    public static string ToIndentedJson(string json)
    {
        //
        // https://stackoverflow.com/questions/4580397/json-formatter-in-c-sharp
        //
        if (json == null) throw new ArgumentNullException(nameof(json));
        // Parse throws JsonException on malformed input, so only valid JSON reaches the writer.
        using var jDoc = JsonDocument.Parse(json);
        using MemoryStream mStream = new MemoryStream();
        using Utf8JsonWriter writer = new Utf8JsonWriter(mStream, new JsonWriterOptions {Indented = true, SkipValidation = true});
        jDoc.WriteTo(writer);
        // Flush must come before rewinding, or bytes still buffered in the writer would be missing
        // from the stream.
        writer.Flush();
        mStream.Seek(0, SeekOrigin.Begin);
        // StreamReader decodes UTF-8 by default, which matches what Utf8JsonWriter wrote.
        return new StreamReader(mStream).ReadToEnd()
               ?? throw new InvalidOperationException("Unexpected null result");

    }
}
