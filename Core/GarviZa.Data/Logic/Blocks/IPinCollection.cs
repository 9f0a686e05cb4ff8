/*
 * Describes a set of pins whose configuration mode can be read, set and chosen from listed
 * possibilities.
 */
namespace GarviZa.Data.Logic.Blocks;

public interface IPinCollection
{
    public IEnumerable<IPin> Pins { get; }
    public event EventHandler? ModeChanged;
    public Protos.GarviZa.PinConfigurationMode Mode
    {
        get;set;
    }
    public IEnumerable<Protos.GarviZa.PinConfigurationMode> PossibleModes { get; }
    public IEnumerable<PinCollectionConfiguration> PossibleConfigurations { get; }
}
