/*
 * Adds no members to InspectorEditorAttribute, so the attribute's type is its only data.
 */
namespace Util.Inspection.Attributes;

public class PreferBigTextEditorAttribute : InspectorEditorAttribute
{
}
