/*
 * Turns the root MessagePack dictionary of an older project file into a Project_DTO. Settings are
 * read first, then each node entry is loaded into its own Node_DTO and appended in enumeration
 * order. The same load context is handed to every node loader.
 */
using MsgPack;
using Protos.GarviZa;

namespace GarviZa.Data.Serialization.OldFormats;

public class OldProjectLoader
{
    public OldProjectLoadContext LoadContext { get; }
    public MessagePackObjectDictionary Dict { get; }

    public OldProjectLoader(OldProjectLoadContext loadContext, MessagePackObjectDictionary dict)
    {
        LoadContext = loadContext ?? throw new ArgumentNullException(nameof(loadContext));
        Dict = dict ?? throw new ArgumentNullException(nameof(dict));
    }

    public Project_DTO Load()
    {
        var project = new Project_DTO();

        LoadSettings(project);
        LoadNodes(project);

        return project;
    }

    private void LoadSettings(Project_DTO project)
    {
        var loader = new OldProjectSettingsLoader(Dict);
        loader.Load(project);
    }

    private void LoadNodes(Project_DTO project)
    {
        var nodes = Dict["nodes"];
        // The nodes key may hold a list or a map; for a map only its values are used and its keys
        // are dropped.
        IEnumerable<MessagePackObject> nodesList
            = nodes.IsList ? nodes.AsList() : nodes.AsDictionary().Values;

        foreach (var obj in nodesList)
        {
            var node = new Node_DTO();
            var dict = obj.AsDictionary();
            var loader = new OldNodeLoader(LoadContext, dict);
            loader.Load(node);
            project.Nodes.Add(node);
        }
    }
}
