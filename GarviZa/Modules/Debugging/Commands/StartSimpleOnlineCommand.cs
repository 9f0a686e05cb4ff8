/*
 * Opens the simple online channel scanner dialog for a connected dongle. The handler looks up the
 * dongle, awaits its update step with the dialog manager, and then shows the scanner built around
 * that dongle. With no dongle, it shows a not-connected error instead.
 */
using Gemini.Framework.Commands;
using Gemini.Framework.Dialogs;
using NullGuard;
using GarviZa.Modules.Debugging.ChannelScannerOnline;
using System;
using System.Threading.Tasks;
using Util.c1;
using Protos.GarviZa;
using GarviZa.Modules.Communication;

namespace GarviZa.Modules.Debugging.Commands
{
    public class StartSimpleOnlineCommand : CommandDefinition
    {
        public override string Name => "Debug.StartSimpleOnline";

        public override string Text => "Simple online";

        public class Handler : GlobalCommandHandler<StartSimpleOnlineCommand>
        {
            private readonly Gemini.Framework.Dialogs.IDialogManager _dialogManager;

            public Handler([AllowNull] Gemini.Framework.Dialogs.IDialogManager dialogManager) : base()
            {
				if (dialogManager == null) throw new ArgumentNullException(nameof(dialogManager));
				
				this._dialogManager = dialogManager;
            }

            public async override Task Run([AllowNull] Command command)
            {
				if (command == null) throw new ArgumentNullException(nameof(command));
				
				// A null result means no dongle was found, which leads to the error-message
				// branch.
				var dongle = await Serial.Devices.GetDongle();
				if (dongle != null)
				{
                    // The update is awaited first, so the scanner dialog opens only after it
                    // completes.
                    await dongle.EnsureUpdated(this._dialogManager);

                    await _dialogManager.ShowDialogAsync(new ChannelScannerOnlineDialog(dongle));
                }
				else
				{
                    await _dialogManager.ShowErrorMessage(Properties.Resources.MonitorNotConnectedMessage);
                }
            }
        }
    }
}
