using Caliburn.Micro;

namespace Gemini.Modules.ToolBars.ViewModels
{
	/// <summary>
	/// The shell's tool bar: the items ToolBarBuilder adds, shown while IsVisible.
	/// </summary>
	public class ToolBarViewModel : PropertyChangedBase, IToolBar
	{
		private bool _isVisible = true;

		public bool IsVisible
		{
			get => _isVisible;
			set => Set(ref _isVisible, value);
		}

		public IObservableCollection<ToolBarItemBase> Items { get; } = new BindableCollection<ToolBarItemBase>();
	}
}
