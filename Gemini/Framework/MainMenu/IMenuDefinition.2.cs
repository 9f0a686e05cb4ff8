/*
 * A named main-menu entry with a sort order and its groups of menu items.
 */
using System.Collections.Generic;
using elrolia.Util.Annotations;

namespace Gemini.Framework.MainMenu
{
    public interface IMenuDefinition
    {
        [NotNull]
        string Name { get; }
        int SortOrder { get; }

        [NotNull]
        IEnumerable<MenuItemGroupDefinition> Items { get; }
    }
}
