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
			// The executable's folder, whatever the working directory.
			Process.Start("explorer.exe", AppContext.BaseDirectory);
			
			return Task.CompletedTask;
		}
	}
}
