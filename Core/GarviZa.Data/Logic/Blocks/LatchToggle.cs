/*
 * Describes a toggle latch block with a T input, an optional reset input that starts disabled, and
 * one Q output. It is emitted as one latch_tog assignment.
 */
using Protos.GarviZa;
using ELROLIA.Common.Firmware.Sl3;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("ceb7942f-6b65-4279-9c8a-28faa512a88b")]
public class LatchToggle : LogicBlock
{
   private readonly InputConnector _t;
   private readonly InputConnector _reset;
   private readonly OutputConnector _out;

   public InputConnector Input
   {
      get => _t ?? throw new InvalidOperationException();
   }

   public InputConnector Reset
   {
      get => _reset ?? throw new InvalidOperationException();
   }

   public OutputConnector Output
   {
      get => _out ?? throw new InvalidOperationException();
   }

   public LatchToggle()
   {
      _t = AddInput("T", 0, NoConnectionValidation.Error);
      _reset = AddInput("reset", 1, NoConnectionValidation.Error);
      // Reset exists as a connector from construction but is switched off, so generation
      // substitutes a constant until something enables it.
      SetConnectorEnabled(Reset, false);
      _out = AddOutput("Q", 0, NoConnectionValidation.Warning);
   }
   

   public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
   {
      if (doc == null) throw new ArgumentNullException(nameof(doc));
      if (node == null) throw new ArgumentNullException(nameof(node));

      // Example: with reset disabled, block signal x and input signal t give var.x =
      // latch_tog(input=t, reset=0).
      node.Logic.Add($"var.{SignalName} = latch_tog(input={Input.SignalName}, reset={(Reset.IsEnabled ? Reset.SignalName : '0')})");
   }
}
