/*
 * Fills the main menu bar from the injected menu definitions as soon as the builder is
 * constructed. Root menus are taken in ascending sort order. Each becomes a text item whose
 * children are command items resolved through the command service, with separators between item
 * groups. Root menus that end up with no children are left out.
 */
using System.Collections.Generic;
using System.Linq;
using Gemini.Framework.Commands;
using Gemini.Framework.MainMenu;
using Gemini.Modules.MainMenu.ViewModels;

namespace Gemini.Modules.MainMenu
{
    public class MenuBuilder : IMenuBuilder
    {
        private readonly ICommandService _commandService;
        private readonly IEnumerable<IMenuDefinition> _menuDefinitions;

        public ICommandService CommandService => this._commandService;
        public IEnumerable<IMenuDefinition> MenuDefinitions => this._menuDefinitions;

        public MenuBuilder(
            ICommandService commandService,
            IEnumerable<IMenuDefinition> menuDefinitions,
            IMainMenu mainMenu)
        {
            this._commandService = commandService;
            this._menuDefinitions = menuDefinitions;
            // The menu is built inside the constructor, so every definition must already be
            // available when the builder is created.
            this.BuildMenuBar(mainMenu);
        }

        private void BuildMenuBar(IMainMenu result)
        {
            // OrderBy is stable, so root menus with equal SortOrder keep their enumeration order.
            foreach (var rootMenu in MenuDefinitions.OrderBy(m => m.SortOrder))
            {
                var menuItem = new TextMenuItemViewModel(rootMenu.Name, null);

                // Separators go only between non-empty groups. For example, groups [A], [], [B, C]
                // give A, separator, B, C.
                var firstSection = true;
                foreach(var itemGroup in rootMenu.Items)
                {
                    // Empty groups are skipped before the flag is cleared, so they neither add a
                    // separator nor use up the first-section slot.
                    if(!itemGroup.Any())
                        continue;

                    if (!firstSection)
                        menuItem.Children.Add(new MenuItemSeparator());

                    firstSection = false;
                    foreach (var itemDef in itemGroup)
                    {
                        var command = this.CommandService.GetCommand(itemDef.CommandDefinitionType);
                        menuItem.Children.Add(new CommandMenuItemViewModel(menuItem, command));
                    }
                }

                // A root menu whose groups were all empty is never added to the bar.
                if (!menuItem.Children.Any())
                    continue;

                result.Items.Add(menuItem);
            }
        }
    }
}
