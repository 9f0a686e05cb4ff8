/*
 * Base Caliburn.Micro screen for layout items, adding selection state and a close command. The
 * command runs CloseAsync, which asks the screen to close through TryCloseAsync, with
 * RelayExceptionHandler given to the AsyncCommand. IsSelected raises a change notification only
 * when its value actually changes.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Caliburn.Micro;
using Gemini.Framework.Async;
using Gemini.Framework.Commands;
using JetBrains.Annotations;

namespace Gemini.Framework.Layout
{
	[UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
	public abstract class LayoutItemBase : Screen, ILayoutItem
	{
	    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	    private readonly ICommand _closeCommand;
	    public virtual ICommand CloseCommand => _closeCommand;

	    bool _isSelected;

		protected LayoutItemBase()
		{
            // Created once here, so CloseCommand returns the same instance on every read unless a
            // subclass overrides it.
            _closeCommand = new AsyncCommand( CloseAsync , new RelayExceptionHandler() );
		}

        public bool IsSelected
		{
			get => _isSelected;
            set
			{
				if (_isSelected == value)
					return;

				_isSelected = value;
				NotifyOfPropertyChange(() => IsSelected);
			}
		}

        protected async Task CloseAsync()
	    {
	        await TryCloseAsync();
	    }
	}
}
