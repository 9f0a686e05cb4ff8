/*
 * Byte flag set of two radio info bits; None means neither set.
 */
using System;

namespace Util.c3.EmulInterface
{
    [Flags]
    public enum C2C_RADIO_INFO_FLAGS : byte
    {
        None                            = 0,
        SHOULD_TX_RADIO                 = 1 << 0,
        RX_PACKET_OK_TO_USE             = 1 << 1,
    }
}
