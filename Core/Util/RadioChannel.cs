using System.Linq;

namespace Util;

/// <summary>
/// A radio channel, 1 to 16. The radio itself numbers the same channels 11 to 26 (11-based).
/// Channel 0 is no channel (<see cref="Zero"/>) and is 0 in both numberings.
/// </summary>
public readonly record struct RadioChannel(int Channel)
{
    public static RadioChannel Zero => new(0);

    public static RadioChannel[] All => Enumerable.Range(1, 16).Select(From1Based).ToArray();

    public static RadioChannel From1Based(int channel) => new(channel);

    public static RadioChannel From11Based(int channel11Based) => new(channel11Based == 0 ? 0 : channel11Based - 10);

    public byte Channel11Based => (byte)(IsZero ? 0 : Channel + 10);

    public bool IsZero => Channel == 0;

    public override string ToString() => Channel.ToString();
}
