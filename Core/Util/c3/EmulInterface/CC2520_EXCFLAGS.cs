/*
 * 32-bit set naming exception bits 0 through 23, one bit per flag, laid out in groups of four.
 * Several exceptions combine with |, and bits 24 to 31 carry no name.
 */
using System;

namespace Util.c3.EmulInterface
{
    [Flags]
    public enum CC2520_EXCFLAGS : UInt32
    {
        None = 0,

        /// <summary>
        /// For example, TX_FRM_DONE | RX_FRM_DONE is 0x102, and all named bits 0 to 23 together
        /// give 0xFFFFFF.
        /// </summary>
        RF_IDLE               =   1 <<   0,
        TX_FRM_DONE           =   1 <<   1,
        TX_ACK_DONE           =   1 <<   2,
        TX_UNDERFLOW          =   1 <<   3,

        TX_OVERFLOW           =   1 <<   4,
        RX_UNDERFLOW          =   1 <<   5,
        RX_OVERFLOW           =   1 <<   6,
        RXENABLE_ZERO         =   1 <<   7,

        RX_FRM_DONE           =   1 <<   8,
        RX_FRM_ACCEPTED       =   1 <<   9,
        SRC_MATCH_DONE        =   1 <<  10,
        SRC_MATCH_FOUND       =   1 <<  11,

        FIFOP                 =   1 <<  12,
        SFD                   =   1 <<  13,
        DPU_DONE_L            =   1 <<  14,
        DPU_DONE_H            =   1 <<  15,

        MEMADDR_ERROR         =   1 <<  16,
        USAGE_ERROR           =   1 <<  17,
        OPERAND_ERROR         =   1 <<  18,
        SPI_ERROR             =   1 <<  19,

        RF_NO_LOCK            =   1 <<  20,
        RX_FRM_ABORTED        =   1 <<  21,
        RXBUFMOV_TIMEOUT      =   1 <<  22,
        UNUSED                =   1 <<  23,  // Unused (always zero)    
    }
}
