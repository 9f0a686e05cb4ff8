/*
 * IO kinds numbered implicitly 0 to 7 in declaration order.
 */
namespace ELROLIA.Common.Firmware.Sl3;

public enum Sl3IoType
{
    dig_input,
    combo,
    dig_output,
    relay,
    xpulse_in,
    xpulse_out,
    ossd,
    win_input
}
