/*
 * Shared base for the multi-input gate blocks. The constructor sets the function type, adds one
 * unnamed output, then adds all 32 inputs and sets NumInputs to 2. NumInputs decides which inputs
 * are enabled. The function type drives the display name, the signal-name prefix, the hash and the
 * type in the emitted Sl3 gate line.
 */
using AutoMapper.Configuration.Annotations;
using ELROLIA.Common.Firmware.Sl3;
using System.ComponentModel;
using System.Linq;
using Protos.GarviZa;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("130f5b02-2b1f-4d76-aae2-ea91a62e95ff", typeof(BooleanFunctionBase_DTO))]
public abstract class BooleanFunctionBase : LogicBlockWithoutDisplayName
{
  public const int MinInputs = 2;
  public const int MaxInputs = 32;

  private int _numInputs;
  private readonly OutputConnector _output;
  private BooleanFunctionType _booleanFunctionType;

  [InspectorListRangeEditor(MinInputs, MaxInputs)]
  public int NumInputs
  {
    get => _numInputs;
    set
    {
          if (_numInputs == value)
        return;
      // The raw value is stored before clamping. OnNumInputsChanged then writes the clamped value
      // back through this setter. For example, 40 is stored, then reset to 32, and inputs 0–31 are
      // enabled; the change notification fires twice.
      _numInputs = value;
      OnNumInputsChanged();
      OnPropertyChanged(nameof(NumInputs));
    }
  }

  void OnNumInputsChanged()
  {
    NumInputs = Math.Clamp(NumInputs, MinInputs, MaxInputs);

    var numInputs = NumInputs;
    SetInputsEnabled(in numInputs);
  }

  public OutputConnector Output => _output
    ?? throw new InvalidOperationException();

  public override string SignalNameGenerator => BooleanFunctionType
    .ToString().ToLowerInvariant()
    ?? throw new InvalidOperationException();

  public BooleanFunctionType BooleanFunctionType
  {
    get => _booleanFunctionType;
    set
    {
          if (_booleanFunctionType == value)
        return;
      _booleanFunctionType = value;
      OnPropertyChanged(nameof(SignalNameGenerator));
      OnBooleanFunctionTypeChanged();
      OnPropertyChanged(nameof(BooleanFunctionType));
    }
  }

  void OnBooleanFunctionTypeChanged()
  {
    DisplayName = BooleanFunctionType.ToString().ToUpper();
  }

  protected BooleanFunctionBase(BooleanFunctionType type)
  {
    // Setting the type first also sets DisplayName, for example to AND. The output is created
    // before the inputs.
    BooleanFunctionType = type;
    _output = AddOutput(new OutputConnector(this, "", 0));

    InitConnectors();

  }

  private void InitConnectors()
  {
    // Every input slot is created up front. Changing NumInputs later only enables or disables the
    // existing slots, and never adds or removes any.
    for (var i = 0; i < MaxInputs; ++i)
      AddInput("", i);

    NumInputs = MinInputs;
  }

  private void SetInputsEnabled(in int numInputs)
  {
    for (int i = 0; i < MaxInputs; ++i)
    {
      var inputEnabled = i < numInputs;
      SetConnectorEnabled(GetInput(i), inputEnabled);
    }
  }

  public override Util.SafeHashCode AddToHash(Util.SafeHashCode hash)
  {
    // Only the function type is mixed in; the input count is not.
    hash.Add((int)BooleanFunctionType);
    return hash;
  }

  public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
  {
    ArgumentNullException.ThrowIfNull(doc);
    ArgumentNullException.ThrowIfNull(node);
    
    var type = BooleanFunctionType.ToString().ToLowerInvariant();
    // With enabled inputs s1 and s2 on an AND block, this builds "i=s1, i=s2", and the emitted
    // line becomes "out = gate(i=s1, i=s2) | type=and".
    var inputs = string.Join(", ", EnabledInputs.Select(i => "i=" + i.SignalName)) ?? "";
    node.Logic.Add($"{Output.SignalName} = gate({inputs}) | type={type}");
  }
}
