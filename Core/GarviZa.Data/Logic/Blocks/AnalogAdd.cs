/*
 * Defines a two-input integer adder block. The constructor registers inputs A and B at indices 0
 * and 1 and one unnamed Int output, and keeps them in readonly fields.
 */
using Protos.GarviZa;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap( "5f6eaa5e-423a-4371-b5ac-c48bc0d0e4e0" )]
public class AnalogAdd : AnalogLogicBlock
{
  private readonly InputConnector _inputA;
  private readonly InputConnector _inputB;
  private readonly OutputConnector _output;

  /// <summary>
  /// The constructor assigns all three fields, so these throws only guard against a null field.
  /// </summary>
  public InputConnector InputA => _inputA ?? throw new InvalidOperationException();
  public InputConnector InputB => _inputB ?? throw new InvalidOperationException();
  public OutputConnector Output => _output ?? throw new InvalidOperationException();

  public AnalogAdd()
  {
    // Both inputs default to Safe and declare Int as their required signal type, which matches the
    // Int output.
    _inputA = AddInput( new InputConnector( this, "A", 0, defaultSafeness: Safeness.Safe, requiredLogicSignalType: LogicSignalTypes.Int ) );
    _inputB = AddInput( new InputConnector( this, "B", 1, defaultSafeness: Safeness.Safe, requiredLogicSignalType: LogicSignalTypes.Int ) );
    _output = AddOutput( new OutputConnector( this, "", 0, LogicSignalTypes.Int ) );
  }
}
