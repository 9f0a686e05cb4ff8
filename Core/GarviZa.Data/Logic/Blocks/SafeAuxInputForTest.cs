using Protos.GarviZa;
using ELROLIA.Common.Firmware.Sl3;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

/// <summary>
/// Special ConfigBlock allowing access to the auxiliary input.
/// </summary>
[VisibleAtReleaseLevel(PreReleaseType.Drop), AnyMap("FA736EB8-B121-4C0C-8761-BAF396E2E09D", typeof(AuxInput_DTO))]
public class SafeAuxInputForTest : LogicBlock
{
	private readonly OutputConnector output;
	/// <summary>
	/// The output of the control unit. Inputs can be connected here.
	/// </summary>
	public OutputConnector Output { get => output ?? throw new InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Data.Logic.OutputConnector GarviZa.Data.Logic.Blocks.SafeAuxInputForTest::Output()' is null."); }

	private int inputNumber;
	/// <summary>
	/// Gets or sets the number of the auxiliary input signal to be made safe.
	/// </summary>
	public int InputNumber
	{
		get => inputNumber;
		set
		{
			// Reassigning the same number raises no change notification, so connections are only
			// re-evaluated on a real change.
			if (inputNumber != value)
			{
				inputNumber = value;
				OnPropertyChanged(nameof(InputNumber));
			}
		}
	}
	public SafeAuxInputForTest() : base()
	{
		// The single output is marked unsafe; the value only becomes safe through make_safe in the
		// generated logic.
		output = AddOutput("", 0, NoConnectionValidation.Warning, Safeness.Unsafe);
	}

	public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
	{
		if (doc == null)
		{
			throw new ArgumentNullException(nameof(doc), $"[NullGuard] {nameof(doc)} is null.");
		}
		if (node == null)
		{
			throw new ArgumentNullException(nameof(node), $"[NullGuard] {nameof(node)} is null.");
		}
		Sl3NodeMemoryDefs memories = node.Memories;
		// Creates the aux input memory map on first use so several blocks on the same node can add
		// their entries.
		memories.AuxInp ??= [];
		// Keyed by signal name plus "_mem", so two blocks with the same SignalName would overwrite
		// each other's entry.
		node.Memories.AuxInp[SignalName + "_mem"] = new Sl3Memory()
		{
			Position = InputNumber,
			Safe = false,
			Typ = "bool"
		};
		node.Logic.Add($"var.{SignalName} = make_safe(i=aux.inp.{SignalName}_mem)");
	}
}
