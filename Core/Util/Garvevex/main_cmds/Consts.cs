/*
 * Two constants: a unit info header marker and a ring buffer size of 256.
 */
namespace Util.Garvevex.main_cmds
{
    public static class Consts
    {
        public const int UNIT_INFO_HEADER_MAGIC = 0x105CC634;
        public const int CYNOTO_GENERAL_RINGBUF_SIZE = 256;
    }
}
