/*
 * A dialog shown by awaiting ShowDialogAsync, which holds its manager and raises Closed.
 */
using System;
using System.Threading.Tasks;

namespace Gemini.Framework.Dialogs;

public interface IDialog
{
    event EventHandler Closed;

    IDialogManager DialogManager { get; set; }

    Task ShowDialogAsync();
}
