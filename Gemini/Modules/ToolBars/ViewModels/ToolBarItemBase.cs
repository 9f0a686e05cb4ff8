/*
 * Common base for tool bar item view models; it provides property-change notification.
 */
using Caliburn.Micro;

namespace Gemini.Modules.ToolBars.ViewModels
{
	public class ToolBarItemBase : PropertyChangedBase
	{
		public ToolBarItemBase()
		{
		}
	}
}
