/*
 * Lets a user send a diagnostic report by hand with a free-text message. The handler first takes a
 * base report from the diagnostics manager and then asks for a message in an input dialog. Only
 * when the user accepts does it fill in the message, attach recent logs and send the report.
 * Cancelling drops the report unsent.
 */
using Gemini.Framework.Commands;
using Gemini.Framework.Dialogs;
using NullGuard;
using Protos.GarviZa;
using GarviZa.Modules.Diagnostic;
using System;
using System.Threading.Tasks;
using GarviZa.Modules.Communication;
using Serial.V06;

namespace GarviZa.Modules.Debugging.Commands
{
    public class SendDiagnosticReportCommand : CommandDefinition
    {
        public override string Name => "Debug.SendDiagnosticReport";

        public class Handler : GlobalCommandHandler<SendDiagnosticReportCommand>
        {
            private readonly GarviZa.Modules.Diagnostic.IDiagnosticsManager _diagnosticsManager;
            private readonly Gemini.Framework.Dialogs.IDialogManager _dialogManager;

            public Handler( [AllowNull] GarviZa.Modules.Diagnostic.IDiagnosticsManager diagnosticsManager, [AllowNull] Gemini.Framework.Dialogs.IDialogManager dialogManager) : base()
            {
				if (diagnosticsManager == null) throw new ArgumentNullException(nameof(diagnosticsManager));
				if (dialogManager == null) throw new ArgumentNullException(nameof(dialogManager));
				
				this._diagnosticsManager = diagnosticsManager;
				this._dialogManager = dialogManager;
            }

            public async override Task Run([AllowNull] Command command)
            {
				if (command == null) throw new ArgumentNullException(nameof(command));
				
                AppDiagnosticReport_DTO reportBase = this._diagnosticsManager.GetReportBase();

                // The validator accepts every input, so an empty message is allowed.
                var inputDialog = new InputDialog("Enter message", "", _ => true);
                var result = await _dialogManager.ShowResultDialogAsync(inputDialog);

                if (result.UserAccepted)
                {
                    // For example, typing disk full sets AppMessage to "User send manual
                    // diagnostic report. Message: disk full".
                    reportBase.AppMessage = "User send manual diagnostic report. " + "Message: " + result.Result;

                    // The logs are added to the same report object that is then passed to
                    // SendDiagnosticReport.
                    _diagnosticsManager.AddRecentLogsToReport(reportBase);

                    await _diagnosticsManager.SendDiagnosticReport(reportBase);
                }
            }
        }
    }
}
