/*
 * Unlabeled inspector entry that carries display text; unlike the separator, IsVisible starts
 * false until a caller sets it.
 */
using Util.Inspection;

namespace Gemini.Framework.Inspector.Inspectors
{
    public class TextLabelViewModel : IInspectorMember, IUnlabeledInspectorMember
    {
        public bool IsReadOnly { get; set; }
        public bool IsVisible { get; set; }
        public int InspectorSortOrder { get; set; }
        public string DisplayName { get; set; }
        public string Text { get; set; }
    }
}
