/*
 * Inspector entry with no label and no editable value, visible by default; all of its properties
 * are plain settable data.
 */
using Util.Inspection;

namespace Gemini.Framework.Inspector.Inspectors
{
    public class SeparatorViewModel : IInspectorMember, IUnlabeledInspectorMember
    {
        public bool IsReadOnly { get; set; }
        public bool IsVisible { get; set; } = true;
        public int InspectorSortOrder { get; set; }
        public string DisplayName { get; set; }
    }
}
