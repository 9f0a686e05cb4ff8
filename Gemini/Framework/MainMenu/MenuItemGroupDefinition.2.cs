/*
 * A named list type grouping menu item definitions, with no members of its own.
 */
using System.Collections.Generic;

namespace Gemini.Framework.MainMenu
{
    public class MenuItemGroupDefinition : List<MenuItemDefinition>
    {
    }
}
