namespace Gemini.Modules.MainMenu
{
    /// <summary>
    /// Fills the main menu from the menu definitions when it is built (see MenuBuilder).
    /// </summary>
    public interface IMenuBuilder
    {
    }
}
