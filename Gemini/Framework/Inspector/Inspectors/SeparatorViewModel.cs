/*
 * Unlabeled inspector member that carries only the common member state; IsVisible starts true.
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
