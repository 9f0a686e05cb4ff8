/*
 * Shows dialogs by instance or by type, result dialogs whose awaited task yields a TResult, and
 * plain windows. It tracks the open dialogs with events for changes to the open flag and the
 * dialog set, and through IGuardShutdown answers whether shutdown may proceed.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Gemini.Framework.Dialogs;

public interface IDialogManager : IGuardShutdown
{
    event EventHandler IsDialogOpenChanged;
    event EventHandler DialogsChanged;

    bool IsDialogOpen { get; }
    IDialog CurrentDialog { get; }

    IEnumerable<IDialog> CurrentDialogs { get; }

    Task ShowDialogAsync(IDialog dialog);
    Task ShowDialogAsync<TDialog>() where TDialog : IDialog;

    Task<TResult> ShowResultDialogAsync<TResult>(IResultDialog<TResult> dialog);

    void ShowWindow(IWindow window);
}
