/*
 * Describes a named main-menu entry with a sort order and grouped items.
 */
using System.Collections.Generic;

namespace Gemini.Framework.MainMenu;

public interface IMenuDefinition
{
    string Name { get; }
    int SortOrder { get; }
    IEnumerable<MenuItemGroupDefinition> Items { get; }
}
