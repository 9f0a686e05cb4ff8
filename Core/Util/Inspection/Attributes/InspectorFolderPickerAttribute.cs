/*
 * Selects a folder-picker inspector editor for a property; it carries no settings.
 */
namespace Util.Inspection.Attributes;

public class InspectorFolderPickerAttribute : InspectorEditorAttribute;
