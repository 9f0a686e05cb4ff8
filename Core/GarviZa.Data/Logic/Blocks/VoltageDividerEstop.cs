/*
 * Defines a logic block with an "on" output and an "error" output, fed by one or two input pins.
 * The constructor sets the timing defaults, builds both pins with the signal types they allow when
 * off and on, and registers a two-pin mode and a one-pin mode. AppendSsplog first writes each
 * pin's own entry and then one logic line. That line passes every pin's input signal name into
 * sync_inputs, together with the debounce settings.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using NullGuard;
using Util;
using Util.c1;
using Util.c2;
using Util.Serialization.Attributes;
#pragma warning disable CS8625
namespace GarviZa.Data.Logic.Blocks;

[AnyMap("453e9300-5404-4068-9b4e-0599b4e80496")]
public class VoltageDividerEstop : SynchronizedInput
{
    public OutputConnector ON                                           => GetOutput("on")!;
    public OutputConnector Error                                        => GetOutput("error")!;
    public override IEnumerable<OutputConnector> OnOutputs              => new[] { ON };

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly InputPin _pin1;

    public InputPin Pin1 => _pin1!;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly InputPin _pin2;

    public InputPin Pin2 => _pin2!;

    public VoltageDividerEstop() : base()
    {
        // These are defaults for a new block: simultaneity 0 ms, 2 ms filtering when switching off
        // and 10 ms when switching on.
        Simultaneity = TypedTimeSpan.FromMilliseconds(0);
        FilterOff    = TypedTimeSpan.FromMilliseconds(2);
        FilterOn     = TypedTimeSpan.FromMilliseconds(10);

        // Pin1 is a WindowInputPin, so its old-format entry records only its on signal type and
        // its pin number.
        _pin1 = new WindowInputPin
        {
            AllowedSignalTypesOff = new [] {Protos.GarviZa.IoSignalType.E13 },
            AllowedSignalTypesOn = new [] {Protos.GarviZa.IoSignalType.E64 },
        };

        _pin2 = new InputPin
        {
            AllowedSignalTypesOff = new [] {Protos.GarviZa.IoSignalType.E13 },
            AllowedSignalTypesOn = new [] {Protos.GarviZa.IoSignalType.E01 },
        };

        // Pin1 belongs to both modes, while Pin2 is used only in the two-pin mode.
        this.PinCollection.AddMode(Protos.GarviZa.PinConfigurationMode.TwoPins, Pin1, Pin2);
        this.PinCollection.AddMode(Protos.GarviZa.PinConfigurationMode.OnePin, Pin1);
    }

    public override void UpdateOutputSignalNamesV06()
    {
        base.UpdateOutputSignalNamesV06();
        // This runs after the base update, so the suffix is added to whatever name the base call
        // leaves on Error.
        Error.SignalName += "_error";
    }

    public override void AppendSsplog(Ssplog2Yaml_Node result)
    {
        // pins
        foreach (InputPin pinInfo in PinCollection)
        {
            // Each pin in the collection writes its own entry before the logic line is added.
            pinInfo.GeneratePinSsplog(result);
        }

        // logic
        var inputSignals = string.Join(",", PinCollection.Select(p => "i=" + p.InputSignalName));
        // The debounce times are the FilterOn and FilterOff properties in milliseconds; the other
        // values are fixed.
        var config       = $"req_zero_time=0,simultaneity=0,debounce_on={FilterOn.RoundedMillis},debounce_off={FilterOff.RoundedMillis},startup_test=false";
        // Example: with pins named a and b, FilterOn at 10 ms and FilterOff at 2 ms, this adds "X
        // = sync_inputs(i=a,i=b) |
        // req_zero_time=0,simultaneity=0,debounce_on=10,debounce_off=2,startup_test=false", where
        // X is the ON signal name.
        result.Logic.Add($"{ON.SignalName} = sync_inputs({inputSignals}) | {config}");
    }

}
