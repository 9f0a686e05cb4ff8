namespace Util.c3.EmulInterface
{
    //NOTE: contains small-type identifier inside, so we cannot set radio config as a whole packet for it replies eternally
    public enum C2C_RADIO_PKT_DATA_TYP : byte
    {
        /// <summary>
        /// Values are byte markers and are not contiguous, so switch on the names, not on a range.
        /// </summary>
        INVALID   = 0,
        TIMERS    = 5,
        SMALL     = 85,//'U'
        NRML_START = 90,//'Z'
        NRML_MIDDLE1  = 165,
        NRML_MIDDLE2  = 170,
        NRML_END  = 255,
    };
}
