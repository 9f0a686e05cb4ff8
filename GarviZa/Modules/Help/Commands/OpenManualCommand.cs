/*
 * Global command whose handler opens the safety manual address through "cmd /c start" with no
 * console window. The system's default handler opens the address, and the task completes without
 * waiting for the process.
 */
using Gemini.Framework.Commands;
using System.Diagnostics;
using System.Threading.Tasks;
using Caliburn.Micro;

namespace GarviZa.Modules.Help.Commands;

public class OpenManualCommand : CommandDefinition
{
    public override string Name => "Help.OpenManual";

    public class Handler : GlobalCommandHandler<OpenManualCommand>
    {
        public override Task Run(Command command)
        {
            // Open "Manual pdf" document
            ProcessStartInfo processInfo = new ProcessStartInfo("cmd", "/c start http://docs.manuals.example/files/safety-manual.pdf")
            {
                CreateNoWindow = true
            };
            // Process.Start throws if cmd cannot be started, and nothing here catches it.
            Process.Start(processInfo);
            return Task.CompletedTask;
        }
    }
}
