/*
 * Byte codes for a rejected packet; sparse, so 3, 5 and 6 have no name.
 */
namespace Util.c3.EmulInterface
{
    public enum BAD_PACKET_REASON : byte
    {
        UNDEFINED = 0,
        CRC = 1,
        BAD_LEN_DMA = 2,
        BAD_LEN_OUT_OF_RANGE = 4,
        BAD_SLOT_ID = 7,
        FRAME_COUNTER = 8,      // called BAD_LEN_PKT8 before
        PACKET_CHECK = 9        // called BAD_LEN_FRAME_TMO before
    }
}
