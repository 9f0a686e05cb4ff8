/*
 * Exposes a name together with the ToolboxLibraryDefinition it refers to.
 */
namespace GarviZa.Data;

public interface IToolboxLibraryDefinition
{
    string Name { get; }
    ToolboxLibraryDefinition Library { get; }
}
