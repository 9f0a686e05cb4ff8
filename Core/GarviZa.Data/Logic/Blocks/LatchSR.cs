/*
 * Describes a set/reset latch block with inputs S and R and one Q output. It is emitted as one
 * latch_sr assignment to the block's own signal in the node's logic.
 */
using Protos.GarviZa;
using ELROLIA.Common.Firmware.Sl3;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("1fc7e46f-cf0d-4db5-a215-f0c827c74468")]
public class LatchSR : LogicBlock
{
   private readonly InputConnector _s;
   private readonly InputConnector _r;
   private readonly OutputConnector _out;

   public InputConnector SetInput
   {
      get => _s ?? throw new InvalidOperationException();
   }

   public InputConnector ResetInput
   {
      get => _r ?? throw new InvalidOperationException();
   }

   public OutputConnector Output
   {
      get => _out ?? throw new InvalidOperationException();
   }

   public LatchSR()
   {
      _s = AddInput("S", 0, NoConnectionValidation.Error);
      _r = AddInput("R", 1, NoConnectionValidation.Error);
      _out = AddOutput("Q", 0, NoConnectionValidation.Warning);
   }
   
   public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
   {
      if (doc == null) throw new ArgumentNullException(nameof(doc));
      if (node == null) throw new ArgumentNullException(nameof(node));

      // Example: block signal x, set signal s1 and reset signal r1 produce var.x =
      // latch_sr(set=s1, reset=r1). The assigned name comes from the block's SignalName, not from
      // Output.
      node.Logic.Add($"var.{SignalName} = latch_sr(set={SetInput.SignalName}, reset={ResetInput.SignalName})");
   }
}
