/*
 * Antenna choice byte: internal, randomly both, or external, 0 to 2.
 */
namespace Util.c3.EmulInterface
{
    public enum ANTENNA_SELECT : byte
    {
        INTERNAL = 0,
        RANDOM_BOTH,
        EXTERNAL,
    }
}
