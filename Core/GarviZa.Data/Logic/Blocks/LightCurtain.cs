using Util;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

/// <summary>
/// Represents a light curtain safety input function block.
/// </summary>
// ReSharper disable once RedundantExtendsListEntry
[AnyMap("66e881b9-5128-468b-a432-2f3a68ebb258")]
public sealed class LightCurtain : SynchronizedInput
{
	#region fields
	private TypedTimeSpan _requireAllZero;
	#endregion fields
	#region properties

	/// <summary>
	/// Hidden from the inspector, so the zero set in the constructor stays the effective value.
	/// </summary>
	[InspectorIgnore]
	public override TypedTimeSpan RequireAllZero
	{
		get => _requireAllZero;
		set
		{
			if (_requireAllZero == value) return;

			_requireAllZero = value;
			OnPropertyChanged(nameof(RequireAllZero));
		}
	}

	#endregion properties

	#region constructor/destructor
	/// <summary>
	/// Initializes a new instance of the <see cref="LightCurtain"/> class.
	/// </summary>
	public LightCurtain()
	{
		// Light-curtain defaults are 500 ms simultaneity, no all-zero requirement, and asymmetric
		// filters of 10 ms on and 2 ms off.
		Simultaneity = TypedTimeSpan.FromMilliseconds(500d);
		RequireAllZero = TypedTimeSpan.ZeroMilliseconds;

		FilterOn = TypedTimeSpan.FromMilliseconds(10d);
		FilterOff = TypedTimeSpan.FromMilliseconds(2d);

		var inputPin0 = new OssdInputPin(this);
		var inputPin1 = new OssdInputPin(this);

		// The two OSSD pins form the LightCurtain pin configuration mode, and each takes its
		// allowed types from OssdInputPin.
		PinCollection.AddMode(Protos.GarviZa.PinConfigurationMode.LightCurtain, new InputPin[] { inputPin0, inputPin1 });
	}
	#endregion constructor/destructor
}
