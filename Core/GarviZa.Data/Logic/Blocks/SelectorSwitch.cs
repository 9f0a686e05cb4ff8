/*
 * Configures a selector switch as a synchronized input with a 20 ms on filter, a 10 ms off filter,
 * no simultaneity window and a startup test. Its three modes share the first pin, and every pin
 * allows only the Zero off signal type. Io, added first, becomes active.
 */
using Protos.GarviZa;
using Util;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks
{
    [AnyMap("4f8dc57e-daf6-4489-bbc9-351a91ec0a98", typeof(Protos.GarviZa.SelectorSwitch_DTO))]
    public sealed class SelectorSwitch : SynchronizedInput
    {
        public SelectorSwitch()
        {
            FilterOff = TypedTimeSpan.FromMilliseconds(10);
            FilterOn = TypedTimeSpan.FromMilliseconds(20);
            Simultaneity = TypedTimeSpan.ZeroMilliseconds;
            StartupTest = true;

            var pin1 = new InputPin(this)
            {
                AllowedSignalTypesOff = SignalTypeHelper.Zero,
            };

            PinCollection.AddMode(PinConfigurationMode.Io,
                pin1);
            // IoTest adds a second plain pin; IoInverted below adds a separate, inverted second
            // pin.
            PinCollection.AddMode(PinConfigurationMode.IoTest,
                pin1, new InputPin(this){AllowedSignalTypesOff = SignalTypeHelper.Zero});
           
            
            // Switching from either two-pin mode back to Io drops its second pin and zeroes that
            // pin's number.
            PinCollection.AddMode(
                PinConfigurationMode.IoInverted,
                pin1, new InputPin(this)
                {
                    IsInverted = true,
                    AllowedSignalTypesOff = SignalTypeHelper.Zero
                });
        }
    }
}
