using System;
using System.Collections.Generic;
using System.Linq;

namespace Gemini.Framework.Commands
{
	/// <summary>
	///     The registered command definitions, and one <see cref="Command" /> and one <see cref="TargetableCommand" />
	///     per definition, made on first use.
	/// </summary>
	public class CommandService : ICommandService
	{
		private readonly ICommandRouter _commandRouter;
		private readonly Dictionary<CommandDefinition, Command> _commands = new Dictionary<CommandDefinition, Command>();
		private readonly Dictionary<Command, TargetableCommand> _targetableCommands = new Dictionary<Command, TargetableCommand>();

		public CommandService(IEnumerable<CommandDefinition> commandDefinitions, ICommandRouter commandRouter)
		{
			CommandDefinitions = commandDefinitions;
			_commandRouter = commandRouter;
		}

		public IEnumerable<CommandDefinition> CommandDefinitions { get; }

		public CommandDefinition GetCommandDefinition(string commandName) =>
			CommandDefinitions.FirstOrDefault(d => d.Name == commandName);

		public CommandDefinition GetCommandDefinition(Type commandDefinitionType) =>
			CommandDefinitions.First(d => d.GetType() == commandDefinitionType);

		public CommandDefinition GetCommandDefinition<TCommand>() where TCommand : CommandDefinition =>
			GetCommandDefinition(typeof(TCommand));

		public Command GetCommand(CommandDefinition commandDefinition)
		{
			if (!_commands.TryGetValue(commandDefinition, out var command))
				_commands[commandDefinition] = command = new Command(commandDefinition);
			return command;
		}

		public Command GetCommand(Type commandDefinitionType) => GetCommand(GetCommandDefinition(commandDefinitionType));

		public TargetableCommand GetTargetableCommand(Command command)
		{
			if (!_targetableCommands.TryGetValue(command, out var targetableCommand))
				_targetableCommands[command] = targetableCommand = new TargetableCommand(command, _commandRouter);
			return targetableCommand;
		}

		public TargetableCommand GetTargetableCommand(Type commandDefinitionType) => GetTargetableCommand(GetCommand(commandDefinitionType));
	}
}
