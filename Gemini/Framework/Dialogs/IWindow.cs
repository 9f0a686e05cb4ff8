/*
 * A window that can be shown and reports when it closes.
 */
using System;

namespace Gemini.Framework.Dialogs;

public interface IWindow
{
    event EventHandler Closed;
    void Show();
}
