/*
 * Dialog that collects the radio flash settings before flashing starts. The constructor seeds a
 * new RadioFlashParams from the project's channel settings and per-node flags and shows it in an
 * inspector. On accept, CanCloseAsync validates the params, obtains a dongle, calls EnsureUpdated
 * on it, and attaches the dongle and the V06 compile result. The caller then hands the params to
 * RadioFlasherDialog. ScanChannels lets the user pick the new channel from a scanner dialog.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using Gemini.Framework.Dialogs;
using Gemini.Framework.Inspector;
using Serial;
using GarviZa.Modules.ProjectManager;
using GarviZa.Properties;
using Util.c1;

namespace GarviZa.Modules.Communication
{
    public class StartRadioFlasherDialog : DialogBase
    {
        private readonly IDialogManager _dialogManager;
        private readonly InspectorViewModel inspector;
        private readonly RadioFlashParams @params;

        public InspectorViewModel Inspector => inspector;
        public RadioFlashParams Params => @params;

        public StartRadioFlasherDialog(ProjectViewModel project)
        {
            if (project == null) throw new ArgumentNullException(nameof(project));

            _dialogManager = IoC.Get<IDialogManager>();

            inspector = new InspectorViewModel();
            @params = new RadioFlashParams();

            DisplayName = Resources.StartRadioFlasherTitle;

            BottomButtons.Add(new OkButton());
            BottomButtons.Add(new CancelButton());

            Inspector.Inspect(Params);

            Params.NewChannel = project.Project.Settings.RadioChannel;
            Params.OldChannel = project.Project.Settings.LastProgrammedRadioChannel;
            // When the last programmed channel is zero, the old channel falls back to the new one,
            // so both start out equal.
            if (Params.OldChannel.IsZero)
            {
                Params.OldChannel = Params.NewChannel;
            }

            foreach (NodeViewModel node in project.Nodes)
            {
                // NodeIndex indexes the 16-slot arrays directly; a value outside 0 to 15 throws
                // IndexOutOfRangeException.
                Params.DisableNodesCAN[node.NodeIndex] = node.Node.Settings.DisableCan;
                Params.UseExternalAntennaNodes[node.NodeIndex] = node.Node.Settings.EnableExternalAntenna;
            }
        }

        public override async Task<bool> CanCloseAsync(CancellationToken cancellationToken = default)
        {
            // Closing without a button counts as Cancel; Single relies on there being exactly one
            // cancel button, which the constructor adds.
            ClickedButton ??= BottomButtons.Single(b => b.IsCancel);
            if (!ClickedButton.IsAccept) return await base.CanCloseAsync(cancellationToken);

            // Returning false keeps the dialog open so the user can correct the values.
            if (!Inspector.Validate())
            {
                await _dialogManager.ShowErrorMessage("Invalid params.");
                return false;
            }

            var dongle = await Devices.GetDongle();
            if (dongle == null)
            {
                await IoC.Get<IDialogManager>().ShowMonitorNotConnectedError();
                return false;
            }
            await dongle.EnsureUpdated(_dialogManager);

            // The dongle is not disposed here; it stays with Params for use by the flasher dialog.
            Params.Dongle = dongle;

            if (!await base.CanCloseAsync(cancellationToken)) return false;

            var project = IoC.Get<IProjectManager>().ProjectViewModel;

            // Config is null when no project is loaded or the compile result is not a CfgZipV06.
            Params.Config = project?.CompileResult as CfgZipV06;

            return true;
        }


        public async Task ScanChannels()
        {
            var dongle = await Devices.GetDongle();
            if (dongle == null)
            {
                await _dialogManager.ShowErrorMessage(Resources.MonitorNotConnectedMessage);
                return;
            }
            await dongle.EnsureUpdated(_dialogManager);

            var dlg = new ChannelScannerDialog(dongle);

            await _dialogManager.ShowDialogAsync(dlg);

            // A null SelectedChannel leaves NewChannel unchanged.
            if (dlg.SelectedChannel != null)
            {
                Params.NewChannel = dlg.SelectedChannel.Channel;
            }

            // Unlike the accept path, this dongle serves only the scan and is disposed once the
            // scanner dialog closes.
            await dongle.DisposeAsync();
        }
    }
}
