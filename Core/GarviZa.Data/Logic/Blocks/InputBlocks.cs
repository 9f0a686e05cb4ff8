/*
 * Concrete input blocks built on SynchronizedInput. Each constructor sets timing defaults and
 * registers pin sets per configuration mode through PinCollection.AddMode, and some also pick a
 * starting mode. Pins passed to several modes are shared objects, so their settings carry across
 * mode switches.
 */
using System;
using System.ComponentModel;
using System.Linq;
using AutoMapper;
using Protos.GarviZa;
using Util;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("544fb264-7f61-4634-a52f-1080009ba259")]
public sealed class AdvancedInput : SynchronizedInput
{
    public AdvancedInput()
    {
        FilterOff = TypedTimeSpan.FromMilliseconds(2);
        FilterOn = TypedTimeSpan.FromMilliseconds(10);

        // Eight pins are created once, and mode i uses the first i of them. Switching from three
        // to five pins therefore keeps the settings of pins 0 to 2.
        var pins = Enumerable.Range(0, 8)
            .Select(_ => new InputPin(this))
            .ToList();
        
        //Mode enums correspond to number of pins
        for (var i = 1; i <= 8; i++)
        {
            //Take the first i pins for each mode
            PinCollection.AddMode((PinConfigurationMode)i, pins.Take(i));
        }

        PinCollection.Mode = PinConfigurationMode.TwoPins;
    }
}

[AnyMap("1bb0b901-54ca-4b70-9d68-bfb89251f299")]
public sealed class DoorSwitch : SynchronizedInput
{
    [InspectorReadOnly]
    public override TypedTimeSpan Simultaneity
    {
        get => base.Simultaneity;
        set
        {
            // The override only skips the base setter when the value is unchanged. Its difference
            // from the base is the InspectorReadOnly marking.
            if (Simultaneity == value) return;
            base.Simultaneity = value;
        }
    }

    [Browsable(false)]
    public override TypedTimeSpan RequireAllZero
    {
        get => base.RequireAllZero;
        set
        {
            // Browsable(false) hides this property from property grids, and the constructor fixes
            // it at zero.
            if (RequireAllZero == value) return;
            base.RequireAllZero = value;
        }
    }

    public DoorSwitch()
    {
        Simultaneity = TypedTimeSpan.FromMilliseconds(500);
        RequireAllZero = TypedTimeSpan.ZeroMilliseconds;
        
        FilterOn = TypedTimeSpan.FromMilliseconds(10);
        FilterOff = TypedTimeSpan.FromMilliseconds(2);

        // Each mode gets its own pair of pins, so OSSD and plain pin settings are kept apart.
        PinCollection.AddMode(PinConfigurationMode.TwoOssd, new OssdInputPin(this), new OssdInputPin(this));
        PinCollection.AddMode(PinConfigurationMode.X2, 
            new InputPin(this), 
            new InputPin(this)); 
    }
}

public class EnablingDevice: SynchronizedInput
{
    public EnablingDevice() : base()
    {
    }
}

[AnyMap("3307437e-31d2-474a-8456-f65b8e814b05")]
public class EStop : SynchronizedInput
{
    public EStop() : base()
    {
        Simultaneity = TypedTimeSpan.FromMilliseconds(0);
        FilterOff = TypedTimeSpan.FromMilliseconds(2);
        FilterOn = TypedTimeSpan.FromMilliseconds(10);

        // pin0 is shared by all three modes. In TwoInverted, the second pin starts inverted.
        var pin0 = new InputPin(this);
        PinCollection.AddMode(PinConfigurationMode.X1, pin0);
        PinCollection.AddMode(PinConfigurationMode.X2, 
            pin0,
            new InputPin(this));
        PinCollection.AddMode(PinConfigurationMode.TwoInverted, 
            pin0,
            new InputPin(this)
            {
                IsInverted = true
            });
        
        PinCollection.Mode = PinConfigurationMode.X2;
    }
}
