/*
 * Global command whose handler starts "cmd /c start" on the documentation host followed by the url
 * path, with no console window. The handler returns a completed task without waiting for the
 * process.
 */
using Gemini.Framework.Commands;
using System.Diagnostics;
using System.Threading.Tasks;
using Caliburn.Micro;

namespace GarviZa.Modules.Help.Commands;

public class ShowReleaseNotesCommand : CommandDefinition
{
    public override string Name => "Help.ReleaseNotes";

    public class Handler : GlobalCommandHandler<ShowReleaseNotesCommand>
    {
        public override Task Run(Command command)
        {
            // Open "Release notes" document
            string url = "";
            // The url is appended directly after the host name, so any non-empty path must begin
            // with a slash.
            ProcessStartInfo processInfo = new ProcessStartInfo("cmd", $"/c start http://docs.manuals.example{url}")
            {
                CreateNoWindow = true
            };
            Process.Start(processInfo);
            return Task.CompletedTask;
        }
    }
}
