using Caliburn.Micro;
using Gemini.Framework.Commands;
using Gemini.Framework.Dialogs;
using Gemini.Modules.Shell;
using GarviZa.Modules.OnlineMode.Dialogs;
using GarviZa.Modules.ProjectManager;
using GarviZa.Properties;
using ELROLIA.Common.Framework;
using ELROLIA.Common.IO;
using ELROLIA.Common.IO.Online;

namespace GarviZa.Modules.OnlineMode.Commands;

public class StartOnlineModeCommand : CommandDefinition
{
    public override string Name => "Communication.StartOnline";

    public override string Icon => Icons.Online;

    /// <summary>
    /// Starts online mode on a chosen USB node or radio dongle, or stops the running session.
    /// </summary>
    public class Handler : GlobalCommandHandler<StartOnlineModeCommand>
    {
        private readonly IDialogManager _dialogManager;
        private readonly IProjectManager _projectManager;
        private readonly IDeviceFactory _deviceFactory;
        private readonly IShell _shell;
        private OnlineModeRunner? _runner;

        public bool IsRunning => _runner?.IsRunning == true;

        public Handler(IDialogManager dialogManager, IProjectManager projectManager, IDeviceFactory deviceFactory, IShell shell)
        {
            _dialogManager = dialogManager;
            _projectManager = projectManager;
            _deviceFactory = deviceFactory;
            _shell = shell;
            if (projectManager is ProjectManagerViewModel projectManagerViewModel)
                projectManagerViewModel.OnlineModeCommand = this;
        }

        public Task<bool> AskUserIfStop() => _runner?.AskToStop() ?? Task.FromResult(true);

        public override void Update(Command command)
        {
            command.Enabled = _projectManager.ProjectViewModel != null;
            command.Checked = IsRunning;
            command.Text = IsRunning ? Resources.OnlineModeStop : Resources.OnlineModeStart;
        }

        public override async Task Run(Command command)
        {
            if (IsRunning)
                _runner!.Stop();
            else
                await Start();
            Update(command);
        }

        private async Task Start()
        {
            var project = _projectManager.ProjectViewModel;
            if (project == null) return;
            if (!project.IsCompiled)
                await project.CompileAsync(false);
            if (!project.IsCompiled) return;

            var scan = await _deviceFactory.ScanDevices();
            var devices = scan.Simplifiers.Concat(scan.Dongles).ToList();
            if (!devices.Any())
            {
                await _dialogManager.ShowErrorMessage(Resources.ErrorNoDevicesConnected);
                return;
            }

            var select = new SelectOnlineDeviceDialog(devices);
            if (!await _dialogManager.ShowResultDialogAsync(select) || select.SelectedDevice == null) return;
            var device = select.SelectedDevice.DeviceInfo;

            _runner = device.DeviceType == DeviceType.RadioDongle
                ? new RadioOnlineModeRunner(_dialogManager, _shell, _deviceFactory, project, new RadioOnline(), _deviceFactory.RadioDongle(device.OptimalDeviceName))
                : new OnlineModeC3UsbRunner(_dialogManager, project, await _deviceFactory.CynotoSimplifier(device.OptimalDeviceName));
            _runner.Stopped += OnRunnerStopped;
            if (!await _runner.Start())
            {
                _runner.Dispose();
                _runner = null;
            }
        }

        private void OnRunnerStopped(object? sender, EventArgs e)
        {
            // The runner releases its device when its background loop ends.
            if (ReferenceEquals(sender, _runner))
                _runner = null;
        }
    }
}
