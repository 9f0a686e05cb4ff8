/*
 * Abstract base for logic blocks fed by physical input pins. It owns an InputPinCollection and
 * re-raises that collection's logic changes as this block's own. The same per-pin settings, in the
 * same order, feed the reaction time, the byte hash data and the SafeHashCode. On save, the mode
 * and every enumerated pin go into a fresh DTO collection. On load, the stored mode is kept if
 * this block allows it and inferred from the stored pins otherwise, and then stored pin values are
 * mapped onto the current pins pairwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Protos.GarviZa;
using Util;
using Util.Serialization;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("7ead8fc5-0f0c-41ee-92e6-7d0af1d1341f", typeof(InputBlock_DTO))]
public abstract class InputBlock: LogicBlock, IHavePins, IOverrideMap<InputBlock_DTO>
{
    private readonly InputPinCollection m_PinCollection = new();

    public abstract IEnumerable<OutputConnector> OnOutputs { get; }

    public InputPinCollection PinCollection => m_PinCollection!;
    
    IPinCollection IHavePins.PinCollection => PinCollection!;
    
    protected InputBlock()
    {
        // The collection is created in the field initializer before this body runs, so the
        // subscription is always in place. It lives exactly as long as the collection this block
        // owns.
        PinCollection.LogicChanged += (_, _) =>
        {
            RaiseLogicChanged();
        };
    }

    public override void UpdateOutputSignalNames()
    {
        base.UpdateOutputSignalNames();
        foreach (var pin in PinCollection)
        {
            pin.UpdateSignalNames();
        }
    }

    public override int ReactionTime
    {
        get
        {
            // Starting at 1 makes a pinless block report 1. For example, one pin with SignalTypeOn
            // High (1) and SignalTypeOff Sine50Hz (9) gives Max(1, 1, 9) = 9.
            var res = 1;
            foreach (var pin in PinCollection)
            {
                var timeOn = SignalTypeReactionTime(pin.SignalTypeOn);
                res = Math.Max(res, timeOn);
                
                var timeOff = SignalTypeReactionTime(pin.SignalTypeOff);
                res = Math.Max(res, timeOff);
            }

            return res;
        }
    }

    public override int GetLevel(Dictionary<LogicBlock, int> result, OutputConnector? fromConnector = null)
    {
        if (result == null) throw new ArgumentNullException(nameof(result));
        // Input blocks are the roots of the level ordering. The entry is always overwritten with 0
        // and returned, whatever fromConnector is.
        return result[this] = 0;
    }

    public override byte[] GetHashDataThisBlock()
    {
        var res = base.GetHashDataThisBlock().ToList();
        // Each pin appends one byte for its number, one for its inverted flag, and then the
        // GetBytes output of the two signal types and the two voltages. Because of this, changing
        // the pin order changes the data.
        foreach (var pin in PinCollection)
        {
            res.Add((byte)pin.PinNumber);
            res.Add((byte)(pin.IsInverted ? 1 : 0));
            res.AddRange(((int)pin.SignalTypeOn).GetBytes());
            res.AddRange(((int)pin.SignalTypeOff).GetBytes());
            res.AddRange(pin.SpecificVoltageMilliVoltLowSignal.GetBytes());
            res.AddRange(pin.SpecificVoltageMilliVoltHighSignal.GetBytes());
        }

        return res.ToArray();
    }

    public override SafeHashCode AddToHash(SafeHashCode hash)
    {
        hash = base.AddToHash(hash);

        foreach (var pin in PinCollection)
        {
            hash.Add(pin.PinNumber);
            hash.Add(pin.IsInverted ? 1 : 0);
            hash.Add((int) pin.SignalTypeOn);
            hash.Add((int) pin.SignalTypeOff);
            hash.Add(pin.SpecificVoltageMilliVoltLowSignal);
            hash.Add(pin.SpecificVoltageMilliVoltHighSignal);
        }
        
        return hash;
    }

    /// <summary>
    /// When saving, also save the pin configuration.
    /// </summary>
    public void CustomSave(IMapper mapper, InputBlock_DTO data)
    {
        // Any PinCollection already on the DTO is replaced. Each pin is mapped into its own new
        // Pin_DTO, in enumeration order.
        data.PinCollection = new PinCollection_DTO()
        {
            Mode = PinCollection.Mode,
            Pins = { PinCollection.Select(p => mapper.Map<InputPin, Pin_DTO>(p, new Pin_DTO())) }
        };
    }
    
    /// <summary>
    /// When loading, also load the pin mode.
    /// </summary>
    public void CustomLoad(IMapper mapper, InputBlock_DTO data)
    {
        var pinCollection = data.PinCollection;
        // A DTO without pin data leaves the mode and the pins at their constructor defaults.
        if (pinCollection is null) return;
        
        var isModeLegal = PinCollection.PossibleModes.Contains(pinCollection.Mode);
        if (isModeLegal)
        {
            // If the mode was valid for this block, use it
            PinCollection.Mode = pinCollection.Mode;
        }
        else
        {
            // If the input block is a different type, figure out what the mode should be based on the number of pins
            PinCollection.Mode = InferModeFromLoadedPins(pinCollection.Pins.ToList());
        }

        // Zip stops at the shorter sequence. Extra stored pins are ignored, and current pins
        // without a stored counterpart keep their values. The mode is assigned before this loop,
        // so the pins enumerated here are the ones present after that change.
        foreach (var (values, pin) in data.PinCollection.Pins.Zip(PinCollection))
        {
            mapper.Map(values, pin);
        }
    }

    protected virtual PinConfigurationMode InferModeFromLoadedPins(List<Pin_DTO> pins)
    {
        // This considers all possible modes for this block to determine which is most fitting
        // for the number of pins and configuration of inverted / ossd.

        var modes = PinCollection.PossibleModes.ToList();
        switch (pins.Count)
        {
            case 1:
            {
                if (modes.Contains(PinConfigurationMode.X1))
                    return PinConfigurationMode.X1;
                if (modes.Contains(PinConfigurationMode.OneSs1))
                    return PinConfigurationMode.OneSs1;
                break;
            }
            case 2:
            {
                // Any inverted pin, or any off-signal other than Zero, marks the pair as
                // inverted-style. If TwoInverted is not allowed, the method falls through to the
                // count cast and gives (PinConfigurationMode)2.
                if (pins.Any(p => p.IsInverted) 
                    || pins.Any(p => p.SignalTypeOff != IoSignalType.Zero))
                {
                    if (modes.Contains(PinConfigurationMode.TwoInverted))
                        return PinConfigurationMode.TwoInverted;

                    break;
                }
                    
                if (modes.Contains(PinConfigurationMode.X2))
                    return PinConfigurationMode.X2;
                if (modes.Contains(PinConfigurationMode.TwoSs1))
                    return PinConfigurationMode.TwoSs1;
                break;
            }
            case 4:
            {
                if (modes.Contains(PinConfigurationMode.FourOssd))
                    return PinConfigurationMode.FourOssd;
                break;
            }
        }
        
        // The fallback casts the pin count straight to a mode, so three stored pins give
        // (PinConfigurationMode)3. The result is not checked against PossibleModes.
        return (PinConfigurationMode)pins.Count;
    }
    
    public int SignalTypeReactionTime(IoSignalType type)
    {
        // Any other signal type throws ArgumentOutOfRangeException, which then propagates out of
        // ReactionTime.
        return type switch
        {
            IoSignalType.High => 1,
            IoSignalType.Low => 1,
            IoSignalType.Zero => 1,
            IoSignalType.SpecificVoltage => 9,
            IoSignalType.Sine10Hz => 9,
            IoSignalType.Sine20Hz => 9,
            IoSignalType.Sine50Hz => 9,
            IoSignalType.Sine100Hz => 9,
            IoSignalType.Sine200Hz => 9,
            IoSignalType.Sine500Hz => 9,
            IoSignalType.Unknown => 9,
            _ => throw new ArgumentOutOfRangeException(nameof(type), type, null)
        };
    }
}
