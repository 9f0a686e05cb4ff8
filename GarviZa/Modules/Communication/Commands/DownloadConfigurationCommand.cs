/*
 * Defines a Ctrl+U menu command that sends the open project's compiled configuration to devices
 * over USB or a radio dongle. Run works through a chain of gates: an open project, the password
 * check, the error list, compilation and serial ID entry. It then builds flasher options from the
 * compilation context and can replace node firmwares with .mbd files named on the command line.
 * RunV07 asks which transport to use and shows a FlasherDialog around the matching flasher. Update
 * enables the command whenever a project view model exists.
 */
using Gemini.Framework.Commands;
using Gemini.Framework.Dialogs;
using Microsoft.Extensions.Logging;
using GarviZa.Data;
using GarviZa.Modules.Communication.Dialogs;
using GarviZa.Modules.ErrorList;
using GarviZa.Modules.ProjectManager;
using GarviZa.Properties;
using ELROLIA.Common;
using ELROLIA.Common.Firmware;
using ELROLIA.Common.Framework;
using ELROLIA.Common.IO;
using ELROLIA.Common.IO.Flashing;
using ELROLIA.Common.IO.Old;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Util.Exceptions;
using Caliburn.Micro;

namespace GarviZa.Modules.Communication.Commands
{
    public class DownloadConfigurationCommand : CommandDefinition
    {
        public override String Name => "Communication.UploadConfiguration";

        public override String Icon => Icons.Send;

        public override KeyGesture Gesture => new KeyGesture(Key.U, ModifierKeys.Control);

        /// <summary>
        /// Its dependencies come in through the constructor, and it keeps no state between runs.
        /// </summary>
        public class Handler : GlobalCommandHandler<DownloadConfigurationCommand>
        {
            private readonly ILogger<Handler> _logger;
            private readonly IDialogManager _dialogManager;
            private readonly IProjectManager _projectManager;
            private readonly IDeviceFactory _deviceFactory;
            private readonly IBinCollectionManager _binCollectionManager;
            /// <summary>
            /// Supplies FirmwareOverrideFiles, the only command-line value read here.
            /// </summary>
            private readonly SMCommandLineArgs _commandLineArgs;

            public Handler(ILogger<Handler> logger, IDialogManager dialogManager, IProjectManager projectManager,
                IDeviceFactory deviceFactory, IBinCollectionManager binCollectionManager, SMCommandLineArgs commandLineArgs)
            {
                _logger = logger;
                _dialogManager = dialogManager;
                _projectManager = projectManager;
                _deviceFactory = deviceFactory;
                _binCollectionManager = binCollectionManager;
                _commandLineArgs = commandLineArgs;
            }

            public override async Task Run(Command command)
            {
                // These early checks end the command without any message, unlike the matching
                // checks in RunV07.
                if (_projectManager.ProjectViewModel == null)
                    return;
                if (_projectManager.Project == null)
                    return;

                var project = _projectManager.ProjectViewModel;

                if (!await project.CheckPasswordToCompileAndDownload())
                    return;

                await IoC.Get<IErrorList>().RefreshErrorItems(false);

                // Only the result of this second refresh is tested; if it reports Failed, the
                // command stops before compiling.
                if ((await IoC.Get<IErrorList>().RefreshErrorItems(false, true)).Failed)
                    return;

                // Compilation runs only when needed; if it still leaves the project uncompiled,
                // the next check returns without a message.
                if (!project.IsCompiled) 
                    await project.CompileAsync(false);

                if (!project.IsCompiled)
                    return;

                // A compiled project is expected to carry a CompileResult, so a null here is
                // treated as a broken invariant.
                if (project.CompileResult == null)
                    throw new UnexpectedNullException();

                if (!await EnsureEnteredIds())
                    return;

                var ctx = project.C3CompilationContext;

                if (ctx == null)
                    throw new UnexpectedNullException();

                // The settings are updated on the context first, and the flasher options built
                // next come from that same context.
                ctx.UpdateSettings();

                var options = ctx.MakeFlasherOptions();

                // The override needs both command-line files and a Yes answer; on No, the options
                // stay as compiled.
                if (_commandLineArgs.FirmwareOverrideFiles.Any())
                {
                    if ((await _dialogManager.ShowInfoMessage(Resources.DialogOverrideBincollFirmwares, DefaultButtonType.Yes,
                            DefaultButtonType.No)).Result == DefaultButtonType.Yes)
                    {
                        // Every file is applied to every node, so with two nodes and one missing
                        // file the not-found error is shown twice.
                        foreach (var nodeOptions in options.Nodes)
                        {
                            foreach (var mbd in _commandLineArgs.FirmwareOverrideFiles ?? new List<String>())
                            {
                                // The default EndsWith comparison is case-sensitive, so a file
                                // named "FW.MBD" is skipped without any message.
                                if (!mbd.EndsWith(".mbd"))
                                    continue;

                                if (!File.Exists(mbd))
                                {
                                    await _dialogManager.ShowErrorMessage(String.Format(Resources.FileNotFoundMessage, mbd));
                                    continue;
                                }

                                var fw = new MbdFile(mbd);

                                // The entry is keyed by SoftwareID and replaces any existing
                                // firmware; if two files share an ID, the later file in the list
                                // wins.
                                nodeOptions.Firmwares[fw.SoftwareID] = fw;

                                _logger.LogInformation("Override firmware: {fw}", mbd);
                            }
                        }
                    }
                }

                await RunV07(options);
            }

            /// <summary>
            /// Shows a new ID dialog on each pass until the user leaves without OK, which returns
            /// false, or the entries pass both checks, which returns true. For example, with nodes
            /// 1 and 2 where only node 2 has a serial, the Node1MissingID error appears and the
            /// dialog opens again.
            /// </summary>
            private async Task<Boolean> EnsureEnteredIds()
            {
                var project = _projectManager.Project;

                if (project == null)
                    throw new UnexpectedNullException();

                while (true)
                {
                    var dialog = new EnterIdNumbersDialog(
                        project: _projectManager.ProjectViewModel,
                        dialogManager: _dialogManager);

                    await _dialogManager.ShowDialogAsync(dialog);

                    if (dialog.ClickedButton is not OkButton)
                    {
                        return false;
                    }

                    if (project.Nodes.All(n => n.Settings.SerialNumber.IsZero))
                    {
                        await _dialogManager.ShowErrorMessage(Resources.EnterAtLeastOneID);
                        continue;
                    }

                    // When no node has number 1, the ?? false lets this check pass.
                    if ((project.Nodes.FirstOrDefault(n => n.NodeNumber == 1)?.Settings.SerialNumber.IsZero ?? false))
                    {
                        await _dialogManager.ShowErrorMessage(Resources.Node1MissingID);
                        continue;
                    }

                    return true;
                }
            }

            /// <summary>
            /// Repeats the project and compile checks, but reports each failure to the user instead
            /// of returning silently.
            /// </summary>
            private async Task RunV07(FlasherOptions options)
            {
                var project = _projectManager.ProjectViewModel;

                if (project == null)
                {
                    await _dialogManager.ShowErrorMessage(Resources.ErrorNoProjectOpen);
                    return;
                }

                if (project.CompileResult == null)
                {
                    await _dialogManager.ShowErrorMessage(Resources.NotCompiled);
                    return;
                }

                // CAN can be picked in the dialog, yet choosing it reaches the
                // NotSupportedException below.
                var commType = await AskUserUsbOrRadio(allowCAN: true);

                if (commType == CommType.None)
                    return;

                switch (commType)
                {
                    case CommType.USB:
                        await DoV07USB(project, options);
                        break;

                    case CommType.Radio:
                        await DoV07Radio(project, options);
                        break;

                    case CommType.CAN:
                        throw new NotSupportedException();

                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            /// <summary>
            /// Radio takes precedence over USB, and USB over CAN; if the dialog sets none of them,
            /// the result is None and RunV07 returns.
            /// </summary>
            private async Task<CommType> AskUserUsbOrRadio(Boolean allowCAN)
            {
                var usbOrRadio = new UsbOrRadioDialog(_dialogManager)
                {
                    UseCANEnabled = allowCAN,
                };

                await _dialogManager.ShowDialogAsync(usbOrRadio);

                return usbOrRadio.UseRadio
                    ? CommType.Radio
                    : usbOrRadio.UseUsb
                        ? CommType.USB
                        : usbOrRadio.UseCAN
                            ? CommType.CAN
                            : CommType.None;
            }

            /// <summary>
            /// The device factory goes into USBFlasher itself; no device is obtained here, unlike
            /// on the radio path.
            /// </summary>
            private async Task DoV07USB(ProjectViewModel project, FlasherOptions options)
            {
                var flasher = new FlasherDialog(project,
                    flasher: new USBFlasher(_deviceFactory, _binCollectionManager, options));

                await _dialogManager.ShowDialogAsync(flasher);
            }

            private async Task DoV07Radio(ProjectViewModel project, FlasherOptions options)
            {
                var dongle = await _deviceFactory.GetDongle();

                // Keeps asking for the dongle until one is returned; only a Cancel answer to the
                // not-connected prompt ends the command.
                while (dongle == null)
                {
                    if ((await _dialogManager.ShowMonitorNotConnectedError(okIsYes: true)).Result == DefaultButtonType.Cancel)
                        return;

                    dongle = await _deviceFactory.GetDongle();
                }

                // The progress dialog lives only inside this block and is disposed once the dongle
                // firmware update finishes.
                if (await dongle.NeedsUpdate())
                {
                    using var progressDialog = _dialogManager.StartProgressDialogAsync();

                    progressDialog.Message = Resources.UpdatingSimplifierMonitor;

                    await dongle.EnsureLatestFirmware(progressDialog.ProgressDouble);
                }

                // Disposes the dongle when the method exits, after the flasher dialog has closed.
                using var dongleTmp = dongle;

                var flasher = new RadioFlasher(_binCollectionManager, dongle, options);
                var dialog = new FlasherDialog(project, flasher);

                await _dialogManager.ShowDialogAsync(dialog);
            }

            public override void Update(Command command)
            {
                // Only the view model is checked here, so an enabled command can still stop at
                // Run's other gates.
                command.Enabled = _projectManager.ProjectViewModel != null;
            }
        }
    }

}
