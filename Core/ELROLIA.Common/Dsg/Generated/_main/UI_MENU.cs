/*
 * Byte menu indices 0 to 6, followed by a count entry.
 */
#pragma warning disable CS8981
namespace ELROLIA.Common.Dsg.Generated._main;

/// <summary>
/// UI_MENU 
/// </summary>
public enum UI_MENU : byte
{
    NODE = 0,
    IO = 1,
    VOLT = 2,
    MEMORY = 3,
    RADIO = 4,
    SIMPLE_CAN = 5,
    RADIO_CAN = 6,
    /// <summary>
    /// NUM_MENUS is 7, the number of entries before it, and is not itself a menu.
    /// </summary>
    NUM_MENUS = 7,
}
