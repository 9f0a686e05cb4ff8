/*
 * Global command whose handler opens the SimpleCAN manual address through "cmd /c start" with no
 * console window. The system's default handler opens the address, and the handler returns a
 * completed task without waiting for the process.
 */
using Gemini.Framework.Commands;
using System.Diagnostics;
using System.Threading.Tasks;
using Caliburn.Micro;

namespace GarviZa.Modules.Help.Commands;

public class OpenSimpleCANManualCommand : CommandDefinition
{
    public override string Name => "Help.OpenSimpleCANManual";

    public class Handler : GlobalCommandHandler<OpenSimpleCANManualCommand>
    {
        public override Task Run(Command command)
        {
            // Open "SimpleCAN manual pdf" document
            ProcessStartInfo processInfo = new ProcessStartInfo("cmd", "/c start http://docs.manuals.example/files/simplecan-manual.pdf")
            {
                CreateNoWindow = true
            };
            Process.Start(processInfo);
            return Task.CompletedTask;
        }
    }
}
