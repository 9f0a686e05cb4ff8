/*
 * Holds an optional default extension and file filter for a file-picker property editor; each is
 * stored exactly as passed and stays null when omitted.
 */
namespace Util.Inspection.Attributes;

public class InspectorFilePickerAttribute : InspectorEditorAttribute
{
    /// <summary>
    /// 拡張子を取得します。
    /// </summary>
    public string? DefaultExt { get; }
    /// <summary>
    /// フィルターを取得します。
    /// </summary>
    public string? Filter { get; }
    
    public InspectorFilePickerAttribute(string? defaultExt = null, string? filter = null)
    {
        DefaultExt = defaultExt;
        Filter = filter;
    }
}
