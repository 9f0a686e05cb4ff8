/*
 * Base for output blocks that own a mode-selectable pin collection and derive reaction time, PFHD
 * and safeness from their pins and on-connectors. Changes in the pin collection are raised again
 * as logic changes of the block. Both hash methods cover the same pin fields. Loading picks a mode
 * first, either the stored one or one inferred from the stored pins, and then maps the stored pins
 * onto the collection in order.
 */
using AutoMapper;
using Protos.GarviZa;
using Util;
using Util.Serialization;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("AEB59BA6-C211-4BCF-B02A-FB3A33767589", typeof(OutputBlock_DTO))]
public abstract class OutputBlock : LogicBlock, IHavePins, ILogicOutput, IOverrideMap<OutputBlock_DTO>
{
	public const double PfhdSingleOutput = 1.78e-9;
	public const double PfhdDoubleOutput = 7.7e-10;
	public abstract IEnumerable<InputConnector> OnConnectors { get; }

	IPinCollection IHavePins.PinCollection => PinCollection ?? throw new InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Data.Logic.Blocks.IPinCollection GarviZa.Data.Logic.Blocks.OutputBlock::GarviZa.Data.Logic.Blocks.IHavePins.PinCollection()' is null.");

	readonly OutputPinCollection pinCollection = [];

	public OutputPinCollection PinCollection => pinCollection ?? throw new InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Data.Logic.Blocks.OutputPinCollection GarviZa.Data.Logic.Blocks.OutputBlock::PinCollection()' is null.");

	public override int ReactionTime => HasRelays ? 11 : 1;
	/// <summary>
	/// Pin numbers above 14 count as relay pins, and any such pin makes ReactionTime 11 instead of
	/// 1 and Pfhd zero.
	/// </summary>
	public bool HasRelays => PinCollection.Any(p => p.PinNumber > 14);

	public virtual bool UserCalculateRelayPfhdByThemselves => HasRelays;

	/// <summary>
	/// For example, two pins numbered 3 and 4 give 7.7e-10 and one pin gives 1.78e-9, while an
	/// empty collection also gets the double value.
	/// </summary>
	public virtual double Pfhd => PinCollection.Any(p => p.PinNumber > 14) ? 0 : (PinCollection.Count() != 1 ? PfhdDoubleOutput : PfhdSingleOutput);
	/// <summary>
	/// With no on-connectors the block is Safe.
	/// </summary>
	public override Safeness Safeness => OnConnectors.Any(c => c.Safeness == Safeness.Unsafe) ? Safeness.Unsafe : Safeness.Safe;

	protected OutputBlock() : base()
	{
		pinCollection.LogicChanged += (sender, args) => RaiseLogicChanged();
	}
	public override byte[] GetHashDataThisBlock()
	{
		List<byte> res = [.. base.GetHashDataThisBlock()];
		// Each pin adds one byte for its number (the cast keeps only the low byte), one byte for
		// inversion and the bytes of both signal types, so pin order changes the result.
		foreach (var pin in pinCollection)
		{
			res.Add((byte)pin.PinNumber);
			res.Add(pin.IsInverted ? (byte)1 : (byte)0);
			res.AddRange(ByteConversions.GetBytes((int)pin.SignalTypeOn));
			res.AddRange(ByteConversions.GetBytes((int)pin.SignalTypeOff));
		}
		return res.ToArray() ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.Byte[] GarviZa.Data.Logic.Blocks.OutputBlock::GetHashDataThisBlock()' is null.");
	}
	public override SafeHashCode AddToHash(SafeHashCode hash)
	{
		hash = base.AddToHash(hash);
		// Uses the same pin fields in the same order as GetHashDataThisBlock, so both need editing
		// together.
		foreach (var pin in pinCollection)
		{
			hash.Add(pin.PinNumber);
			hash.Add(pin.IsInverted ? 1 : 0);
			hash.Add((int)pin.SignalTypeOn);
			hash.Add((int)pin.SignalTypeOff);
		}
		return hash;
	}
	public void CustomSave(IMapper mapper, OutputBlock_DTO data)
	{
		if (mapper == null)
		{
			throw new ArgumentNullException(nameof(mapper), $"[NullGuard] {nameof(mapper)} is null.");
		}
		if (data == null)
		{
			throw new ArgumentNullException(nameof(data), $"[NullGuard] {nameof(data)} is null.");
		}
		data.PinCollection = new PinCollection_DTO()
		{
			Mode = PinCollection.Mode,
			Pins = { PinCollection.Select(p => mapper.Map<OutputPin, Pin_DTO>(p, new Pin_DTO())) }
		};
	}
	public void CustomLoad(IMapper mapper, OutputBlock_DTO data)
	{
		if (mapper == null)
		{
			throw new ArgumentNullException(nameof(mapper), $"[NullGuard] {nameof(mapper)} is null.");
		}
		if (data == null)
		{
			throw new ArgumentNullException(nameof(data), $"[NullGuard] {nameof(data)} is null.");
		}
		// If the stored mode isn't offered, a mode inferred from the stored pins is tried, and if
		// that isn't offered either, the mode set by the constructor stays.
		if (PinCollection.PossibleModes.Contains(data.PinCollection.Mode))
		{
			PinCollection.Mode = data.PinCollection.Mode;
		}
		else
		{
			var inferredMode = InferModeFromLoadedPins(data.PinCollection.Pins.ToList());
			if (PinCollection.PossibleModes.Contains(inferredMode))
			{
				PinCollection.Mode = inferredMode;
			}
		}
		// The mode is set first because the zip walks the collection as it stands after that
		// change, and Zip stops at the shorter sequence, so surplus pins on either side stay
		// unmapped.
		foreach ((var configPin, var pin) in data.PinCollection.Pins.Zip(PinCollection))
		{
			mapper.Map(configPin, pin);
		}
	}
	/// <summary>
	/// Tries to recover the configuration from the pins. Needed for compatibility with old files.
	/// </summary>
	/// <param name="pins">Pins read in from the file.</param>
	/// <returns>The inferred configuration</returns>
	protected virtual PinConfigurationMode InferModeFromLoadedPins(List<Pin_DTO> pins)
	{
		var possibleModes = PinCollection.PossibleModes.ToList();
		// Returns the first offered mode for 1, 2 or 4 pins, while other counts, or no offered
		// match, fall back to the count cast to a mode, which the caller applies only if it is
		// offered.
		switch (pins.Count)
		{
			case 1:
				if (possibleModes.Contains(PinConfigurationMode.PpNormal))
				{
					return PinConfigurationMode.PpNormal;
				}
				if (possibleModes.Contains(PinConfigurationMode.NpNormal))
				{
					return PinConfigurationMode.NpNormal;
				}
				break;
			case 2:
				// For example, two stored pins with one inverted select PpNpInverted if the block
				// offers it, and otherwise the count fallback applies instead of a two-pin normal
				// mode.
				if (pins.Any(p => p.IsInverted) || pins.Any(p => p.SignalTypeOff != IoSignalType.Pp))
				{
					if (possibleModes.Contains(PinConfigurationMode.PpNpInverted))
					{
						return PinConfigurationMode.PpNpInverted;
					}
				}
				else
				{
					if (possibleModes.Contains(PinConfigurationMode.TwoPpNormal))
					{
						return PinConfigurationMode.TwoPpNormal;
					}
					if (possibleModes.Contains(PinConfigurationMode.TwoNpNormal))
					{
						return PinConfigurationMode.TwoNpNormal;
					}
				}
				break;
			case 4:
				if (possibleModes.Contains(PinConfigurationMode.PpNpNormal))
				{
					return PinConfigurationMode.PpNpNormal;
				}
				break;
		}
		return (PinConfigurationMode)pins.Count;
	}
}
