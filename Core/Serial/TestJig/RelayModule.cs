using System.Diagnostics.CodeAnalysis;

namespace Serial.TestJig;

/// <summary>
/// Defines a single relay module (typically containing multiple different relays).
/// The number of relays, a module index for addressing purposes, and an inversion flag that will
/// result in the relay bits being set to high (vs. low) when enabled.
/// </summary>
public class RelayModule
{
    /// <summary>Total number of relays in the module.</summary>
    public int NumRelays { get; }
    
    /// <summary>Index of this module (defined by relay's DIP switches).</summary>
    public int Index { get; }

    /// <summary>Inverted (ie, relay bit high means it is disabled).</summary>
    public bool Inverted { get; }


    [NotNull]
    private readonly Dictionary<string, int>? bitMap;

    /// <summary>
    /// Mapping of relay names (as defined in the config YAML file) by their bit number.
    /// </summary>
    [NotNull]
    public Dictionary<string, int> BitMap => bitMap ?? throw new InvalidOperationException();


    /// <summary>Bits set to enable each relay in this module.</summary>
    public byte RelayStatesBits { get; set; }


    /// <param name="numRelays">Total number of relays in the module.</param>
    /// <param name="index">Index of this module (defined by relay's DIP switches).</param>
    /// <param name="inverted">Inverted (ie, relay bit high means it is disabled).</param>
    /// <param name="bitmap">Mapping of relay names (as defined in the config YAML file) by their bit number.</param>
    /// <exception cref="ArgumentNullException"></exception>
    public RelayModule(int numRelays, int index, bool inverted, Dictionary<string, int> bitmap)
    {
        if (bitmap is null)  throw new ArgumentNullException(nameof(bitmap));

        // The map is copied, so later changes to the caller's dictionary do not affect this
        // module.
        bitMap = new Dictionary<string, int>(bitmap);
        NumRelays = numRelays;
        Index = index;
        Inverted = inverted;
    }


    /// <summary>Get command to pass to device to define all the states of the relays.</summary>
    public string GetCmd()
    {
        // With Inverted set, ~ acts on an int, so the number sent is negative; e.g. state 5 gives
        // "RLY0=-6;".
        return $"RLY{Index}={(Inverted ? ~RelayStatesBits : RelayStatesBits)};";
    }


    /// <summary>Clear the bits of all relays (ie, disable all).</summary>
    public void Clear()
        => RelayStatesBits = 0;


    /// <summary>
    /// Given the relay named property from the config file, set its bit in preparation to enable it.
    /// </summary>
    /// <exception cref="ArgumentNullException"></exception>
    public void SetBit(string bitName)
    {
        if (bitName is null) throw new ArgumentNullException(nameof(bitName));

        // Bit numbers come from the YAML; a bit of 8 or more shifts past the byte and is lost by
        // the cast, and an unknown name throws KeyNotFoundException.
        RelayStatesBits |= (byte)(1 << BitMap![bitName]);
    }
}
