using System;
using System.Collections.Generic;
using Caliburn.Micro;

namespace Gemini.Framework.Commands
{
	public interface ICommandService
	{
		/// <summary>
		/// The gesture binder enumerates this twice per load, so it should yield the same
		/// definitions each time.
		/// </summary>
		IEnumerable<CommandDefinition> CommandDefinitions { get; }

		/// <summary>
		///     Get a command definition by its name. You can use to find commands that don't show up in the standard pathway e.g.
		///     builtin commands.
		/// </summary>
		CommandDefinition GetCommandDefinition(string commandName);

		/// <summary>
		///     Get a command definition by its type.
		/// </summary>
		CommandDefinition GetCommandDefinition(Type commandDefinitionType);

		/// <summary>
		///     Get a command definition by its type.
		/// </summary>
		CommandDefinition GetCommandDefinition<TCommand>() where TCommand : CommandDefinition;

		Command GetCommand(CommandDefinition commandDefinition);

		Command GetCommand(Type commandDefinitionType);

		TargetableCommand GetTargetableCommand(Command command);

		TargetableCommand GetTargetableCommand(Type commandDefinitionType);

		/// <summary>
		/// Shortcut through typeof; it gives the same result as the Type overload.
		/// </summary>
		TargetableCommand GetTargetableCommand<TCommand>() where TCommand : CommandDefinition => GetTargetableCommand(typeof(TCommand));
	}
}
