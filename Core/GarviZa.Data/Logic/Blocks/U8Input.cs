/*
 * Input block with a Pin setting that the inspector offers as 1–16, and one output named on whose
 * signal type is set to U8.
 */
using Protos.GarviZa;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap( "1d46f312-e37c-42ab-8e86-a06c95ccb497", typeof(U8Input_DTO) )]
public class U8Input : AnalogLogicBlock
{
  private int _pin;

  [InspectorListRangeEditor(1, 16)]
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

  public U8Input()
  {
    AddOutput("on", 0).SignalType = LogicSignalTypes.U8;
  }
}
