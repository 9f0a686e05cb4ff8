/*
 * Logic block that passes one signal on as safe. The block reports itself Safe, its single input
 * is set up with Unsafe safeness and its output with Safe. GenerateSl3 writes one make_safe
 * assignment from the input's signal into the block's own variable.
 */
using ELROLIA.Common.Firmware.Sl3;
using System;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;
using Util.Versioning;

namespace GarviZa.Data.Logic.Blocks
{
	[AnyMap("816a3e9e-24d3-43a3-a0b5-74f111269849")]
	[VisibleAtReleaseLevel(PreReleaseType.Drop)]
	public class AssumeSafe : LogicBlock
	{
		private readonly InputConnector _input;
		public InputConnector Input => _input ?? throw new InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Data.Logic.InputConnector GarviZa.Data.Logic.Blocks.AssumeSafe::Input()' is null.");

		private readonly OutputConnector _output;
		public OutputConnector Output => _output ?? throw new InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Data.Logic.OutputConnector GarviZa.Data.Logic.Blocks.AssumeSafe::Output()' is null.");

		public override Safeness Safeness => Safeness.Safe;


		public AssumeSafe() : base()
		{
			// An unconnected input is not flagged, while an unconnected output only warns. Both
			// connectors have an empty name and id 0.
			_input = AddInput("", 0, NoConnectionValidation.None, Safeness.Unsafe, Safeness.Unsafe);
			_output = AddOutput("", 0, NoConnectionValidation.Warning, Safeness.Safe);
		}


		public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
		{
			if (doc == null)
			{
				throw new ArgumentNullException("doc", "[NullGuard] doc is null.");
			}
			if (node == null)
			{
				throw new ArgumentNullException("node", "[NullGuard] node is null.");
			}
			node.Logic.Add($"var.{SignalName} = make_safe(i={Input.SignalName})");
		}
	}
}
