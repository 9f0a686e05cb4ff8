using System;
using System.Threading.Tasks;

namespace Gemini.Framework.Commands
{
	/// <summary>
	///     One handler (a global handler, or the active document or tool) for one command definition type. Update and
	///     Run call the handler's <see cref="ICommandHandler{TCommandDefinition}" /> (or
	///     <see cref="ICommandListHandler{TCommandDefinition}" />) members for that type.
	/// </summary>
	public sealed class CommandHandlerWrapper
	{
		public CommandHandlerWrapper(Type commandDefinitionType, object commandHandler)
		{
			CommandDefinitionType = commandDefinitionType ?? throw new ArgumentNullException(nameof(commandDefinitionType));
			CommandHandler = commandHandler ?? throw new ArgumentNullException(nameof(commandHandler));
		}

		public Type CommandDefinitionType { get; }

		public object CommandHandler { get; }

		/// <summary>
		///     The handler interface for a definition type: list definitions have list handlers.
		/// </summary>
		public static Type GetHandlerInterface(Type commandDefinitionType) =>
			(typeof(CommandListDefinition).IsAssignableFrom(commandDefinitionType) ? typeof(ICommandListHandler<>) : typeof(ICommandHandler<>))
			.MakeGenericType(commandDefinitionType);

		/// <summary>
		///     List handlers have no Update: their command keeps its state.
		/// </summary>
		public void Update(Command command) =>
			GetHandlerInterface(CommandDefinitionType).GetMethod(nameof(ICommandHandler<CommandDefinition>.Update))?.Invoke(CommandHandler, new object[] { command });

		public Task Run(Command command) =>
			(Task)GetHandlerInterface(CommandDefinitionType).GetMethod(nameof(ICommandHandler<CommandDefinition>.Run))!.Invoke(CommandHandler, new object[] { command })!;
	}
}
