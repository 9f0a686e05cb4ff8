/*
 * Modal dialog that runs a radio firmware and configuration update over a dongle. The constructor
 * turns RadioFlashParams into a RadioFlasher with one node per serial number and pairs each node
 * with a view model. OnOpened starts Run, which awaits the flash and feeds overall progress into
 * TotalProgress and TotalProgressMessage. The Cancel button, closing and UserCancel all share the
 * Canceling flag and the FlashTask state so that only one confirmation prompt can be open. When
 * the flash ends, the Cancel button becomes Close and the dongle is disposed. A failure summary or
 * a success message follows, and on success the new channel is saved to the open project.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Gemini.Framework;
using Gemini.Framework.Dialogs;
using Microsoft.Win32;
using PropertyChanged;
using Serial;
using Serial.V06;
using GarviZa.Commands;
using GarviZa.Modules.AutomaticUpdate;
using GarviZa.Properties;
using Util;
using Util.Shared;
using CM = Caliburn.Micro;
using ILogger = Util.Logging.ILogger;

namespace GarviZa.Modules.Communication
{
    public class RadioFlasherDialog: DialogBase
    {
        private readonly IDialogManager _dialogManager;
        private readonly RadioFlashParams _params;

        /// <summary>
        /// Null until Run starts the flash; CanCloseAsync, the button handler and UserCancel all
        /// decide their behaviour from its completion state.
        /// </summary>
        private Task<RadioFlasherResult>? _flashTask;
        /// <summary>
        /// Blocks a second cancel prompt while one is pending; after a confirmed cancel it stays
        /// true.
        /// </summary>
        private bool _canceling;
        private double _totalProgress;
        private string? _totalProgressMessage;

        public RadioFlasher Flasher { get; }

        private Task<RadioFlasherResult>? FlashTask
        {
            get => _flashTask;
            set
            {
                if (Equals(_flashTask, value)) return;
                _flashTask = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(FlashTask)));
            }
        }

        public bool Canceling
        {
            get => _canceling;
            private set
            {
                if (_canceling == value) return;
                _canceling = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Canceling)));
            }
        }

        /// <summary>
        /// Every Progress event raised by the flasher is appended here; the list is never cleared.
        /// </summary>
        public CM.BindableCollection<RadioFlasherProgress> FlasherProgressMessages { get; } = new CM.BindableCollection<RadioFlasherProgress>();

        public double TotalProgress
        {
            get => _totalProgress;
            set
            {
                if (_totalProgress == value) return;
                _totalProgress = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(TotalProgress)));
            }
        }

        public string? TotalProgressMessage
        {
            get => _totalProgressMessage;
            set
            {
                if (string.Equals(_totalProgressMessage, value, StringComparison.Ordinal)) return;
                _totalProgressMessage = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(TotalProgressMessage)));
            }
        }

        /// <summary>
        /// Cancelled only after the user confirms in UserCancel; its token is passed to
        /// Flasher.Flash.
        /// </summary>
        private readonly CancellationTokenSource _cts;

        public CM.IObservableCollection<RadioFlasherNodeViewModel> Nodes { get; } = new CM.BindableCollection<RadioFlasherNodeViewModel>();

        public RadioFlasherDialog(RadioFlashParams p)
        {
            _dialogManager = CM.IoC.Get<IDialogManager>();
            _cts = new CancellationTokenSource();

            _params = p;
            // The nested object initializer assigns into the flasher's existing Params object
            // rather than replacing it.
            Flasher = new RadioFlasher(new SimplifierMonitor2(p.Dongle), CM.IoC.Get<Serial.Data.IDefsManager>())
            {
                Params =
                {
                    Configuration = p.Config,
                    NewChannel = p.NewChannel,
                    OldChannel = p.OldChannel,
                    VerifyNetworkAfterUpdate = p.VerifyNetworkAfterUpdate,
                    NewFirmware = p.Firmware,
                }
            };
            
            Flasher.Progress += (sender, progress) => FlasherProgressMessages.Add(progress);

            // Applied after the initializer, so SkipFirmware overrides any firmware given in the
            // parameters.
            if (p.SkipFirmware) Flasher.Params.NewFirmware = null;
            Flasher.Params.ForceFlashFirmware = p.ForceFlashFirmware;
            Flasher.Params.InsideOutsideAntenna = p.InsideOutsideAntenna;
            
            foreach (var snr in _params.SerialNrs)
            {
                // Every node shares Flasher.Params, and the same node instance goes into both the
                // view model and Flasher.Nodes, so the UI shows the flasher's live node state.
                var node = new RadioFlasherNode(snr.IDNumber, Flasher.Params)
                {
                    NewNodeNumber = snr.NodeNumber
                };
                Nodes.Add(new RadioFlasherNodeViewModel(node));
                Flasher.Nodes.Add(node);
            }
            // Copies exactly 16 slots, so both source arrays must hold at least 16 entries or this
            // throws IndexOutOfRangeException.
            for (var c = 0; c < 16; c++)
            {
                Flasher.Params.DisableCANNodes[c] = _params.DisableNodesCAN[c];
                Flasher.Params.UseExternalAntennaNodes[c] = _params.UseExternalAntennaNodes[c];
            }
            Flasher.Params.DbgRadioTxPower = _params.RadioTxPower;

            BottomButtons.Add(new CancelButton());
        }

        public override async Task<bool> CanCloseAsync(CancellationToken cancellationToken = default)
        {
            // Closing is refused while a cancel is already pending. Otherwise it goes through the
            // cancel prompt and closes only if the flash then finishes normally.
            if (FlashTask is { IsCompleted: false })
            {
                if (Canceling)
                    return false;

                return await UserCancel();
            }

            return await base.CanCloseAsync(cancellationToken);
        }

        protected override Task<bool> ButtonClickedHandlerAsync(DialogButtonBase button)
        {
            // A missing or still-running task makes any button act as cancel; only after
            // completion do buttons behave normally.
            if (FlashTask is not { IsCompleted: true })
                return UserCancel();
            else
                return base.ButtonClickedHandlerAsync(button);
        }

        /// <summary>
        /// Returns true only when the user confirms and the flash task then completes without
        /// throwing. An OperationCanceledException, a declined prompt, or no running task all give
        /// false.
        /// </summary>
        public async Task<bool> UserCancel()
        {
            if (Canceling) return false;
            Canceling = true;

            if (FlashTask is { IsCompleted: false })
            {
                var result = await _dialogManager.ShowInfoMessage(Resources.CancelUpdateMessage, DefaultButtonType.Okay, DefaultButtonType.Cancel);
                if (result.Result == DefaultButtonType.Okay)
                {
                    _cts.Cancel();
                    if (FlashTask != null)
                    {
                        try
                        {
                            await FlashTask;
                            return true;
                        }
                        catch (OperationCanceledException)
                        {
                        }
                    }
                }
                else
                {
                    // Declining clears the flag so a later cancel can prompt again.
                    Canceling = false;
                }
            }

            return false;
        }

        protected override void OnOpened()
        {
            Run().FireAndForgetSafeAsync();
        }

        private async Task Run()
        {
        // Progress<T> raises ProgressChanged on the synchronization context captured when it is
        // created, so the property updates follow that context.
        var progress = new Progress<ProgressMessage>();
        progress.ProgressChanged += (sender, message) =>
        {
            // Null fields keep their previous values; a message with Progress 0.4 and no text
            // moves only the bar.
            TotalProgress = message.Progress ?? TotalProgress;
            TotalProgressMessage = message.Message ?? TotalProgressMessage;
        };

        RadioFlasherResult result;
        try
        {
            // Run the task
            FlashTask = Flasher.Flash(progress, _cts.Token);
            result = await FlashTask;
        }
        catch (Exception e)
        {
            // Only these communication and cancel errors are handled here; each one disposes the
            // dongle first. A cancel marks every node "Canceled." at full progress and leaves the
            // dialog open, while the other listed errors close it.
            if (e is MiscReplyInvalidException or RadioNoReplyException or SerialException or OperationCanceledException or TimeoutException)
            {
                await ((PortSalut) _params.Dongle).DisposeAsync();
                if (e is OperationCanceledException)
                {
                    foreach (var node in Nodes)
                    {
                        node.TotalProgressMessage = "Canceled.";
                        node.TotalProgress = 1;
                    }
                    return;
                }

                await TryCloseAsync();
                return;
            }

            // Any other exception propagates, but the finally block still swaps the buttons first.
            throw;
        }
        finally
        {
            // Runs on every exit path, including the early returns and the rethrow, replacing
            // Cancel with Close.
            BottomButtons.Clear();
            BottomButtons.Add(new CloseButton());
        }

        await ((PortSalut) _params.Dongle).DisposeAsync();
            
        if (Nodes.Any(n => n.Failed))
        {
            var msg = "One or mode nodes failed to update:";
            foreach (var failedNode in Nodes.Where(n => n.Failed).ToList())
            {
                // Node numbers are padded to two digits, so node 7 appears as "N07 (id): reason.".
                msg += $"\nN{failedNode.NodeNumber:d2} ({failedNode.IDNumber}): {failedNode.FailReason}.";
            }
            await CM.IoC.Get<IDialogManager>().ShowErrorMessage(msg);
        }
        else
        {
            // Shows minutes and two-digit seconds, so a 3-minute 5-second run reads "3:05".
            await CM.IoC.Get<IDialogManager>().ShowInfoMessage($"{Resources.UpdateCompletedMessage} ({result.TimeTaken.Minutes}:{result.TimeTaken.Seconds:d2}).");
            var projectManager = CM.IoC.Get<ProjectManager.IProjectManager>();
            // Throws if no project is open when the update succeeds.
            var proj = projectManager.Project ?? throw new Exception("what?");
            // Both the current and the last-programmed channel are set to the new channel, and
            // only when no node failed.
            proj.Settings.RadioChannel = proj.Settings.LastProgrammedRadioChannel = _params.NewChannel;
        }
    }
        
    /// <summary>
    /// Logger named after the declaring type, which is found by reflection from the static
    /// initializer.
    /// </summary>
    private static readonly ILogger Log = Util.Logging.Logging.GetLogger(System.Reflection.MethodBase.GetCurrentMethod()!.DeclaringType!);
    }
}
