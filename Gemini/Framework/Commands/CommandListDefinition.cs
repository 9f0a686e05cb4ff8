namespace Gemini.Framework.Commands
{
	/// <summary>
	///     Used as a marker to indicate a command is a list of commands, and should be generated
	///     sequentially based on implementations available in the IoC container.
	/// </summary>
	public abstract class CommandListDefinition : CommandDefinition
	{
		/// <summary>
		/// Sealed so a list definition can never report itself as a single command.
		/// </summary>
		public sealed override bool IsList => true;

		public override string? Icon => null;
	}
}
