/*
 * Describes one main-menu entry by the Type of its command definition. The constructor rejects
 * null, and Create<T> builds an entry from a type argument limited to CommandDefinition
 * subclasses.
 */
using System;
using Gemini.Framework.Commands;
using Gemini.Framework;

namespace Gemini.Framework.MainMenu
{
    public class MenuItemDefinition
    {
        public MenuItemDefinition(System.Type commandDefinitionType)
        {
            if (commandDefinitionType == null) throw new ArgumentNullException(nameof(commandDefinitionType));

            CommandDefinitionType = commandDefinitionType;
        }

        public static MenuItemDefinition Create<T>()
            where T : CommandDefinition
        {
            return new MenuItemDefinition(typeof(T));
        }

        public Type CommandDefinitionType { get; }
    }
}
