/*
 * Defines a command that is enabled only while a project is loaded and compiled. Its handler is
 * built with three dependencies and rejects any that are null. When run, the handler asks the
 * device factory for a radio dongle, shows the not-connected error dialog if none is returned, and
 * then disposes the dongle.
 */
using System;
using System.Threading.Tasks;
using Gemini.Framework.Commands;
using Gemini.Framework.Dialogs;
using GarviZa.Modules.ProjectManager;
using ELROLIA.Common.IO;
using ELROLIA.Common.IO.Old;

namespace GarviZa.Modules.Communication.Commands {
	public class CommunicationDiagnosticCommand : CommandDefinition {
		public override string Name => "Communication.CommunicationDiagnostic";

		public class Handler : GlobalCommandHandler<CommunicationDiagnosticCommand> {
			private readonly IDialogManager _dialogManager;
			private readonly IProjectManager _projectManager;
			private readonly IDeviceFactory _deviceFactory;

			/// <summary>
			/// Every dependency is checked here, so Update and Run can use the fields without null
			/// checks of their own.
			/// </summary>
			public Handler(IDialogManager dialogManager, IProjectManager projectManager, IDeviceFactory deviceFactory) {
				if (dialogManager == null) {
					throw new ArgumentNullException(nameof(dialogManager), "[NullGuard] dialogManager is null.");
				}
				if (projectManager == null) {
					throw new ArgumentNullException(nameof(projectManager), "[NullGuard] projectManager is null.");
				}
				if (deviceFactory == null) {
					throw new ArgumentNullException(nameof(deviceFactory), "[NullGuard] deviceFactory is null.");
				}
				_dialogManager = dialogManager;
				_projectManager = projectManager;
				_deviceFactory = deviceFactory;
			}

			public override void Update(Command command) {
				if (command == null) {
					throw new ArgumentNullException(nameof(command), "[NullGuard] command is null.");
				}
				// The && short-circuit skips reading IsCompiled when no project is loaded; an open
				// but uncompiled project also leaves the command disabled.
				command.Enabled = _projectManager.ProjectViewModel != null && _projectManager.ProjectViewModel.IsCompiled;
			}

			public override async Task Run(Command command) {
				if (command == null) {
					throw new ArgumentNullException(nameof(command), "[NullGuard] command is null.");
				}
				// The using block accepts a null dongle, which falls through to the error dialog;
				// any non-null dongle is disposed when the block ends.
				using (RadioDongle device = await _deviceFactory.GetDongle()) {
					if (device == null) {
						await _dialogManager.ShowMonitorNotConnectedError(false);
					}
				}
			}
		}
	}
}
