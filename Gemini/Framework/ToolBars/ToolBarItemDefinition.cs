/*
 * Records which command-definition type a toolbar item invokes; Create<T> is shorthand for passing
 * typeof(T), and the constructor rejects a null type.
 */
using System;

namespace Gemini.Framework.ToolBars
{
	public class ToolBarItemDefinition
	{
		private readonly Type commandDefinitionType;

		public Type CommandDefinitionType
		{
			get { return commandDefinitionType; }
		}

		public ToolBarItemDefinition(Type commandDefinitionType)
		{
			if (commandDefinitionType == null) throw new ArgumentNullException(nameof(commandDefinitionType));
			this.commandDefinitionType = commandDefinitionType;
		}

		public static ToolBarItemDefinition Create<TCommandType>()
		{
			return new ToolBarItemDefinition(typeof (TCommandType));
		}
	}
}
