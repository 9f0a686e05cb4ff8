using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Caliburn.Micro;
using Gemini.Modules.Shell;

namespace Gemini.Framework.Commands
{
	/// <summary>
	///     Finds the handler of a command: the shell's active layout item (document or tool) if it handles the command,
	///     else the selected document, else the first global handler that does.
	/// </summary>
	public class CommandRouter : ICommandRouter
	{
		private readonly IEnumerable<IGlobalCommandHandler> _globalCommandHandlers;
		private readonly IEnumerable<IAllowRunCommand> _allowRunCommands;

		public CommandRouter(IEnumerable<IGlobalCommandHandler> globalCommandHandlers, IEnumerable<IAllowRunCommand> allowRunCommands)
		{
			_globalCommandHandlers = globalCommandHandlers;
			_allowRunCommands = allowRunCommands;
		}

		public CommandHandlerWrapper GetCommandHandler(CommandDefinition commandDefinition)
		{
			var commandDefinitionType = commandDefinition.GetType();
			var handlerInterface = CommandHandlerWrapper.GetHandlerInterface(commandDefinitionType);

			// The shell is looked up here, not injected: it is built from the menu and tool bar, which need this router.
			var shell = IoC.Get<IShell>();
			var handler = new object[] { shell.ActiveLayoutItem, shell.SelectedDocument }
				.Concat(_globalCommandHandlers)
				.FirstOrDefault(handlerInterface.IsInstanceOfType);

			return handler == null ? null : new CommandHandlerWrapper(commandDefinitionType, handler);
		}

		/// <summary>
		///     Every <see cref="IAllowRunCommand" /> must allow it.
		/// </summary>
		public async Task<bool> CanExecute(CommandHandlerWrapper commandHandlerWrapper)
		{
			foreach (var allowRunCommand in _allowRunCommands)
			{
				if (!await allowRunCommand.AllowRun(commandHandlerWrapper))
					return false;
			}

			return true;
		}
	}
}
