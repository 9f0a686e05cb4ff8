/*
 * Base class for dockable tool panes. Derived tools supply a preferred dock location and may
 * override the default size of 200 by 200. Show asks the shell from Caliburn.Micro's IoC container
 * to display the tool, while Hide only clears IsVisible.
 */
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Gemini.Framework.Commands;
using Gemini.Framework.Layout;
using Gemini.Modules.Shell;
using Caliburn.Micro;

namespace Gemini.Framework.Tools
{
    public abstract class Tool : LayoutItemBase, ITool
    {
        private ICommand _closeCommand;

        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public override ICommand CloseCommand => _closeCommand ?? (_closeCommand = new RelayCommand(Hide, CanHide));

        public virtual double PreferredWidth => 200;

        public virtual double PreferredHeight => 200;

        public abstract PaneLocation PreferredLocation { get; }

        bool _isVisible;
        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                // Skipping equal values keeps PropertyChanged from firing when visibility doesn't
                // change.
                if (_isVisible == value)
                    return;

                _isVisible = value;
                NotifyOfPropertyChange(() => IsVisible);
            }
        }

        private bool CanHide()
        {
            return false;
        }

        private void Hide()
        {
            IsVisible = false;
        }

        public void Show()
        {
            // Requires IoC to be configured with an IShell before Show is called.
            IShell shell = IoC.Get<IShell>();
            shell.ShowTool(this);
        }
    }
}
