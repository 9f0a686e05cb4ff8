/*
 * Debug command whose handler only throws a generic exception, so the app's handling of an
 * unhandled failure can be triggered on demand.
 */
using Gemini.Framework.Commands;
using Gemini.Framework.Dialogs;
using GarviZa.Modules.ProjectManager;
using Util;

namespace GarviZa.Modules.Debugging.Commands;

public class CrashAppCommand: CommandDefinition
{
	public override string Name => "DEBUG.Crash";
	public override string Text => "Crash app";

	public class Handler: GlobalCommandHandler<CrashAppCommand>
	{
		public override async Task Run(Command command)
		{
			throw new Exception("Crashing app intentionally for debugging.");
		}
	}
}
