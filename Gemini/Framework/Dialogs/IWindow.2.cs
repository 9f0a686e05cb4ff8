using System;

namespace Gemini.Framework.Dialogs
{
    /// <summary>
    /// A modeless window that can be shown and raises Closed when it closes.
    /// </summary>
    public interface IWindow
    {
        event EventHandler Closed;
        void Show();
    }
}
