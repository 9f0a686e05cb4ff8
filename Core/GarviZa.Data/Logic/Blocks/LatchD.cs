/*
 * Describes a D latch block with data and enable inputs and one Q output. Its code generation
 * appends a single latch_d assignment to the node's logic lines.
 */
using Protos.GarviZa;
using ELROLIA.Common.Firmware.Sl3;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("36259bd7-dae5-4a67-807f-65017a8f1337")]
public class LatchD : LogicBlock
{
   private readonly InputConnector _e;
   private readonly InputConnector _d;
   private readonly OutputConnector _out;

   public InputConnector E
   {
      get => _e ?? throw new InvalidOperationException();
   }

   public InputConnector D
   {
      get => _d ?? throw new InvalidOperationException();
   }

   public OutputConnector Q
   {
      get => _out ?? throw new InvalidOperationException();
   }

   public LatchD()
   {
      _d = AddInput("D", 1, NoConnectionValidation.Error);
      _e = AddInput("E", 0, NoConnectionValidation.Error);
      _out = AddOutput("Q", 0, NoConnectionValidation.Warning);
   }
   

   public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
   {
      if (doc == null) throw new ArgumentNullException(nameof(doc));
      if (node == null) throw new ArgumentNullException(nameof(node));

      // Example: block signal x, D signal a and E signal b produce var.x = latch_d(data=a,
      // enable=b). The target is the block's own SignalName, and doc is only checked for null.
      node.Logic.Add($"var.{SignalName} = latch_d(data={D.SignalName}, enable={E.SignalName})");
   }
}
