/*
 * A dialog shown asynchronously that raises Closed when it closes.
 */
using System;
using System.Threading.Tasks;

namespace Gemini.Framework.Dialogs
{
    public interface IDialog
    {
        event EventHandler Closed;
        Task ShowDialogAsync();
    }
}
