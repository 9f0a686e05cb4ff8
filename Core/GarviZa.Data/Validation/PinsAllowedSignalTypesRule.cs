using Protos.GarviZa;

using GarviZa.Data.Logic.Blocks;
using GarviZa.Data.Properties;

namespace GarviZa.Data.Validation
{
    /// <summary>
    /// Runs through all pin combinations and make sure there is no invalid combos like (Fire, Fault)
    /// and other invalid combinations.
    /// </summary>
    public class PinsAllowedSignalTypesRule : INodeValidationRule
    {
        /// <summary>
        /// Analyzes a node and reports any pins with invalid signal type combinations.
        /// </summary>
        /// <param name="node">node to analyze</param>
        /// <returns>Collection of errors</returns>
        public IEnumerable<ErrorItem> Analyze(Node node)
        {
            // Look at each pin and verify the pin signal pairs make sense.
            foreach (var item in node.Blocks.OfType<IHavePins>())
            {
                // Every pin is checked on its own, but errors are attached to the owning block, so
                // one block can collect several errors, even from the same pin.
                foreach (var pin in item.Pins)
                {
                    // An inverted pin swaps its on and off types before checking. For example, an
                    // inverted pin with On = A and Off = B gives min = B and max = A.
                    var min = pin.IsInverted ? pin.SignalTypeOff : pin.SignalTypeOn;
                    // The checks below compare min and max rather than the raw On and Off values,
                    // so they apply the same way to inverted and non-inverted pins.
                    var max = pin.IsInverted ? pin.SignalTypeOn : pin.SignalTypeOff;

                    // What is a binary window pin? Both pins have to be binary windows.
                    if (min == IoSignalType.StVoltageWindow && max != IoSignalType.StVoltageWindow)
                        yield return new(this, ValidationErrorSeverity.Error,
                            Resources.Validation_PinsBothMustBeVoltageWindow, item);
                    // What does a pin have two different signal pairs of the same type? The voltage
                    // window pins of the blocks use Analog2 for both.
                    else if (min == max && min is not (IoSignalType.StVoltageWindow or IoSignalType.Analog2))
                        yield return new(this, ValidationErrorSeverity.Error,
                            Resources.Validation_PinSameOnOffSignalType, item);

                    // Look at the pairs and disallow some specific pairs (Open/Close, Contact/Light)
                    if (min == IoSignalType.StContactSense && 
                        max is not IoSignalType.StValveFlowSense or IoSignalType.StContactSense)
                        yield return new(this, ValidationErrorSeverity.Error, 
                            string.Format(Resources.Validation_PinInvalidSignalCombination,
                            pin.SignalTypeOff, pin.SignalTypeOn), item);
                }
            }
        }
    }
}
