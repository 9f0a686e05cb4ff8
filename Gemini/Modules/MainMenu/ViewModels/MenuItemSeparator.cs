/*
 * Marker item that MenuItemEx renders as a separator.
 */
namespace Gemini.Modules.MainMenu.ViewModels
{
    public class MenuItemSeparator : MenuItemBase
    {
    }
}
