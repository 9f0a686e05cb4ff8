namespace Util.c3.EmulInterface
{
    public enum ADC_IDX : byte
    {
        SIO1 = 0,
        SIO2,
        SIO3,
        SIO4,
        SIO5,
        SIO6,
        SIO7,
        SIO8,
        SIO9,
        SIO10,
        SIO11,
        SIO12,
        SIO13,
        SIO14,
        /// <summary>
        /// These two follow SIO14, so inserting channels before them shifts their indices.
        /// </summary>
        PLUS12V_1, // added for HW V1.0
        PLUS12V_2, // added for HW V1.0
        /// <summary>
        /// DUMMY follows the last real channel, so its value equals the channel count of 16.
        /// </summary>
        DUMMY
    }
}
