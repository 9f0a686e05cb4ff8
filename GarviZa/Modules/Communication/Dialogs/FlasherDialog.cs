/*
 * Dialog that runs a firmware flash when it opens and shows progress for the flasher's nodes and
 * gateways. OnOpened starts RunWrapper in the background with the token from _cts. The cancel
 * button handler can signal that same token after the user confirms. When flashing ends,
 * RunWrapper reports the outcome unless CloseWhenComplete is set, clears IsRunning, and swaps the
 * cancel button for a close button. With CloseWhenComplete set, it closes the dialog itself.
 */
using Caliburn.Micro;

using Gemini.Framework.Async;
using Gemini.Framework.Dialogs;

using Microsoft.Extensions.Logging;

using ReactiveUI;

using GarviZa.Modules.ProjectManager;

using GarviZa.Properties;

using ELROLIA.Common.IO.Flashing;
using ELROLIA.Common.Util;

using System.Windows.Automation.Text;

using Util;

namespace GarviZa.Modules.Communication.Dialogs;

public class FlasherDialog : DialogBase
{
    /// <summary>
    /// Throws if read before the constructor assigns it; the constructor always sets it, so this
    /// only guards misuse.
    /// </summary>
    public FlasherBase Flasher { get => field ?? throw new InvalidOperationException(); }

    IDialogManager _dialogManager;

    /// <summary>
    /// Shared by the background run and the cancel handler; cancelling it is the only way the
    /// dialog stops an ongoing flash.
    /// </summary>
    CancellationTokenSource _cts;

    ProjectViewModel _project;

    public IObservableCollection<FlasherNodeBase> Nodes { get => field ?? throw new InvalidOperationException(); }
    public IObservableCollection<GatewayFlasherStatus> Gateways { get => field ?? throw new InvalidOperationException(); }
    /// <summary>
    /// Computed on every read and raises no change notification of its own.
    /// </summary>
    public bool AnyGateways => Gateways.Any();

    public bool IsRunning
    {
        get => field;
        set
        {
            if (field == value)
                return;
            field = value;
            NotifyOfPropertyChange(nameof(IsRunning));
        }
    }

    public bool CloseWhenComplete
    {
        get => field;
        set
        {
            if (field == value)
                return;
            field = value;
            NotifyOfPropertyChange(nameof(CloseWhenComplete));
        }
    }

    public FlasherDialog(ProjectViewModel project, FlasherBase flasher)
    {
        _dialogManager = IoC.Get<IDialogManager>();
        _cts = new CancellationTokenSource();
        Nodes = new BindableCollection<FlasherNodeBase>();
        Gateways = new BindableCollection<GatewayFlasherStatus>();
        Flasher = flasher;
        _project = project;

        Nodes.AddRange(Flasher.GetBindableNodes());
        Gateways.AddRange(Flasher.GetBindableGateways());

        BottomButtons.Add(new CancelButton());
    }

    protected override async Task<bool> ButtonClickedHandlerAsync(DialogButtonBase button)
    {
        if (button.IsCancel)
        {
            if (IsRunning)
            {
                // Choosing Cancel in this warning signals the token to stop flashing. Any other
                // answer returns false, so the base handler is skipped and flashing continues.
                var r = await _dialogManager.ShowWarningMessage(Resources.CancelUpdateMessage, DefaultButtonType.Cancel, DefaultButtonType.Yes);
                if (r.Result == DefaultButtonType.Cancel)
                {
                    await _cts.CancelAsync();
                }
                else
                {
                    return false;
                }
            }
        }

        // The base handler runs for every button except a declined cancel, including a confirmed
        // cancel, so the dialog can close while RunWrapper is still finishing.
        return await base.ButtonClickedHandlerAsync(button);
    }

    protected override void OnOpened()
    {
        // Runs in the background so opening does not wait. Errors from flashing are caught and
        // shown inside RunWrapper.
        RunWrapper(_cts.Token).FireAndForgetSafeAsync();
    }

    public async Task RunWrapper(CancellationToken ct)
    {
        IsRunning = true;
        try
        {
            var result = await Flasher.Flash(ct);
            // Success with CloseWhenComplete off shows an info message. Failure with it off lists
            // each failed node as one "ID: Status" line, so two failed nodes give two lines. With
            // CloseWhenComplete on, no message is shown.
            if (result.Success && CloseWhenComplete == false)
            {
                await _dialogManager.ShowInfoMessage(Resources.InfoFlasherCompletedSuccessfully);
            }
            else
            {
                if (CloseWhenComplete == false)
                {
                    string failedNodesString = string.Join("\n", result.NodeResults.Where(n => n.Success == false).Select(n => $"{n.ID.ToString()}: {n.Status.ToString()}"));
                    await _dialogManager.ShowInfoMessage(string.Format(Resources.ErrorFlasherFinishedWithErrors, failedNodesString));
                }
            }
        }
        catch (TaskCanceledException)
        {
        }
        catch (OperationCanceledException)
        {
        }
        catch (Exception e)
        {
            await _dialogManager.ShowErrorMessage(string.Format(Resources.ErrorDuringUpdate, e.ToString()));
        }
        // Reached after success, failure, cancellation or a shown error, so the dialog always
        // leaves its running state and offers a close button.
        IsRunning = false;
        BottomButtons.Clear();
        BottomButtons.Add(new CloseButton());

        // Marks the single close button as clicked before closing, so the close behaves as if the
        // user had pressed it.
        if (CloseWhenComplete == true)
        {
            // trigger a close
            ClickedButton = BottomButtons.Single();
            await TryCloseAsync().ConfigureAwait(true);
        }
    }
}
