/*
 * A dialog button with a non-null label, default and cancel roles, a clickable state, a Click
 * method and a Clicked event.
 */
using System;
using elrolia.Util.Annotations;

namespace Gemini.Framework.Dialogs
{
    public interface IDialogButton
    {
        [NotNull]
        string Text { get; }
        event EventHandler Clicked;
        bool IsDefault { get; }
        bool IsCancel { get; }
        bool CanClick { get; }

        void Click();
    }
}
