/*
 * Logic block describing a square wave by its high time, low time and start level, with one output
 * and an optional enable input. Property setters return early on equal values, so change
 * notifications fire only on real changes.
 */
using AutoMapper;
using Protos.GarviZa;
using Util;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("bd96a065-fe76-4234-89a2-c4e103f8538b", typeof(SquareWave_DTO))]
public class SquareWaveSafe : LogicBlock
{
    /// <summary>
    /// The defaults of 500 ms high and 500 ms low give a 1000 ms period.
    /// </summary>
    private TypedTimeSpan m_TimeHigh = TypedTimeSpan.FromMilliseconds(500);

    public TypedTimeSpan TimeHigh
    {
        get => m_TimeHigh;
        set
        {
            if (m_TimeHigh == value) return;
            m_TimeHigh = value;
            OnPropertyChanged(nameof(TimeHigh));
        }
    }

    private TypedTimeSpan m_TimeLow = TypedTimeSpan.FromMilliseconds(500);

    public TypedTimeSpan TimeLow
    {
        get => m_TimeLow;
        set
        {
            if (m_TimeLow == value) return;
            m_TimeLow = value;
            OnPropertyChanged(nameof(TimeLow));
        }
    }

    private bool m_EnableInput;

    public bool EnableInput
    {
        get => m_EnableInput;
        set
        {
            if (m_EnableInput == value) return;
            m_EnableInput = value;
            // The connector is updated before PropertyChanged, so listeners already see its
            // enabled state matching EnableInput.
            OnEnableInputChanged();
            OnPropertyChanged(nameof(EnableInput));
        }
    }
    
    private bool m_StartHigh = true;

    public bool StartHigh
    {
        get => m_StartHigh;
        set
        {
            if (m_StartHigh == value) return;
            m_StartHigh = value;
            OnPropertyChanged(nameof(StartHigh));
        }
    }

    private void OnEnableInputChanged()
    {
        SetConnectorEnabled(Input, EnableInput);
    }

    private readonly InputConnector m_Input;

    public InputConnector Input => m_Input;
    
    private readonly OutputConnector m_Output;

    public OutputConnector Output => m_Output;

    public SquareWaveSafe()
    {
        // The input is created and then disabled at once, matching m_EnableInput's default of
        // false. It uses Error validation for a missing connection, while the output below uses
        // Warning.
        m_Input = AddInput("enable", 0, NoConnectionValidation.Error);
        SetConnectorEnabled(Input, false);
        m_Output = AddOutput("output", 0, NoConnectionValidation.Warning);    
    }
}
