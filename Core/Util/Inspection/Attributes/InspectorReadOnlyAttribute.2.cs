/*
 * Puts the editor it is applied to into read-only mode through the IEditorModifier hook.
 */
using System;

namespace Util.Inspection.Attributes;

/// <summary>
/// プロパティを表示時に、読み取り専用にすることを指定します。
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class InspectorReadOnlyAttribute : Attribute, IEditorModifier
{
    /// <summary>
    /// エディタの修飾を行います。
    /// </summary>
    /// <param name="editor">修飾を行うエディタ</param>
    public void Modify(IEditor editor)
    {
        // A null editor throws instead of being skipped.
        if (editor == null) throw new ArgumentNullException(nameof(editor));
        editor.IsReadOnly = true;
    }
}
