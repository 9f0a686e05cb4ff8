using System;

namespace Gemini.Framework.Commands
{
	/// <summary>
	///     Base of every <see cref="ICommandHandler{TCommandDefinition}" />: the handlers of all definitions in one type.
	/// </summary>
	public interface ICommandHandler
	{
	}

	/// <summary>
	///     Base of every <see cref="ICommandListHandler{TCommandDefinition}" />.
	/// </summary>
	public interface ICommandListHandler
	{
	}

	/// <summary>
	///     A handler that is always there (registered in the container), not only while its document or tool is active.
	///     The command router falls back to these.
	/// </summary>
	public interface IGlobalCommandHandler
	{
	}

	/// <summary>
	///     Binds the key gestures of all command definitions once the main window is loaded.
	/// </summary>
	public interface ICommandKeyGestureBinder
	{
	}

	/// <summary>
	///     Marks a command definition. Definitions are found by scanning the assemblies, so this is a marker only.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class CommandDefinitionAttribute : Attribute
	{
	}

	/// <summary>
	///     Marks a command handler. Global handlers are found by scanning the assemblies, so this is a marker only.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class CommandHandlerAttribute : Attribute
	{
	}
}
