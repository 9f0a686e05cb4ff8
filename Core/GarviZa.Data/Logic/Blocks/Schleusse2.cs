/*
 * Defines a variant of the LC1 to LC3 block in which the reset input and reset-lamp output are
 * optional. Both start disabled, and the ManualReset setter turns them on or off together. The
 * inspector hides MinPushTime unless ManualReset is set. When ManualReset is on,
 * UpdateOutputSignalNames replaces the base output names with "_rst" and "_sluice" forms. Safeness
 * looks only at the three LC inputs.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using Util.Inspection;
using ELROLIA.Common.Firmware.Sl3;
using Protos.GarviZa;
using Util;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;
using JetBrains.Annotations;

namespace GarviZa.Data.Logic.Blocks;

public enum Schleusse2Inputs
{
    Lc1,
    Lc2,
    Lc3,
    Reset
}

public enum Schleusse2Outputs
{
    Run,
    Error,
    ResetLamp
}

[AnyMap("6e65e8d9-a7da-4545-b434-734d36d83baf", typeof(Protos.GarviZa.Schleusse2_DTO))]
public class Schleusse2 : LogicBlock
{
    /// <summary>
    /// Reset is left out here, so a reset wired from an unsafe source does not make this block
    /// Unsafe.
    /// </summary>
    public override Safeness Safeness => new[] { Lc1, Lc2, Lc3 }.All(i => i.DefaultSafeness == Safeness.Safe || i.Connection is null || i.Connection.From.IsSafe) ? Safeness.Safe : Safeness.Unsafe;

    public InputConnector Lc1 => lc1!;
    private readonly InputConnector? lc1;
    public InputConnector Lc2 => lc2!;
    private readonly InputConnector? lc2;
    public InputConnector Lc3 => lc3!;
    private readonly InputConnector? lc3;
    public InputConnector Reset => reset!;
    private readonly InputConnector? reset;


    /// <summary>
    /// The order values 0.5, 1 and 2 place DebounceTime first, then ManualReset, then MinPushTime.
    /// </summary>
    [InspectorOrder(.5)]
    public TypedTimeSpan DebounceTime
    {
        get => debounceTime;
        set
        {
            if (debounceTime == value) return;
            debounceTime = value;
            OnPropertyChanged(nameof(DebounceTime));
        }
    }
    private TypedTimeSpan debounceTime = TypedTimeSpan.FromSeconds(1);

    private bool manualReset = false;

    [InspectorOrder(1)]
    public bool ManualReset
    {
        get => manualReset;
        set
        {
            if (manualReset == value) return;
            manualReset = value;
            
            // The connectors are switched before the notice is raised, so listeners already see
            // the new Reset and ResetLamp enable state.
            OnManualResetChanged();
            OnPropertyChanged(nameof(ManualReset));
        }
    }

    [InspectorOrder(2)]
    [InspectorShowIf(nameof(ManualReset))]
    public TypedTimeSpan MinPushTime
    {
        get => minPushTime;
        set
        {
            if (minPushTime == value) return;
            minPushTime = value;
            OnPropertyChanged(nameof(MinPushTime));
        }
    }
    private TypedTimeSpan minPushTime = TypedTimeSpan.FromMilliseconds(20);

    public OutputConnector Run => run!;
    private readonly OutputConnector? run;
    public OutputConnector Error => error!;
    private readonly OutputConnector? error;
    public OutputConnector ResetLamp => resetLamp!;
    private readonly OutputConnector? resetLamp;

    public Schleusse2()
    {
        lc1 = AddInput("LC1", (int)Schleusse2Inputs.Lc1);
        lc2 = AddInput("LC2", (int)Schleusse2Inputs.Lc2);
        lc3 = AddInput("LC3", (int)Schleusse2Inputs.Lc3);
        reset = AddInput("reset", (int)Schleusse2Inputs.Reset);

        run = AddOutput("run", (int)Schleusse2Outputs.Run, ConnectionValidation: NoConnectionValidation.Warning);
        error = AddOutput("error", (int)Schleusse2Outputs.Error, ConnectionValidation: NoConnectionValidation.Warning);
        // ResetLamp gets no SubSignalName here. With ManualReset on, its full name is set in
        // UpdateOutputSignalNames.
        resetLamp = AddOutput("reset_lamp", (int)Schleusse2Outputs.ResetLamp, ConnectionValidation: NoConnectionValidation.Warning);

        // Both start disabled to match the default ManualReset of false. Setting ManualReset to
        // true later re-enables them through OnManualResetChanged.
        SetConnectorEnabled(Reset, false);
        SetConnectorEnabled(ResetLamp, false);

        Error.SubSignalName = "error";
        Run.SubSignalName = "run";
    }

    /// <summary>
    /// Reset and ResetLamp always follow ManualReset together, so one is never enabled without the
    /// other.
    /// </summary>
    private void OnManualResetChanged()
    {
        SetConnectorEnabled(Reset, ManualReset);
        SetConnectorEnabled(ResetLamp, ManualReset);
    }

    public override void UpdateOutputSignalNames()
    {
        // The base names are assigned first and are overwritten only with manual reset. For a
        // SignalName of "s1", the outputs become "var.s1_rst.run", "var.s1_sluice.error" and
        // "var.s1_rst.lamp".
        base.UpdateOutputSignalNames();
        if (!ManualReset) return;
        
        Run.SignalName = "var." + SignalName + "_rst.run";
        Error.SignalName = "var." + SignalName + "_sluice.error";
        ResetLamp.SignalName = "var." + SignalName + "_rst.lamp";
    }
}
