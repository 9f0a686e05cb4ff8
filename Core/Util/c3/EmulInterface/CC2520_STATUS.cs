using System;

namespace Util.c3.EmulInterface
{
    /// <summary>
    /// One flag per bit of the byte, all eight named, so every byte value is a combination of
    /// names; RSSI_VALID is 0x40 and XOSC_STABLE is 0x80.
    /// </summary>
    [Flags]
    public enum CC2520_STATUS : byte
    {
        None                    = 0,
        RX_ACTIVE               = 1 << 0,
        TX_ACTIVE               = 1 << 1,
        DPU_L_ACTIVE            = 1 << 2, 
        DPU_H_ACTIVE            = 1 << 3,
        EXCEPTION_CHANNEL_B     = 1 << 4,
        EXCEPTION_CHANNEL_A     = 1 << 5,
        RSSI_VALID              = 1 << 6,
        XOSC_STABLE             = 1 << 7,
    }
}
