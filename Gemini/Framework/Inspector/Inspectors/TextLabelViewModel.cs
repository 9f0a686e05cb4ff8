/*
 * Unlabeled inspector member holding a display text; no property has an initializer, so IsVisible
 * starts false.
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
