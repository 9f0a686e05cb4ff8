using NullGuard;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Util;

/// <summary>
/// Represents a mapping of an entire byte array using one or more <see cref="DataMapMember"/>s (Either a value or a struct).
/// </summary>
public class DataMap : DataMapStruct
{
    [NullGuard(ValidationFlags.None)] public DataMap(string name, int totalSize) : base(null, name, 0, totalSize, null)
    {
    }

    /// <summary>
    /// The root exports only its size and children; its name is not part of the JSON.
    /// </summary>
    public override JToken ToJson()
    {
        return new JObject
        {
            ["totSize"] = TotalSize,
            ["items"] = new JArray(Children.Select(x => x.ToJson()))
        };
    }

    public string Render([NullGuard(ValidationFlags.Arguments)] byte[] data)
    {
        // Only shorter arrays are rejected; a longer array is accepted and bytes beyond TotalSize
        // are not checked here.
        if (data.Length < TotalSize)
        {
            throw new ArgumentException("Data must be exactly the same length.");
        }
        var dmRenderer = new DataMapRenderer(this, data);
        return dmRenderer.Render()
                         .ToString();
    }
}
