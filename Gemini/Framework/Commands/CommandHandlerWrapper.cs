using System;
using System.Threading.Tasks;

namespace Gemini.Framework.Commands
{
	/// <summary>
	///     One handler (a global handler, or the active document or tool) for one command definition type. Update and
	///     Run call the handler's <see cref="ICommandHandler{TCommandDefinition}" /> members for that type.
	/// </summary>
	public sealed class CommandHandlerWrapper
	{
		public CommandHandlerWrapper(Type commandDefinitionType, object commandHandler)
		{
			CommandDefinitionType = commandDefinitionType;
			CommandHandler = commandHandler;
		}

		public Type CommandDefinitionType { get; }

		public object CommandHandler { get; }

		public static Type GetHandlerInterface(Type commandDefinitionType) => typeof(ICommandHandler<>).MakeGenericType(commandDefinitionType);

		public void Update(Command command) =>
			GetHandlerInterface(CommandDefinitionType).GetMethod(nameof(ICommandHandler<CommandDefinition>.Update))!.Invoke(CommandHandler, new object[] { command });

		public Task Run(Command command) =>
			(Task)GetHandlerInterface(CommandDefinitionType).GetMethod(nameof(ICommandHandler<CommandDefinition>.Run))!.Invoke(CommandHandler, new object[] { command })!;
	}
}
