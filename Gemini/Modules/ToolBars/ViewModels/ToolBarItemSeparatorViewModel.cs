/*
 * Tool bar item with no data that the builder inserts between command groups.
 */
using Util;

namespace Gemini.Modules.ToolBars.ViewModels
{
	public class ToolBarItemSeparatorViewModel : ToolBarItemBase
	{
		public ToolBarItemSeparatorViewModel()
		{
		}
	}
}
