/*
 * Defines the upload-configuration command, bound to Ctrl+U, and its handler, which drives
 * uploading the open project to its nodes through a series of dialogs. The handler picks a path by
 * project target. The V0.6 path compiles the project or checks the transfer password, makes the
 * user enter node serial numbers, then asks for USB or radio and opens the matching flashing
 * dialog. The V0.7 path opens the dongle, requires a V0.7 compile result and the serial numbers,
 * and brings the dongle up to date, disposing it on every exit.
 */
using Gemini;
using Gemini.Framework;
using Gemini.Framework.Commands;
using Gemini.Framework.Behaviors;
using Gemini.Framework.Services;
using Gemini.Framework.ToolBars;
using System.Linq;
using System.Windows.Input;
using System;
using Gemini.Framework.Menus;
using Gemini.Framework.Results;
using Caliburn.Micro;
using GarviZa.Data;
using GarviZa.Modules.ProjectManager;
using Serial.V06;
using FirmwareToFlash = Serial.V06.Dongle2.FirmwareToFlash;
using Gemini.Modules.Output;
using System.Printing;
using GarviZa.Modules.R2MCommandLine;
using System.Windows;
using GarviZa.Modules.ProjectManager.Commands;
using Gemini.Framework.Dialogs;
using System.Threading.Tasks;
using Protos.GarviZa;
using Serial;
using Serial.Dalsavel;

namespace GarviZa.Modules.Communication.Commands
{
    /// <summary>
    /// Name, icon and key gesture describe this command to the Gemini command system; the nested
    /// Handler does the work.
    /// </summary>
    public class UploadConfigurationCommand : CommandDefinition
    {
        public override string Name
        {
            get { return "Communication.UploadConfiguration"; }
        }

        public override string Icon
        {
            get { return Util.Icons.Send; }
        }

        public override KeyGesture Gesture
        {
            get
            {
                return new KeyGesture(System.Windows.Input.Key.U, ModifierKeys.Control);
            }
        }

        public class Handler : GlobalCommandHandler<UploadConfigurationCommand>
        {
            private readonly IDialogManager _dialogManager;
            private readonly IProjectManager _projectManager;

            public Handler(IDialogManager dialogManager, IProjectManager projectManager)
            {
                _dialogManager = dialogManager;
                _projectManager = projectManager;
            }

            /// <summary>
            /// Does nothing without an open project; otherwise TargetsV06 chooses between the two
            /// upload paths.
            /// </summary>
            public override async Task Run(Command command)
            {
                var p = _projectManager.Project;

                if (p != null)
                {
                    if (p.TargetsV06)
                    {
                        await RunV06();
                    }
                    else
                    {
                        await RunV07();
                    }
                }
            }


            public override void Update(Command command)
            {
                // The command is enabled only while a project view model is loaded.
                command.Enabled = _projectManager.ProjectViewModel != null;
            }

            /// <summary>
            /// Target V0.6
            /// </summary>
            /// <returns></returns>
            private async Task RunV06()
            {
                if (_projectManager.ProjectViewModel == null)
                    return;

                var prj = _projectManager.ProjectViewModel;
                
                // An uncompiled project is compiled through the compile command, while an already
                // compiled one must pass the transfer password check instead. The compile can fail
                // or be cancelled, so IsCompiled is tested again below before going on.
                if (!prj.IsCompiled)
                {
                    await IoC.Get<ICommandService>().GetTargetableCommand<CompileProjectCommand>().ExecuteAsync();
                }
                else
                {
                    if (!await prj.CheckPasswordToTransfer())
                        return;
                }


                if (!prj.IsCompiled)
                    return;

                // The user must confirm serial numbers before choosing a transport; cancelling
                // that dialog ends the upload.
                if (!await EnsureEnteredIds())
                    return;


                var askUserUsbOrRadio = await AskUserUsbOrRadio();
                // CommType.None, returned when neither option was chosen, matches no case, so
                // nothing is flashed.
                switch (askUserUsbOrRadio)
                {
                    case CommType.Radio:
                        await DoV06Radio();
                        break;

                    case CommType.USB:
                        await this.DoV06USB();
                        break;
                }
            }

            private async Task DoV06Radio()
            {
                // The firmware collection comes from the project's target info and is preset in
                // the dialog parameters.
                var firmware = _projectManager.ProjectViewModel
                        .TargetInfo.FirmwareCollection;
                var paramsDlg = new StartRadioFlasherDialog(_projectManager.ProjectViewModel) {
                    Params = { Firmware = firmware }
                };

                await _dialogManager.ShowDialogAsync(paramsDlg);
                // A null ClickedButton, from a dialog closed without a button, counts as not
                // accepted.
                if (paramsDlg.ClickedButton?.IsAccept != true)
                    return;

                // Every node gets a serial-number entry, including nodes whose serial is still
                // zero.
                paramsDlg.Params.SerialNrs = _projectManager.ProjectViewModel.Nodes
                    .Select(n => new SerialNrViewModel(n))
                    .ToList();

                var flasherDlg = new RadioFlasherDialog(paramsDlg.Params);

                flasherDlg.Flasher.Params.DisableRadioWithDbg
                    = _projectManager.Project!.Settings.DisableRadio;

                await _dialogManager.ShowDialogAsync(flasherDlg);
            }

            private async Task DoV06USB()
            {
                var tr = new UsbFlashV06DialogParams {
                    NewChannel = _projectManager.Project!.Settings.RadioChannel,
                    DisableRadioWithDbg = _projectManager.Project!.Settings.DisableRadio
                };

                // In debug mode the same parameter object is first shown in an inspector dialog,
                // then handed to the flash dialog.
                if (IoC.Get<IApp>().InDebugMode)
                {
                    await _dialogManager.ShowDialogAsync(
                        new Gemini.Framework.Dialogs.InspectorDialog.InspectorDialog(tr)
                    );
                }

                await _dialogManager.ShowDialogAsync(
                    new UsbFlashV06Dialog(_dialogManager,
                        _projectManager.ProjectViewModel!,
                        IoC.Get<Serial.Data.IDefsManager>(), tr)
                );
            }

            private async Task<CommType> AskUserUsbOrRadio()
            {
                var usbOrRadio = new UsbOrRadioDialog(_dialogManager);
                await _dialogManager.ShowDialogAsync(usbOrRadio);

                // Radio wins when both flags are set; when neither flag is set the result is None.
                return usbOrRadio.UseRadio
                    ? CommType.Radio
                    : (usbOrRadio.UseUsb ? CommType.USB : CommType.None);
            }

            private async Task<bool> EnsureEnteredIds()
            {
                #region A> Ensure all nodes have serial numbers

                var p = _projectManager.Project;
                if (p is null)
                    throw new Util.Exceptions.UnexpectedNullException();

                // Loops until the IDs pass both checks, or until the dialog is closed with a
                // button other than OK, which returns false. Example: with nodes 1 and 2 and only
                // node 2 numbered, the node-1 check fails and the dialog reopens; if no node has
                // number 1, that check is skipped. With no nodes at all, All is true, so the
                // at-least-one error repeats until the user cancels.
                while (true)
                {
                    var d = new EnterIdNumbersDialog(_projectManager.ProjectViewModel,
                        _dialogManager);

                    await _dialogManager.ShowDialogAsync(d);
                    if (d.ClickedButton is not OkButton)
                        return false;

                    if (p.Nodes.All(n => n.Settings.SerialNumber.IsZero))
                        await _dialogManager.ShowErrorMessage(GarviZa.Properties.Resources.EnterAtLeastOneID);
                    else
                    {
                        var n1 = p.Nodes.FirstOrDefault(n => n.NodeNumber == 1);
                        if (n1?.Settings.SerialNumber.IsZero == true)
                            await _dialogManager.ShowErrorMessage(GarviZa.Properties.Resources.Node1MissingID);
                        else
                            break;
                    }
                }

                #endregion

                return true;
            }

            /// <summary>
            /// Target V0.7
            /// </summary>
            /// <returns></returns>
            private async Task RunV07()
            {
                var project = _projectManager.Project;


                if (project is null)
                {
                    await _dialogManager.ShowErrorMessage("No project open.");
                    return;
                }

                // The dongle is acquired before the try block and a null result is handled inside
                // it, so the finally block covers every later return.
                var dongle = await Serial.Devices.GetDongle();

                try
                {

                    if (dongle is null)
                    {
                        await _dialogManager.ShowMonitorNotConnectedError();
                        return;
                    }

                    // Only a V0.7 configuration archive counts as compiled here; a missing view
                    // model or any other compile result type is rejected.
                    if (_projectManager.ProjectViewModel
                        ?.CompileResult is not Util.R2MCommandLine.CfgZipV07)
                    {
                        await _dialogManager.ShowErrorMessage(GarviZa.Properties.Resources.NotCompiled);
                        return;
                    }

                    if (!await EnsureEnteredIds())
                        return;

                    // Runs after the ID check, so cancelling the ID dialog leaves the dongle as it
                    // was.
                    await dongle.EnsureUpdated(_dialogManager);

                    var tuneler = new Serial.Dalsavel.CynotoRadioTunneler(dongle);

                    return;
                }
                finally
                {
                    // Disposes the dongle on every exit from the try block, including the early
                    // returns and any exception.
                    if (dongle is not null)
                        await dongle.DisposeAsync();
                }

            }


        }
    }
}
