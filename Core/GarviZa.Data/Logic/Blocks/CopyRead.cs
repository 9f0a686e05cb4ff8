/*
 * Logic block with one input and one output. In GenerateSl3 it writes a read_glb call on the
 * input's signal into the block's variable and marks the result as type bool.
 */
using ELROLIA.Common.Firmware.Sl3;
using System;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;
using Util.Versioning;

namespace GarviZa.Data.Logic.Blocks
{
	[AnyMap("64cc4c56-1381-4fa5-acd2-30bacea1f99c")]
	[VisibleAtReleaseLevel(PreReleaseType.Drop)]
	public class CopyRead : LogicBlock
	{
		private readonly InputConnector _input;
		public InputConnector Input => _input ?? throw new InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Data.Logic.InputConnector GarviZa.Data.Logic.Blocks.CopyRead::Input()' is null.");

		private readonly OutputConnector _output;
		public OutputConnector Output => _output ?? throw new InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Data.Logic.OutputConnector GarviZa.Data.Logic.Blocks.CopyRead::Output()' is null.");


		/// <summary>
		/// Used to copy Proto to CopyRead!
		/// </summary>
		public CopyRead() : base()
		{
			// Both connectors are created with only an empty name, leaving id and validation to
			// what the name-only AddInput and AddOutput set.
			_input = AddInput("");
			_output = AddOutput("");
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
			node.Logic.Add($"var.{SignalName} = read_glb(i={Input.SignalName}) | type=bool");
		}
	}
}
