/*
 * Block that combines an unsafe input with a safe one and always reports its own safeness as Safe.
 * Its Sl3 output first passes the unsafe signal through make_safe into a helper variable. It then
 * ANDs that helper with the safe input into the block's own signal.
 */
using AutoMapper.Configuration.Annotations;
using ELROLIA.Common.Firmware.Sl3;
using System;
using System.ComponentModel;
using Protos.GarviZa;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap( "3930d596-f39b-448f-90c9-cdc318779a10" )]
public class UnsafeAndSafe : LogicBlock
{
  private readonly OutputConnector _output;
  private readonly InputConnector _unsafeInput;
  private readonly InputConnector _safeInput;
  private string _displayName = "";

  public override Safeness Safeness => Safeness.Safe;
  public OutputConnector Output => _output ?? throw new InvalidOperationException();
  public InputConnector UnsafeInput => _unsafeInput ?? throw new InvalidOperationException();
  public InputConnector SafeInput => _safeInput ?? throw new InvalidOperationException();

  /// <summary>
  /// The display name is held in its own field, starts empty, and is hidden from the property grid
  /// and excluded from mapping.
  /// </summary>
  [Ignore]
  [Browsable(false)]
  public override string DisplayName
  {
    get => _displayName;
    set
    {
      if( string.Equals( _displayName, value, StringComparison.Ordinal ) )
        return;

      _displayName = value;
      OnPropertyChanged( nameof(DisplayName) );
    }
  }

  public UnsafeAndSafe()
  {
    // Both inputs use NoConnectionValidation.Error. The unsafe input passes Unsafe in both
    // safeness positions, while the output uses only Warning.
    _safeInput = AddInput( "safe", 0, NoConnectionValidation.Error, null, Safeness.Safe );
    _unsafeInput = AddInput( "unsafe", 1, NoConnectionValidation.Error, Safeness.Unsafe, Safeness.Unsafe );
    _output = AddOutput( "output", 0, NoConnectionValidation.Warning, Safeness.Safe );
  }

  public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
  {
    ArgumentNullException.ThrowIfNull(doc);
    ArgumentNullException.ThrowIfNull(node);

    // For signal u1, unsafe input x and safe input y, this emits "var.u1_make_safe =
    // make_safe(i=x)" followed by "var.u1 = gate(i=var.u1_make_safe, i=y) | type=and". The gate
    // line reads the helper variable, so it comes second.
    node.Logic.Add($"var.{SignalName}_make_safe = make_safe(i={UnsafeInput.SignalName})");
    node.Logic.Add($"var.{SignalName} = gate(i=var.{SignalName}_make_safe, i={SafeInput.SignalName}) | type=and");
  }
}
