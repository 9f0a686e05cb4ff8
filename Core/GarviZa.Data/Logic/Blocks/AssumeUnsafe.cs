/*
 * Logic block that turns a safe signal into one marked unsafe. It reports itself Unsafe, takes one
 * input named safe with Safe safeness, and gives one output named unsafe. GenerateSl3 emits a
 * make_unsafe assignment from that input's signal into the block's variable.
 */
using ELROLIA.Common.Firmware.Sl3;
using System;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks
{
	[AnyMap("f28cfd9a-1b94-4bc4-acb9-582cdede28d8")]
	public class AssumeUnsafe : LogicBlock
	{
		private readonly InputConnector _input;
		public InputConnector Input => _input ?? throw new InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Data.Logic.InputConnector GarviZa.Data.Logic.Blocks.AssumeUnsafe::Input()' is null.");

		private readonly OutputConnector _output;
		public OutputConnector Output => _output ?? throw new InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Data.Logic.OutputConnector GarviZa.Data.Logic.Blocks.AssumeUnsafe::Output()' is null.");

		public override Safeness Safeness => Safeness.Unsafe;


		public AssumeUnsafe() : base()
		{
			// Both connectors use Error validation, so leaving either unconnected counts as an
			// error rather than a warning.
			_input = AddInput("safe", 0, NoConnectionValidation.Error, Safeness.Safe, Safeness.Safe);
			_output = AddOutput("unsafe", 0, NoConnectionValidation.Error, Safeness.Unsafe);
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
			node.Logic.Add($"var.{SignalName} = make_unsafe(i={Input.SignalName})");
		}
	}
}
