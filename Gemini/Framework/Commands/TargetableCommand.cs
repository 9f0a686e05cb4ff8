using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Util;

namespace Gemini.Framework.Commands
{
	/// <summary>
	///     The WPF command for a <see cref="Command" />: it is routed to its current handler each time it is queried or
	///     run, so menus, tool bars and key gestures act on the active document.
	/// </summary>
	public class TargetableCommand : ICommand
	{
		private readonly ICommandRouter _commandRouter;

		public TargetableCommand(Command command, ICommandRouter commandRouter)
		{
			Command = command;
			_commandRouter = commandRouter;
		}

		public Command Command { get; }

		public event EventHandler CanExecuteChanged
		{
			add => CommandManager.RequerySuggested += value;
			remove => CommandManager.RequerySuggested -= value;
		}

		/// <summary>
		///     Lets the handler update the command's state; without a handler the command cannot run.
		/// </summary>
		public bool CanExecute(object parameter)
		{
			var commandHandler = _commandRouter.GetCommandHandler(Command.CommandDefinition);
			if (commandHandler == null)
				return false;

			commandHandler.Update(Command);
			return Command.Enabled;
		}

		/// <summary>
		///     Errors go to the registered exception handler.
		/// </summary>
		public void Execute(object parameter)
		{
			ExecuteAsync().FireAndForgetSafeAsync(new RelayExceptionHandler());
		}

		/// <summary>
		///     Runs the handler once every <see cref="IAllowRunCommand" /> has allowed it.
		/// </summary>
		public async Task ExecuteAsync()
		{
			var commandHandler = _commandRouter.GetCommandHandler(Command.CommandDefinition);
			if (commandHandler == null || !await _commandRouter.CanExecute(commandHandler))
				return;

			await commandHandler.Run(Command);
		}
	}
}
