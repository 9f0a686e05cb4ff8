/*
 * Describes one toolbar entry by the Type of its command definition. The constructor rejects null,
 * while Create<T> accepts any type argument because it has no CommandDefinition constraint.
 */
using System;
using Gemini.Framework.Commands;
using Gemini.Framework;

namespace Gemini.Framework.ToolBars
{
    public class ToolBarItemDefinition
    {
        public ToolBarItemDefinition(Type commandDefinitionType)
        {
            if (commandDefinitionType == null) throw new ArgumentNullException(nameof(commandDefinitionType));

            CommandDefinitionType = commandDefinitionType;
        }

        public static ToolBarItemDefinition Create<TCommandType>()
        {
            return new ToolBarItemDefinition(typeof(TCommandType));
        }

        public Type CommandDefinitionType { get; }
    }
}
