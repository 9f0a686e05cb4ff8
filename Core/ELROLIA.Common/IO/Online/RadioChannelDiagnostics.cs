/*
 * Stores the latest energy reading for one radio channel and raises a change notification when a
 * different value is set, so bound views update.
 */
using ELROLIA.Common.Util;
using ReactiveUI;
using RadioChannel = Util.RadioChannel;

namespace ELROLIA.Common.IO.Online;

public class RadioChannelDiagnostics(RadioChannel radioChannel) : ReactiveObject
{
    public RadioChannel RadioChannel { get; } = radioChannel;

    private int _energyMeasurement;
    public int EnergyMeasurement {
        get => _energyMeasurement;
        set => this.RaiseAndSetIfChanged(ref _energyMeasurement, value);
    }
}
