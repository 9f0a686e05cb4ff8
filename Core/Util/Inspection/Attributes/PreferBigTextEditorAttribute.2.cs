namespace Util.Inspection.Attributes;

/// <summary>
/// プロパティを表示時に、 TextBox などを使用するよう指定します。
/// </summary>
public class PreferBigTextEditorAttribute : InspectorEditorAttribute
{
    /// <summary>
    /// インスタンスを初期化します。
    /// </summary>
    public PreferBigTextEditorAttribute()
    {

    }
}
