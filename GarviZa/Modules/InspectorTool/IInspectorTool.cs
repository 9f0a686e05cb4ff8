using System.Collections;
using Gemini.Framework.Inspector;
using Gemini.Framework.Layout;
using Gemini.Framework.Tools;
using Util.Inspection;

namespace GarviZa.Modules.InspectorTool;

/// <summary>
/// Tool window showing editable properties of the selected object.
/// </summary>
public interface IInspectorTool : ITool, ILayoutItem
{
    /// <summary>
    /// Set to TRUE to disable editing of properties from the inspector (values are still editable from other UI).
    /// </summary>
    bool ReadOnlyOverride { get; set; }

    /// <summary>
    /// Clears the inspector and removes selected object.
    /// </summary>
    void Clear();

    /// <summary>
    /// Use reflection to determine inspectable members.
    /// </summary>
    void Inspect(object obj);

    /// <summary>
    /// Use inspect definition provided by the IInspectable interface.
    /// </summary>
    void Inspect(IInspectable inspectable);

    /// <summary>
    /// Inspect provided inspectors.
    /// </summary>
    void Inspect(IEnumerable<IInspectorMember> inspectors);
}
