/*
 * Defines the File.CheckForUpdates command, whose global handler runs the update manager's
 * user-triggered update check.
 */
using System.Windows;
using Gemini.Framework.Commands;
using GarviZa.Properties;
using ELROLIA.Common;

namespace GarviZa.Modules.AutomaticUpdate.Commands
{
	public class CheckForUpdateCommand : CommandDefinition
	{
		public override string Name => "File.CheckForUpdates";

		public class Handler(IUpdateManager updateManager) : GlobalCommandHandler<CheckForUpdateCommand>
		{
			/// <summary>
			/// Rejects a null manager at construction, so Run can call it without checking.
			/// </summary>
			private readonly IUpdateManager _updateManager = updateManager ?? throw new ArgumentNullException(nameof(updateManager));

			public override Task Run(Command command)
			{
				ArgumentNullException.ThrowIfNull(command);
				return _updateManager.UserRequestCheckForUpdates();
			}
		}
	}
}
