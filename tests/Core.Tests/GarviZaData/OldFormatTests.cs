using System.Buffers;
using System.Text;
using GarviZa.Data.Exceptions;
using GarviZa.Data.Logic.Blocks;
using GarviZa.Data.Serialization;
using MessagePack;
using Protos.GarviZa;
using Util;

namespace Core.Tests.GarviZaData;

/// <summary>
/// Project files of the older MessagePack format, opened as ProjectManagerViewModel falls back to
/// them: LoadFromOldFormat, then Convert.
/// </summary>
public class OldFormatTests
{
    private readonly IProjectConverter _converter = Services.Get<IProjectConverter>();

    private static Dictionary<object, object> Map(params (object Key, object Value)[] entries) => entries.ToDictionary(e => e.Key, e => e.Value);

    private static Dictionary<object, object> Pin(int terminal) => Map(("terminal_number", terminal), ("on", 2), ("off", 0));

    private static Dictionary<object, object> Element(string type, int id, Dictionary<object, object> data) => Map(("type", type), ("id", id), ("x", 10 * id), ("y", 20), ("data", data));

    /// <summary>
    /// An old file as the old program wrote it: the project dictionary and its SHA-1.
    /// </summary>
    private static byte[] OldFile()
    {
        var node = Map(("version", 2), ("name", "Gate"), ("node_number", 1), ("serial_number", 18), ("node_type", 2), ("can_module", false),
            ("pages", new List<object> { Map(("name", ""),
                ("elements", new List<object> {
                    Element("EStopInput", 1, Map(("pins", new List<object> { Pin(1), Pin(2) }), ("startup_test", true), ("debounce_on", 10))),
                    Element("AND", 2, Map(("num_inputs", 2), ("function_type", 1))),
                    Element("OSSDOutput", 3, Map(("pins", new List<object> { Pin(11), Pin(12) }), ("enable_error", true), ("enable_feedback", false), ("enable_reset_error", false))),
                }),
                ("connections", new List<object> { new List<object> { 1, 0, 2, 0 }, new List<object> { 2, 0, 3, 0 } })) }));
        var project = Map(("version", 2), ("name", "Old"), ("organisation", "Org"), ("responsible_person", "Me"), ("description", ""),
            ("channel", 3), ("long_timeout_ms", 400), ("short_timeout_ms", 100), ("baud_rate", 250), ("nodes", new List<object> { node }));
        return new HashedMessagePackObject(Pack(project).ParseMessagePackBytes()).GetBytes();
    }

    private static byte[] Pack(object value)
    {
        var buffer = new ArrayBufferWriter<byte>();
        var writer = new MessagePackWriter(buffer);
        Write(ref writer, value);
        writer.Flush();
        return buffer.WrittenSpan.ToArray();
    }

    private static void Write(ref MessagePackWriter writer, object value)
    {
        switch (value)
        {
            case string s: writer.Write(s); break;
            case int i: writer.Write(i); break;
            case bool b: writer.Write(b); break;
            case List<object> list:
                writer.WriteArrayHeader(list.Count);
                foreach (var item in list) Write(ref writer, item);
                break;
            case Dictionary<object, object> map:
                writer.WriteMapHeader(map.Count);
                foreach (var (key, item) in map) { Write(ref writer, key); Write(ref writer, item); }
                break;
        }
    }

    [Fact]
    public void OldProjectFileOpens()
    {
        var result = _converter.Convert(_converter.LoadFromOldFormat(new MemoryStream(OldFile())));

        Assert.True(result.Success, result.Exception?.ToString());
        var project = result.Project;
        Assert.Equal(("Old", "Org", 3), (project.Settings.ProjectName, project.Settings.UserCompany, project.Settings.RadioChannel1.Channel));
        var node = Assert.Single(project.Nodes);
        Assert.Equal(("Gate", 18L, NodeHardwareType.Uc35, 1), (node.NodeName, node.Settings.SerialNumber.Value, node.Settings.HardwareType, node.NodeNumber));
        Assert.Equal(["EStop", "AND", "OSSDOutput"], project.Blocks.Select(b => b.GetType().Name));
        var estop = project.Blocks.OfType<EStop>().Single();
        Assert.True(estop.StartupTest);
        Assert.Equal(10, estop.FilterOn.RoundedMillis);
        Assert.Equal([1, 2], estop.PinCollection.Select(p => p.PinNumber));
        Assert.Same(estop, project.Blocks.OfType<AND>().Single().GetInput(0).Connection!.From.Block);
        Assert.Equal([11, 12], project.Blocks.OfType<OSSDOutput>().Single().PinCollection.Select(p => p.PinNumber));
    }

    [Fact]
    public void OldFileWhoseHashDoesNotMatchIsRefused()
    {
        var bytes = OldFile();
        int at = Encoding.ASCII.GetString(bytes).IndexOf("Gate", StringComparison.Ordinal);
        bytes[at] = (byte)'K';

        Assert.Throws<LoadProjectException>(() => _converter.LoadFromOldFormat(new MemoryStream(bytes)));
    }
}
