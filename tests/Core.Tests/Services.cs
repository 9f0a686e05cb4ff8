using System.Runtime.CompilerServices;
using ELROLIA.Common.Framework;
using GarviZa.Data;
using GarviZa.Data.Logic;
using Microsoft.Extensions.Logging;
using Protos.GarviZa;
using SimpleInjector;

namespace Core.Tests;

/// <summary>
/// The project services in a container set up as the Bootstrapper sets it up, and a project as
/// NewProject and the new-node wizard leave it.
/// </summary>
public static class Services
{
    [ModuleInitializer]
    internal static void InitializeLogging() => Logging.EnsureLoggingInitialized(new LoggingOptions { MinimumLevel = LogLevel.Warning });

    private static readonly Lazy<Container> Container = new(() =>
    {
        var container = new Container();
        container.Options.DefaultLifestyle = Lifestyle.Singleton;
        container.Options.ResolveUnregisteredConcreteTypes = false;
        new ProjectRequiredServiceRegistrations().Register(container, [typeof(Project).Assembly]);
        container.Verify();
        return container;
    });

    public static T Get<T>() where T : class => Container.Value.GetInstance<T>();

    public static Project NewProject(int nodes = 1)
    {
        var project = new Project { Settings = new ProjectSettings { ProjectName = "Test", UserName = "Tester", RadioMode = ProjectNetworkRadioMode.V07XSmall } };
        for (int i = 1; i <= nodes; i++)
        {
            var node = new Node();
            node.Settings.NodeName = $"Node {i}";
            node.Settings.NodeType = NodeType.Txer;
            node.LogicContainer.Pages.Add(new LogicPage { Name = "Page 1" });
            project.Nodes.Add(node);
        }
        return project;
    }

    public static LogicGraph Graph(this Project project, int node = 0) => project.Nodes[node].LogicContainer.Pages.First().Logic;

    /// <summary>
    /// Adds a block as the toolbox drop does: created by the block factory, then added to the graph.
    /// </summary>
    public static T Add<T>(this LogicGraph graph) where T : LogicBlock
    {
        var block = Get<GarviZa.Data.Serialization.Logic.ILogicBlockFactory>().CreateBlockInstance<T>();
        graph.AddBlock(block);
        return block;
    }
}
