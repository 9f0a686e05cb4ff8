/*
 * Constant block exposing one U8 output named value and an editable Value property. Setting Value
 * raises a change notification only when the number actually differs.
 */
using AutoMapper.Configuration.Annotations;
using GarviZa.Data.Logic;
using ELROLIA.Common.Firmware.Sl3;
using System;
using Protos.GarviZa;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap( "26305f83-e35f-4bc5-a33f-7c13f06762ee", typeof(AnalogConst_DTO) )]
public class AnalogConst : AnalogLogicBlock
{
  private readonly OutputConnector _output;
  private int _value;

  public OutputConnector Output => _output ?? throw new InvalidOperationException();
  /// <summary>
  /// The 0–255 range is declared only by these attributes; the setter itself stores any int.
  /// </summary>
  [MinValue( 0 )]
  [MaxValue( 255 )]
  public int Value
  {
    get => _value;
    set
    {
      if( _value == value ) return;
      _value = value;
      OnPropertyChanged( nameof(Value) );
    }
  }

  public AnalogConst()
  {
    _output = AddOutput( new OutputConnector( this, "value", 0, LogicSignalTypes.U8 ) );
  }
}
