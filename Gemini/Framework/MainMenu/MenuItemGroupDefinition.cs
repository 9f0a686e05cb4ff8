/*
 * Groups menu item definitions as a plain list, with all behaviour inherited from List.
 */
using System.Collections.Generic;

namespace Gemini.Framework.MainMenu
{
    public class MenuItemGroupDefinition : List<MenuItemDefinition>
    {
    }
}
