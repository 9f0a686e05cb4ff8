/*
 * Returns the IconInfo associated with a given Type.
 */
namespace GarviZa.Modules.Toolbox;

public interface ITypeIconLocator
{
    IconInfo GetIconForType(Type type);
}
