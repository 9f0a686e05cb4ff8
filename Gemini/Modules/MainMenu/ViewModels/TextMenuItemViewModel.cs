/*
 * Menu entry with fixed text and an optional icon; it has no command and no shortcut text, is
 * never checked and is always visible.
 */
using System;
using System.Windows.Input;
using NullGuard;

namespace Gemini.Modules.MainMenu.ViewModels
{
    public class TextMenuItemViewModel : StandardMenuItem
    {
        readonly string _text;

        public override string Text => _text;

        public override string Icon { get; }

        [AllowNull]
        public override string InputGestureText => null;

        [AllowNull]
        public override ICommand Command => null;

        public override bool IsChecked => false;

        public override bool IsVisible => true;

        public TextMenuItemViewModel(string text, string icon = null)
        {
            // Text is required, while a null icon is accepted and stored as null.
            if (text == null) throw new ArgumentNullException("text");
            _text = text;
            Icon = icon;
        }
    }
}
