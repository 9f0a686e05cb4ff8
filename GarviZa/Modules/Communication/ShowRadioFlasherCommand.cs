/*
 * Defines the command that starts radio flashing for the open project, together with its handler.
 * Run needs a loaded project and, when a compile-and-download password is set, a passing password
 * check. It then branches on the project's target. V06 projects go through compile, the start
 * dialog and the flasher dialog. V07 projects only get a dongle, check for a V07 compile result
 * and call EnsureUpdated on the dongle.
 */
using System;
using System.Threading.Tasks;
using Caliburn.Micro;
using Gemini.Framework.Commands;
using Gemini.Framework.Dialogs;
using Serial;
using GarviZa.Modules.ProjectManager;
using GarviZa.Modules.ProjectManager.Commands;
using GarviZa.Properties;
using Util;
using Util.c2;

namespace GarviZa.Modules.Communication
{
    public class ShowRadioFlasherCommand : CommandDefinition
    {
        public override string Name => "Debug.ShowRadioFlasher";

        public override string Icon => Icons.Send;


        public class Handler : GlobalCommandHandler<ShowRadioFlasherCommand>
        {
            private readonly IDialogManager _dialogManager;
            private readonly IProjectManager _projectManager;

            public Handler(IDialogManager dialogManager, IProjectManager projectManager)
            {
                if (dialogManager == null) throw new ArgumentNullException(nameof(dialogManager));
                if (projectManager == null) throw new ArgumentNullException(nameof(projectManager));

                _dialogManager = dialogManager;
                _projectManager = projectManager;
            }

            public override async Task Run(Command command)
            {
                if (command == null) throw new ArgumentNullException(nameof(command));

                var project = _projectManager.Project;
                if (project != null)
                {
                    // When CheckPassword returns false, the command stops here without opening any
                    // flashing dialog.
                    if (project.PasswordContainer.CompileAndDownload.IsSet &&
                        !await _dialogManager.CheckPassword(project.PasswordContainer.CompileAndDownload, Resources.EnterPassword)) return;

                    if (project.TargetsV06)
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
                if (command == null) throw new ArgumentNullException(nameof(command));
                // Enabled whenever a project view model is loaded; Run checks the project itself
                // instead and does nothing when that is null.
                command.Enabled = _projectManager.ProjectViewModel != null;
            }


            private async Task RunV06()
            {
                var vm = _projectManager.ProjectViewModel;
                if (vm == null) return;

                if (!vm.IsCompiled)
                {
                    // Runs the compile command first when needed; the second IsCompiled check
                    // stops here if compiling did not leave the project compiled.
                    await IoC.Get<ICommandService>().GetTargetableCommand<CompileProjectCommand>().ExecuteAsync();
                }
                if (!vm.IsCompiled) return;

                var dlg = new StartRadioFlasherDialog(IoC.Get<IProjectManager>().ProjectViewModel);
                await _dialogManager.ShowDialogAsync(dlg);

                // A null ClickedButton and a non-accept button both end here, so flashing starts
                // only after an explicit accept.
                if (dlg.ClickedButton?.IsAccept != true) return;

                // On accept, the start dialog's CanCloseAsync has already attached the dongle and
                // the V06 config to these params.
                var flasherDlg = new RadioFlasherDialog(dlg.Params);
                await _dialogManager.ShowDialogAsync(flasherDlg);
            }

            private async Task RunV07()
            {
                Dongle2? dongle = await Devices.GetDongle();
                try
                {
                    // With no dongle there is nothing to release, and the finally block skips the
                    // null case.
                    if (dongle == null)
                    {
                        await _dialogManager.ShowMonitorNotConnectedError();
                        return;
                    }

                    if (!(_projectManager.ProjectViewModel?.CompileResult is CfgZipV07))
                    {
                        await _dialogManager.ShowErrorMessage("No compile?");
                        return;
                    }

                    await dongle.EnsureUpdated(_dialogManager);
                }
                finally
                {
                    // Disposing in finally releases the dongle on every exit, including the early
                    // returns and any exception from EnsureUpdated.
                    if (dongle != null) await dongle.DisposeAsync();
                }
            }
        }
    }
}
