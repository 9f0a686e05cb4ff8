/*
 * Builds a diagnostic report from a freshly thrown exception, attaches the serializable current
 * project, and sends the report through the diagnostics manager.
 */
using Gemini.Framework.Commands;
using GarviZa.Modules.Diagnostic;
using GarviZa.Modules.ProjectManager;
using System;
using System.Threading.Tasks;

namespace GarviZa.Modules.Debugging.Commands
{
    public class SaveExceptionReportCommand : CommandDefinition
    {
        public override string Name => "Debug.SendExceptionReport";

        public class Handler : GlobalCommandHandler<SaveExceptionReportCommand>
        {
            private readonly IDiagnosticsManager _diagnosticsManager;
            private readonly IProjectManager _projectManager;

            public Handler(IDiagnosticsManager diagnosticsManager, IProjectManager projectManager)
            {
                // Both dependencies are required; a null one fails construction instead of failing
                // later inside Run.
                _diagnosticsManager = diagnosticsManager ?? throw new System.ArgumentNullException(nameof(diagnosticsManager));
                _projectManager = projectManager ?? throw new System.ArgumentNullException(nameof(projectManager));
            }

            public override async Task Run(Command command)
            {
                try
                {
                    // Throwing and then catching here gives the report a real thrown exception,
                    // with a stack trace from this method, rather than an exception that was never
                    // thrown.
                    throw new Exception();
                }
                catch (Exception ex)
                {
                    var report = _diagnosticsManager.GetExceptionReport(ex);
                    report.ProjectFile = _projectManager.GetSerializableProject();
                    await _diagnosticsManager.SendDiagnosticReport(report);
                }
            }
        }
    }
}
