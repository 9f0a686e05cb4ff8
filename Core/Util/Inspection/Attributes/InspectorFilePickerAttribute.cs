/*
 * Selects a file-picker inspector editor, with an optional default extension and filter, both left
 * null when omitted.
 */
namespace Util.Inspection.Attributes;

public class InspectorFilePickerAttribute : InspectorEditorAttribute {
    public string? DefaultExt { get; }

    public string? Filter { get; }

    public InspectorFilePickerAttribute(string? defaultExt = null, string? filter = null)
    {
        DefaultExt = defaultExt;
        Filter = filter;
    }
}
