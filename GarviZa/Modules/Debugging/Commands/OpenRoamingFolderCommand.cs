/*
 * Debug command that opens Paths.AppDataFolder in Windows Explorer by starting explorer.exe with
 * the folder as its argument. It returns a completed task without waiting for the process.
 */
using System.Diagnostics;
using Gemini.Framework.Commands;
using Util;

namespace GarviZa.Modules.Debugging.Commands;

public class OpenRoamingFolderCommand : CommandDefinition
{
    public override string Name => "Open roaming folder";

    [CommandHandler]
    public class Handler : GlobalCommandHandler<OpenRoamingFolderCommand>
    {
        public override Task Run(Command command)
        {
            Process.Start("explorer.exe", Paths.AppDataFolder);
            return Task.CompletedTask;
        }
    }
}
