/*
 * Pass-through block with one unnamed input and one unnamed output that reports a reaction time of
 * 1. It emits a single Sl3 loop_delay1 line that reads its input. A nested validator reports an
 * error when that input is fed directly by another LoopGateway.
 */
using AutoMapper.Configuration.Annotations;
using GarviZa.Data.Properties;
using ELROLIA.Common.Firmware.Sl3;
using System.Collections.Generic;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("88fa828e-31e6-4d11-93a3-96610cbccc47")]
public class LoopGateway : LogicBlock
{
  private readonly InputConnector _input;
  private readonly OutputConnector _output;

  public override int ReactionTime => 1;

  public InputConnector Input => _input ?? throw new InvalidOperationException();
  public OutputConnector Output => _output ?? throw new InvalidOperationException();

  public LoopGateway()
  {
    _input = AddInput("", 0);
    _output = AddOutput("", 0);
  }

  public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
  {
    ArgumentNullException.ThrowIfNull(doc);
    ArgumentNullException.ThrowIfNull(node);

    // For a block with signal g1 reading x, this emits "var.g1 = loop_delay1(i=x)".
    node.Logic.Add($"var.{SignalName} = loop_delay1(i={Input.SignalName})");
  }

  public class Validator : GarviZa.Data.Validation.BlockValidationRule<LoopGateway>
  {
    public override IEnumerable<GarviZa.Data.Validation.ErrorItem> ValidateOverride(LoopGateway block)
    {
      ArgumentNullException.ThrowIfNull(block);

      // The null-conditional means an unconnected input yields no error; only a direct
      // LoopGateway-to-LoopGateway link does.
      if (block.Input.Connection?.From.Block is LoopGateway)
        yield return new(this, Validation.ValidationErrorSeverity.Error, GarviZa.Data.Properties.Resources.Validation_LoopGateway, block);
    }
  }
}
