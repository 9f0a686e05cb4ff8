/*
 * Defines the View.StartMemmapRead command, whose handler starts MemmapRead.exe and returns a task
 * that completes only when that process exits.
 */
using Gemini.Framework.Commands;
using System.Diagnostics;
using System.Threading.Tasks;

namespace GarviZa;

[CommandDefinition]
public class StartMemmapReadCommand : CommandDefinition
{
    public override string Name => "View.StartMemmapRead";

    [CommandHandler]
    public class Handler : GlobalCommandHandler<StartMemmapReadCommand>
    {
        public override Task Run(Command command)
        {
            ArgumentNullException.ThrowIfNull(command);

            // The relative path resolves against the current working directory, which is not
            // necessarily the folder that holds the application's executable.
            return Process.Start("./MemmapRead/MemmapRead.exe").WaitForExitAsync();
        }
    }
}
