namespace Util.Inspection.Attributes;

/// <summary>
/// プロパティを表示時に、フォルダ選択エディタを使用するよう指定します。
/// </summary>
public class InspectorFolderPickerAttribute : InspectorEditorAttribute
{

}
