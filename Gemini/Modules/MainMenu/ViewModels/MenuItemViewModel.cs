/*
 * Abstract menu item that adds no members to MenuItemBase.
 */
namespace Gemini.Modules.MainMenu.ViewModels
{
    public abstract class MenuItemViewModel : MenuItemBase
    {
    }
}
