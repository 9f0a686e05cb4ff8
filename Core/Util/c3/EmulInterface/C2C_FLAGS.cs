/*
 * Two 32-bit flag sets, C2C_FLAGS1TO2 and C2C_FLAGS2TO1, with one named bit per condition. Several
 * STABLE_BIT0 to BIT2 names take three adjacent bits each, so a shift and & 7 read them as one
 * number from 0 to 7.
 */
using System;

namespace Util.c3.EmulInterface
{
    [Flags]
    public enum C2C_FLAGS1TO2 : UInt32
    {
        None = 0,
        RESTART  = 1 << 0,
		RLY_PWR_ON = 1 << 1,
		SIO_PWR_ON = 1 << 2,
		SIO_SHORT_CIRCUIT = 1 << 3,
        CAN_TX_DISABLE = 1 << 4,
        EN_PLUS12V_C1 = 1 << 5,
        EN_PLUS12V_C2 = 1 << 6,
        SIO_SHORT_CIRCUIT_CHECKING = 1 << 8,

        /// <summary>
        /// Bits 16 to 18: (flags &gt;&gt; 16) &amp; 7 reads them, so BIT0 | BIT2 gives 5.
        /// </summary>
        C2_3V3_STABLE_BIT0 = 1 << 16,
        C2_3V3_STABLE_BIT1 = 1 << 17,
        C2_3V3_STABLE_BIT2 = 1 << 18,

        /// <summary>
        /// 1 &lt;&lt; 31 as an int is negative, so the cast to UInt32 is needed for the constant to
        /// fit the UInt32 base.
        /// </summary>
        REQUEST_RELOAD_PWR_RELATE = (UInt32)1 << 31,
    }

    [Flags]
    public enum C2C_FLAGS2TO1 : UInt32
    {
        None = 0,
        IN_RUNNING = 1 << 0,
        RESTART  = 1 << 1,
        REL_ON = 1 << 2,
        EN_PLUS12V_C2 = 1 << 3,

        C1_3V3_STABLE_BIT0 = 1 << 9,
        C1_3V3_STABLE_BIT1 = 1 << 10,
        C1_3V3_STABLE_BIT2 = 1 << 11,

        REL_PWR_STABLE_BIT0 = 1 << 12,
        REL_PWR_STABLE_BIT1 = 1 << 13,
        REL_PWR_STABLE_BIT2 = 1 << 14,
        SIO_PWR_STABLE_BIT0 = 1 << 15,
        SIO_PWR_STABLE_BIT1 = 1 << 16,
        SIO_PWR_STABLE_BIT2 = 1 << 17,

        EN_PLUS12V_C1_STABLE_BIT0 = 1 << 18,
        EN_PLUS12V_C1_STABLE_BIT1 = 1 << 19,
        EN_PLUS12V_C1_STABLE_BIT2 = 1 << 20,
        EN_PLUS12V_C2_STABLE_BIT0 = 1 << 21,
        EN_PLUS12V_C2_STABLE_BIT1 = 1 << 22,
        EN_PLUS12V_C2_STABLE_BIT2 = 1 << 23,
        
        GOT_UPPER_FRAME_COUNTER = 1 << 24,

        RESPOND_RELOAD_PWR_RELATE = (UInt32)1 << 31,
    }
}
