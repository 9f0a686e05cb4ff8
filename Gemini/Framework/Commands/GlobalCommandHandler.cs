using System;
using System.Threading.Tasks;
using Caliburn.Micro;
using Gemini.Framework.Tools;

namespace Gemini.Framework.Commands
{
	public abstract class GlobalCommandHandler<TCommandDefinition> : ICommandHandler<TCommandDefinition>, ICommandHandler, IGlobalCommandHandler
		where TCommandDefinition : CommandDefinition
	{
		public abstract Task Run(Command command);

		/// <summary>
		///     This is a global command handler, therefore by default this always enabled. To customize,
		///     just override this method to use built-in logic for enabled, visible and checked.
		/// </summary>
		public virtual void Update(Command command)
		{
			// The base only rejects null and leaves the command's state as it is. Overrides should
			// keep this null check.
			if (command == null)
				throw new ArgumentNullException("command");
		}
	}

	public abstract class ShowToolCommandHandler<TCommandDefinition, TTool> : GlobalCommandHandler<TCommandDefinition> where TCommandDefinition : CommandDefinition where TTool : ITool
	{
		/// <summary>
		/// Sealed so subclasses only pick the definition and tool types.
		/// </summary>
		public sealed override Task Run(Command command)
		{
			if (command == null)
				throw new ArgumentNullException("command");

			// The tool is resolved from the container on every run. Show runs synchronously, so a
			// completed task is returned.
			IoC.Get<TTool>().Show();
			return Task.CompletedTask;
		}
	}
}
