/*
 * A dialog button with text, default and cancel flags, a CanClick guard, and a Click method
 * alongside a Clicked event.
 */
using System;

namespace Gemini.Framework.Dialogs;

public interface IDialogButton
{
    string Text { get; }
    event EventHandler Clicked;
    bool IsDefault { get; }
    bool IsCancel { get; }
    bool CanClick { get; }

    void Click();
}
