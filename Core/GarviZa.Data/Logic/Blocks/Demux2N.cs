/*
 * Defines a demultiplexer block with a select input and up to sixteen pairs of a/b inputs, each
 * pair with a matching q output. All connectors are created up front and switched on or off by
 * NumSignals. Changing NumSignals clamps it to 1..16, enables the first NumSignals a inputs, b
 * inputs and q outputs, and disables the rest. GenerateSl3 then pairs the enabled a and b inputs
 * in order and writes one demux_2_n line.
 */
using System;
using Protos.GarviZa;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using ELROLIA.Common.Firmware.Sl3;
using Util;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[VisibleAtReleaseLevel(PreReleaseType.Drop)]
[AnyMap("d63fd24a-b2a9-4b6e-9f83-29435f1f8393", typeof(Demux2N_DTO))]
public class Demux2N : LogicBlock
{
    public const int MinInputs = 1;

    public const int MaxInputs = 16;

    private readonly InputConnector _sel;

    private int _numSignals;

    public InputConnector Sel => _sel;

    [InspectorListRangeEditor(MinInputs, MaxInputs)]
    public int NumSignals
    {
        get => _numSignals;
        set
        {
            if (_numSignals == value)
                return;
            _numSignals = value;
            OnNumSignalsChanged();
            OnPropertyChanged(nameof(NumSignals));
        }
    }

    /// <summary>
    /// Clamping writes back through the setter. Setting 20 stores 20, then the nested set stores 16
    /// and enables sixteen pairs, and the outer call enables sixteen pairs again.
    /// </summary>
    private void OnNumSignalsChanged()
    {
        NumSignals = Math.Clamp(NumSignals, MinInputs, MaxInputs);

        SetInputsEnabled(NumSignals);
    }

    public Demux2N()
    {
        _sel = AddInput("sel", 0, NoConnectionValidation.Error);

        InitConnectors();
    }

    /// <summary>
    /// Inputs a_00..a_15 get numbers 1..16 and b_00..b_15 get 17..32, which leaves 0 for sel;
    /// outputs q_00..q_15 get 0..15. Setting NumSignals to 1 last moves it off its initial 0, which
    /// runs the change handler and disables pairs 1..15.
    /// </summary>
    private void InitConnectors()
    {
        for (int i = 0; i < MaxInputs; ++i)
        {
            AddInput($"a_{i.ToString("d2")}", i + 1, NoConnectionValidation.Error);
            AddOutput($"q_{i.ToString("d2")}", i, NoConnectionValidation.Warning).SubSignalName = $"q_{i.ToString("d2")}";
        }

        for (int i = 0; i < MaxInputs; ++i)
            AddInput($"b_{i.ToString("d2")}", i + MaxInputs + 1, NoConnectionValidation.Error);

        NumSignals = 1;
    }

    /// <summary>
    /// Index i addresses a input i+1, b input i+MaxInputs+1 and output i, matching the numbers
    /// given in InitConnectors. For example, i=2 touches a_02 (3), b_02 (19) and q_02 (2).
    /// </summary>
    private void SetInputsEnabled(in int numInputs)
    {
        for (int i = 0; i < MaxInputs; ++i)
        {
            bool enabled = i < numInputs;
            SetConnectorEnabled(GetInput(i + 1), enabled);
            SetConnectorEnabled(GetInput(i + MaxInputs + 1), enabled);
            SetConnectorEnabled(GetOutput(i), enabled);
        }
    }

    public override void GenerateSl3(
        [NotNull] Sl3Doc doc, [NotNull] Sl3Node node
    )
    {
        if (doc == null)
            throw new ArgumentNullException("doc", "[NullGuard] doc is null.");
        if (node == null)
            throw new ArgumentNullException("node", "[NullGuard] node is null.");
        // Filtering by name prefix keeps sel out of both lists. Because a and b inputs are enabled
        // together, the lists have equal length, and Zip pairs a_00 with b_00, a_01 with b_01 and
        // so on.
        List<InputConnector> aInputs = (from i in EnabledInputs
                                        where i.Name.StartsWith("a_")
                                        select i).ToList();
        List<InputConnector> bInputs = (from i in EnabledInputs
                                        where i.Name.StartsWith("b_")
                                        select i).ToList();
        IEnumerable<(InputConnector, InputConnector)> pairs = Enumerable.Zip(aInputs, bInputs);
        // With two signals the arguments read sel=s, a=x0, b=y0, a=x1, b=y1.
        node.Logic.Add(
            $"var.{SignalName} = demux_2_n(sel={Sel.SignalName}, {string.Join(", ", from z in pairs select "a=" + z.Item1.SignalName + ", b=" + z.Item2.SignalName)})");
    }
}
