/*
 * Defines a Ctrl+W command that closes the document the shell currently has selected. Its nested
 * handler receives the shell in its constructor and, when run, asks that shell to close the
 * selected document.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Gemini.Framework.Commands;

namespace Gemini.Modules.Shell.Commands {
	public class CloseCurrentDocumentCommand : CommandDefinition {
		public override string Name => "Window.CloseDocument";
		public override string? Icon => null;

		public override KeyGesture Gesture => new KeyGesture(Key.W, ModifierKeys.Control);

		/// <summary>
		/// The generic argument binds this handler to CloseCurrentDocumentCommand, so this Run is
		/// what executes when that command is invoked.
		/// </summary>
		public class Handler : GlobalCommandHandler<CloseCurrentDocumentCommand> {
			public IShell Shell => _shell ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Gemini.Modules.Shell.IShell Gemini.Modules.Shell.Commands.CloseCurrentDocumentCommand/Handler::Shell()' is null.");

			private readonly IShell _shell;

			public Handler(IShell shell) {
				_shell = shell ?? throw new System.ArgumentNullException(nameof(shell), "[NullGuard] shell is null.");
			}

			public override Task Run(Command command) {
				if (command == null) {
					throw new System.ArgumentNullException(nameof(command), "[NullGuard] command is null.");
				}

				// If no document is selected, an already completed task is returned, so the
				// command does nothing instead of throwing.
				return Shell.SelectedDocument != null
					? Shell.CloseDocumentAsync(Shell.SelectedDocument) ?? throw new System.InvalidOperationException("[NullGuard] Return value of method 'System.Threading.Tasks.Task Gemini.Modules.Shell.Commands.CloseCurrentDocumentCommand/Handler::Run(Gemini.Framework.Commands.Command)' is null.")
					: Task.CompletedTask ?? throw new System.InvalidOperationException("[NullGuard] Return value of method 'System.Threading.Tasks.Task Gemini.Modules.Shell.Commands.CloseCurrentDocumentCommand/Handler::Run(Gemini.Framework.Commands.Command)' is null.");
			}
		}
	}
}
