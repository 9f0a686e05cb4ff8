using AutoMapper;
using Microsoft.Extensions.Logging;
using Protos.GarviZa;
using System.ComponentModel;
using SerializationIgnore = AutoMapper.Configuration.Annotations.IgnoreAttribute;

namespace GarviZa.Data.Logic.Blocks;

/// <summary>
/// The AutoMapper mapping runs both ways, so members marked with the ignore attribute are never
/// copied to or from Pin_DTO.
/// </summary>
[AutoMap(typeof(Pin_DTO), ReverseMap = true)]
public interface IPin : INotifyPropertyChanged
{
    int PinNumber { get; set; }
    /// <summary>
    /// The signal type used while the pin is off; SignalTypeOn is used while it is on.
    /// </summary>
    IoSignalType SignalTypeOff { get; set; }
    IoSignalType SignalTypeOn { get; set; }
    /// <summary>
    /// Detterminated by <see cref="IPin.AllowedPinTypes"/>
    /// </summary>
    IoDirection Direction { get; }
    bool IsInverted { get; set; }
    /// <summary>
    /// When true, the two SpecificVoltage values below decide what counts as a high or low signal.
    /// </summary>
    bool CompareUsingSpecificVoltages { get;set; }
    /// <summary>
    /// True if this pin allows the user to invert it.
    /// </summary>
    [SerializationIgnore]
    bool CanChangeInvert { get; }
    /// <summary>
    /// True if this Pin allows the user to enable normal / specific voltages
    /// </summary>
    bool CanChangeIsSpecialVoltageEnabled { get; }

    /// <summary>
    /// The allowed signal type lists are not mapped, so the code that creates the pin must fill
    /// them in again after loading.
    /// </summary>
    [SerializationIgnore]
    IEnumerable<IoSignalType> AllowedSignalTypesOn { get; set; }
    [SerializationIgnore]
    IEnumerable<IoSignalType> AllowedSignalTypesOff { get; set; }
    [SerializationIgnore]
    IEnumerable<PinType> AllowedPinTypes { get; }

    /// <summary>
    /// Allows the user to override the voltage required to recognize a high signal if either:
    /// <br/> CompareUsingSpecificVoltages is true
    /// <br/> OR this pin is the secondary pin in a triple pin group (=> it can only handle a high/low voltage input signal)
    /// </summary>
    int SpecificVoltageMilliVoltHighSignal { get; set; }
    /// <summary>
    /// Allows the user to override the voltage required to recognize a low signal if CompareUsingSpecificVoltages is true
    /// </summary>
    int SpecificVoltageMilliVoltLowSignal { get; set; }
}
