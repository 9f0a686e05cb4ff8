/*
 * Packs four relay states into one byte, two bits each: SR1A in bits 0-1, SR1B in 2-3, SR2A in 4-5
 * and SR2B in 6-7.
 */
#pragma warning disable CS8981
namespace ELROLIA.Common.Dsg.Generated._main;

public enum SAFE_RLY_STATUS : byte
{
    RESEARVE                        = 0,
    SR1A_ON                         = 0x01,
    SR1A_OFF                        = 0x02,
    /// <summary>
    /// ABNORMAL sets both bits of a pair (0x03 is 0x01|0x02). Without [Flags], a combined byte such
    /// as 0x05 has no single name.
    /// </summary>
    SR1A_ABNORMAL                   = 0x03,
    SR1B_ON                         = 0x04,
    SR1B_OFF                        = 0x08,
    SR1B_ABNORMAL                   = 0x0c,
    SR2A_ON                         = 0x10,
    SR2A_OFF                        = 0x20,
    SR2A_ABNORMAL                   = 0x30,
    SR2B_ON                         = 0x40,
    SR2B_OFF                        = 0x80,
    SR2B_ABNORMAL                   = 0xc0,
}
