/*
 * Handles the send-configuration command. It writes the current project's compiled configuration
 * to a device on a serial port whose name the user types in. The handler probes the device,
 * flashes the config zip to the project's node, and reports the outcome. Timeouts, protocol errors
 * and I/O errors are first turned into a code, and the message for that code is shown after the
 * port has been released.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Gemini.Framework.Commands;
using Gemini.Framework.Dialogs;
using Serial;
using Serial.Data.Dsg;
using Serial.Dalsavel;
using GarviZa.Modules.ProjectManager;
using Util.c2;

namespace GarviZa.Modules.ProjectManager.Commands
{
    public class SendConfigCommand : CommandDefinition
    {
        public override string Name => "Communication.SendConfiguration";

        public class Handler : GlobalCommandHandler<SendConfigCommand>
        {
            private readonly IDialogManager _dialogManager;
            private readonly IProjectManager _projectManager;

            public Handler(IDialogManager dialogManager, IProjectManager projectManager)
            {
                _dialogManager = dialogManager;
                _projectManager = projectManager;
            }

            public override async Task Run(Command command)
            {
                ProjectViewModel project = _projectManager.ProjectViewModel;

                // With no project or no compile result the command does nothing and shows no
                // message.
                if (project?.CompileResult == null)
                {
                    return;
                }

                using (var progressDlg = _dialogManager.StartProgressDialogAsync())
                {
                    progressDlg.Message = "Programming...";

                    // 0 means success or a user cancel; 1 to 3 pick one of
                    // the messages shown after the try block.
                    int error = 0;

                    try
                    {
                        // The port name is passed as typed; a dismissed dialog ends the command
                        // without an error.
                        var result = await _dialogManager.ShowResultDialogAsync(new InputDialog() { Message = "Enter port name" });

                        if (!result.UserAccepted)
                            return;

                        // The async using disposes the port before any catch block runs, so error
                        // messages appear only after the port is closed.
                        await using (var port = new SimplifierCynotoPort(new SerialPortWrapperStream(result.Result)))
                        {
                            // Probing is the only step the user can cancel; a cancel is caught
                            // below and ends quietly.
                            await port.Probe(ct: progressDlg.UserCancellationRequestedToken);

                            // Once probing succeeds the dialog can no longer be cancelled, so a
                            // flash is never interrupted by the user.
                            progressDlg.CanCancel = false;

                            // The compile result is read as the V07 config zip it is. One port
                            // takes the configuration of a one-node project (Single throws
                            // otherwise), restarting warm afterwards as a firmware flash does.
                            project.CompileResult.Stream.Position = 0;
                            // The stream is rewound first, so reading starts at the beginning even
                            // if the stream was read before.
                            var cfg = new CfgZipV07(project.CompileResult.Stream);

                            await port.FlashConfig(cfg, project.Nodes.Single().NodeIndex, RESET_MAGIC_TYPE.RESTART_WARM);

                            // The progress dialog is finished before the success message is shown.
                            await progressDlg.FinishAsync();

                            await _dialogManager.ShowInfoMessage("Successfully downloaded configuration.");
                        }
                    }
                    catch (TimeoutException)
                    {
                        // A timeout in probing or flashing maps to code 1.
                        error = 1;
                    }
                    catch (CynotoException)
                    {
                        // A protocol error maps to code 2.
                        error = 2;
                    }
                    catch (IOException)
                    {
                        // An I/O error maps to code 3.
                        error = 3;
                    }
                    catch (OperationCanceledException)
                    {
                    }

                    // Codes 2 and 3 show the same text. A cancel leaves the code at 0, so nothing
                    // is shown.
                    switch (error)
                    {
                        case 1:
                            await _dialogManager.ShowErrorMessage("Timed out.");
                            break;

                        case 2:
                            await _dialogManager.ShowErrorMessage("A communication error occurred.");
                            break;

                        case 3:
                            await _dialogManager.ShowErrorMessage("A communication error occurred.");
                            break;

                    }
                }
            }
        }
    }
}
