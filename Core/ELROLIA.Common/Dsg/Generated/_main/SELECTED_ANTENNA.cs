/*
 * Byte choosing the chip antenna (0, the default) or the external antenna (1).
 */
#pragma warning disable CS8981
namespace ELROLIA.Common.Dsg.Generated._main;

public enum SELECTED_ANTENNA : byte
{
    CHIP_ANTENNA = 0,
    EXTERNAL_ANTENNA = 1
}
