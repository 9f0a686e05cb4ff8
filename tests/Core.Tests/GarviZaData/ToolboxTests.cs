using GarviZa.Data;
using GarviZa.Data.Logic;
using GarviZa.Data.Serialization;
using GarviZa.Data.Serialization.Logic;

namespace Core.Tests.GarviZaData;

public class ToolboxTests
{
    /// <summary>
    /// Every block of both toolbox libraries, created as a toolbox drop creates it, is saved and
    /// reopened unchanged.
    /// </summary>
    [Fact]
    public void EveryToolboxBlockIsPlacedAndReopened()
    {
        var factory = Services.Get<ILogicBlockFactory>();
        var converter = Services.Get<IProjectConverter>();
        var project = Services.NewProject();
        var items = new IToolboxLibraryDefinition[] { new V06(), new V07() }.SelectMany(l => l.Library.Categories).SelectMany(c => c.Items).ToList();
        foreach (var item in items)
            project.Graph().AddBlock(item.ObjectConstructor?.Invoke() as LogicBlock ?? factory.CreateBlockInstance(item.ObjectType));

        var saved = converter.Convert(project);
        var reopened = converter.Convert(saved);

        Assert.True(reopened.Success, reopened.Exception?.ToString());
        Assert.Equal(items.Count, reopened.Project.Blocks.Count());
        Assert.Equal(saved, converter.Convert(reopened.Project));
    }
}
