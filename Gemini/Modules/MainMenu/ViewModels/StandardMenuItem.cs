/*
 * Contract for an ordinary menu entry, with a read-only label, icon, shortcut text, command,
 * checked state and visible state for subclasses to supply.
 */
using System.Windows.Input;
using NullGuard;

namespace Gemini.Modules.MainMenu.ViewModels
{
    public abstract class StandardMenuItem : MenuItemBase
    {
        public abstract string Text { get; }

        public abstract string Icon { get; }

        public abstract string InputGestureText { get; }

        public abstract ICommand Command { get; }

        public abstract bool IsChecked { get; }

        public abstract bool IsVisible { get; }
    }
}
