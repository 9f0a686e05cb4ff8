/*
 * Holds a shared size limit for radio packet configuration data.
 */
namespace Serial.Dalsavel.Gen;

public static class Consts
{
    public const int RADIOPKT_MAX_CFG_DATA_SIZE = 100;
};
