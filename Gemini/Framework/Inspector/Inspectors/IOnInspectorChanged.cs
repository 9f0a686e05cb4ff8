/*
 * Declares a single parameterless OnInspectorChanged callback for types that react to inspector
 * changes.
 */
namespace Gemini.Framework.Inspector.Inspectors;

public interface IOnInspectorChanged
{
    void OnInspectorChanged();
}
