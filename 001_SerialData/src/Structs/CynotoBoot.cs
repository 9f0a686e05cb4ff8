namespace Serial.Data.Structs
{
    /// <summary>
    /// Bootloader helpers for Cynoto ports. SimplifierCynotoPort imports it with "using static"
    /// and uses none of its members, so it has none.
    /// </summary>
    public static class CynotoBoot
    {
    }
}
