/*
 * Debug command that opens a Windows Explorer window on a folder and finishes at once without
 * waiting for Explorer.
 */
using Gemini.Framework.Commands;
using Gemini.Framework.Dialogs;
using GarviZa.Modules.ProjectManager;
using Util;

namespace GarviZa.Modules.Debugging.Commands;

using System.Diagnostics;
using System.IO;

public class OpenAppDirCommand: CommandDefinition
{
	public override string Name => "Debug.OpenAppDir";
	public override string Text => "Open app folder";

	public class Handler: GlobalCommandHandler<OpenAppDirCommand>
	{
		public override Task Run(Command command)
		{
			// The folder is the process's current working directory, not a path worked out from
			// where the executable is stored.
			Process.Start("explorer.exe", Directory.GetCurrentDirectory());
			
			return Task.CompletedTask;
		}
	}
}
