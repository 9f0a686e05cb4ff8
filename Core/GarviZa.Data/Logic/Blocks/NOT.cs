/*
 * Block with one unnamed input and one unnamed output whose Sl3 output is a single negate line
 * writing the block's own signal variable.
 */
using AutoMapper.Configuration.Annotations;
using ELROLIA.Common.Firmware.Sl3;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("cf80ad48-eaf6-42fb-9660-86eaa6b11c89")]
public class NOT : LogicBlockWithoutDisplayName
{
  private readonly InputConnector _input;
  private readonly OutputConnector _output;

  public InputConnector Input => _input
    ?? throw new InvalidOperationException();
  public OutputConnector Output => _output
    ?? throw new InvalidOperationException();

  public NOT()
  {
    _input = AddInput("", 0);
    _output = AddOutput("", 0);
  }

  public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
  {
    ArgumentNullException.ThrowIfNull(doc);
    ArgumentNullException.ThrowIfNull(node);

    // For a block with signal n1 reading a, this emits "var.n1 = negate(i=a)". The output
    // connector's own signal name is not used here.
    node.Logic.Add($"var.{SignalName} = negate(i={Input.SignalName})");
  }
}
