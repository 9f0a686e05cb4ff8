/*
 * Records which command definition type a menu entry stands for. The constructor accepts any
 * non-null Type, while Create<T> limits the argument at compile time to CommandDefinition
 * subclasses.
 */
using System;
using Gemini.Framework.Commands;

namespace Gemini.Framework.MainMenu
{
    public class MenuItemDefinition
    {
        readonly Type commandDefinitionType;

        public Type CommandDefinitionType => commandDefinitionType ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Type Gemini.Framework.MainMenu.MenuItemDefinition::CommandDefinitionType()' is null.");

        public MenuItemDefinition(Type commandDefinitionType)
        {
            if (commandDefinitionType == null)
            {
                throw new ArgumentNullException(nameof(commandDefinitionType), "[NullGuard] commandDefinitionType is null.");
            }

            this.commandDefinitionType = commandDefinitionType;
        }

        public static MenuItemDefinition Create<T>()
            where T : CommandDefinition
        {
            return new MenuItemDefinition(typeof(T)) ?? throw new InvalidOperationException("[NullGuard] Return value of method 'Gemini.Framework.MainMenu.MenuItemDefinition Gemini.Framework.MainMenu.MenuItemDefinition::Create()' is null.");
        }
    }
}
