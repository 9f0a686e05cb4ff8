/*
 * Analog output block with one U8 input named ON and three integer settings: Pin,
 * FullOutputVoltage and FullOutputControl. Each setter ignores an equal value and otherwise stores
 * it and raises a notification under its own name.
 */
using ELROLIA.Common.Firmware.Sl3;
using Protos.GarviZa;
using Util.Serialization.Attributes;
using Util.Inspection.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("425ec159-73c8-4fdb-8f49-676735e63e56", typeof(AnalogOutput_DTO))]
public class AnalogOutput : AnalogLogicBlock
{
  private readonly InputConnector _on;
  private int _pin;
  private int _fullOutputVoltage;
  private int _fullOutputControl;

  public InputConnector ON => _on ?? throw new InvalidOperationException();

  public int Pin
  {
    get => _pin;
    set
    {
      if( _pin == value ) return;
      _pin = value;
      OnPropertyChanged( nameof(Pin) );
    }
  }

  public int FullOutputVoltage
  {
    get => _fullOutputVoltage;
    set
    {
      if( _fullOutputVoltage == value ) return;
      _fullOutputVoltage = value;
      OnPropertyChanged( nameof(FullOutputVoltage) );
    }
  }

  /// <summary>
  /// Only an upper bound of 255 is declared, and the setter does not enforce it.
  /// </summary>
  [MaxValue( 255 )]
  public int FullOutputControl
  {
    get => _fullOutputControl;
    set
    {
      if( _fullOutputControl == value ) return;
      _fullOutputControl = value;
      OnPropertyChanged( nameof(FullOutputControl) );
    }
  }

  public AnalogOutput()
  {
    // Both the default and the required safeness are Safe for this input, and its required signal
    // type is U8.
    _on = AddInput( new InputConnector( this, "ON", 0, defaultSafeness: Safeness.Safe, requiredSafeness: Safeness.Safe,
      requiredLogicSignalType: LogicSignalTypes.U8 ) );
  }
}
