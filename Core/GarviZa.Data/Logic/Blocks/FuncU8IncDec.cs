/*
 * Block definition with inputs named inc, dec and reset at indices 0–2, one U8 output named
 * result, and an IncSpeed setting that raises a notification only when its value changes.
 */
using Protos.GarviZa;
using Util.Serialization.Attributes;
namespace GarviZa.Data.Logic.Blocks;

[AnyMap("e16094d3-eac7-4719-a3a3-83689c0630fa", typeof(FuncU8IncDec_DTO))]
public class FuncU8IncDec : AnalogLogicBlock
{
  private readonly InputConnector _inc;
  private readonly InputConnector _dec;
  private readonly InputConnector _reset;
  private int _incSpeed;

  public InputConnector Inc => _inc ?? throw new InvalidOperationException();
  public InputConnector Dec => _dec ?? throw new InvalidOperationException();
  public InputConnector Reset => _reset ?? throw new InvalidOperationException();

  public int IncSpeed
  {
    get => _incSpeed;
    set
    {
      if( _incSpeed == value ) return;
      _incSpeed = value;
      OnPropertyChanged( nameof(IncSpeed) );
    }
  }

  public FuncU8IncDec()
  {
    _inc = AddInput( "inc", 0 );
    _dec = AddInput( "dec", 1 );
    _reset = AddInput( "reset", 2 );
    // Unlike the inputs, the result output is not stored in a field, so this class exposes no
    // property for it.
    AddOutput(new OutputConnector(this, "result", 0, LogicSignalTypes.U8));
  }
}
