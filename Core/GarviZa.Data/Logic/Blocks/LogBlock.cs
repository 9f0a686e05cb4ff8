/*
 * Defines an unsafe log block with up to sixteen unsafe inputs, a log id and a text. All sixteen
 * inputs are created at construction. NumInputs is clamped to 1..16 and enables the first
 * NumInputs inputs while disabling the rest.
 */
using System;
using Protos.GarviZa;
using Util;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;
namespace GarviZa.Data.Logic.Blocks;

[AnyMap("3bd3554b-54f1-44a5-aefd-44d5f37ec831", typeof(LogBlock_DTO))]
public class LogBlock : UnsafeLogicBlock
{
    private int _numInputs;

    private int _logId;

    private string _text = "Enter text.";

    public const int MinInputs = 1;

    public const int MaxInputs = 16;
    [InspectorListRangeEditor(MinInputs, MaxInputs)]
    public int NumInputs
    {
        get => _numInputs;
        set
        {
            if (_numInputs == value)
                return;
            _numInputs = value;
            OnNumInputsChanged();
            OnPropertyChanged(nameof(NumInputs));
        }
    }

    /// <summary>
    /// The editor spans 0..255 in hex and shows 0 as --, while the min/max attributes allow 1..255.
    /// The field starts at 0.
    /// </summary>
    [InspectorListRangeEditor(0, 255, "0x{0:x2}", ZeroDisplayName = "--")]
    [MaxValue(255)]
    [MinValue(1)]
    public int LogId
    {
        get => _logId;
        set
        {
            if (_logId == value)
                return;
            _logId = value;
            OnPropertyChanged(nameof(LogId));
        }
    }

    [PreferBigTextEditor]
    public string Text
    {
        get => _text;
        set
        {
            if (string.Equals(_text, value, StringComparison.Ordinal))
                return;
            _text = value;
            OnPropertyChanged(nameof(Text));
        }
    }

    public LogBlock()
    {
        InitConnectors();
    }

    /// <summary>
    /// An out-of-range value is clamped by setting NumInputs again, so 0 becomes 1 through a nested
    /// change.
    /// </summary>
    private void OnNumInputsChanged()
    {
        NumInputs = Math.Clamp(NumInputs, MinInputs, MaxInputs);

        SetInputsEnabled(NumInputs);
    }

    private void SetInputsEnabled(in int numInputs)
    {
        for (int i = 0; i < MaxInputs; ++i)
            SetConnectorEnabled(GetInput(i), i < numInputs);
    }

    /// <summary>
    /// Inputs use numbers 0..15, the same numbers SetInputsEnabled passes to GetInput. Setting
    /// NumInputs to 1 moves it off 0, which enables input 0 and disables inputs 1..15.
    /// </summary>
    private void InitConnectors()
    {
        for (int i = 0; i < MaxInputs; ++i)
            AddInput(string.Empty, i, NoConnectionValidation.Error, Safeness.Unsafe);
        NumInputs = 1;
    }
}
