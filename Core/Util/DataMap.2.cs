using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Util.Commands.Expressions;

namespace Util
{
    public class DataMap : DataMapStruct
    {
        /// <summary>
        /// The root map sits at address 0 with no parent, so member absolute addresses are offsets
        /// from the start of the buffer.
        /// </summary>
        public DataMap(string name, int totalSize) : base(null, name, 0, totalSize, null)
        {
            if (name == null) throw new ArgumentNullException(nameof(name));
        }

        public override JToken ToJson()
        {
            var output = new JObject();
            var children = new JArray(Children.Select(x => x.ToJson()));

            // The root writes only its size and items, not its name.
            output["totSize"] = TotalSize;
            output["items"] = children;

            return output ?? throw new InvalidOperationException();
        }

        /// <summary>
        /// Renders this map with the specified data.
        /// </summary>
        /// <param name="data">Data buffer to render with.</param>
        /// <returns>A string representing the data as defined by this map, with automatic value translations.</returns>
        public string Render(byte[] data)
        {
            if (data == null)
                throw new ArgumentNullException(nameof(data));

            // Only too-short buffers are rejected. A buffer longer than TotalSize passes this
            // check.
            if (data.Length < TotalSize)
                throw new ArgumentException($"Data must be exactly the same length.");

            var renderer = new DataMapRenderer(this, data);
            var output = renderer.Render();

            return output.ToString() ?? throw new InvalidOperationException();
        }
    }
}
