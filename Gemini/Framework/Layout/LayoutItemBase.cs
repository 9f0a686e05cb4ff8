/*
 * Base view model for layout items, built on Caliburn.Micro's Screen. It exposes a close command
 * that runs TryCloseAsync through an AsyncCommand. It also exposes a selection flag that raises
 * change notifications.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Caliburn.Micro;
using Gemini.Framework.Async;
using Gemini.Framework.Commands;

namespace Gemini.Framework.Layout
{
    public abstract class LayoutItemBase : Screen, ILayoutItem
    {
        /// <summary>
        /// The OnPropertyChanged form the subclasses call, raising PropertyChanged as NotifyOfPropertyChange does.
        /// </summary>
        protected void OnPropertyChanged(string propertyName) => NotifyOfPropertyChange(propertyName);

        /// <summary>
        /// Created once per instance in the constructor, so the base CloseCommand returns the same
        /// command object every time. Subclasses may override the property.
        /// </summary>
        readonly ICommand closeCommand;

        public virtual ICommand CloseCommand => closeCommand ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Windows.Input.ICommand Gemini.Framework.Layout.LayoutItemBase::CloseCommand()' is null.");

        bool _isSelected;

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                // Assigning the current value again raises no notification.
                if (_isSelected == value) return;
                _isSelected = value;
                NotifyOfPropertyChange(() => IsSelected);
            }
        }

        protected LayoutItemBase()
        {
            closeCommand = new AsyncCommand(CloseAsync, new RelayExceptionHandler());
        }

        protected async Task CloseAsync()
        {
            // TryCloseAsync leaves the outcome to the Screen's close guard and any conductor that
            // owns it, so the close can be declined.
            await TryCloseAsync();
        }
    }
}
