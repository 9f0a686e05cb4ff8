/*
 * Models a logic block with three LC inputs and a reset input, which drives run, error and
 * reset-lamp outputs. The constructor registers every connector, with the enum value as its ID and
 * a fixed sub-signal name on each output. The block reports itself Safe only while each of its
 * four inputs is safe by default, unconnected, or fed from a safe source. MinPushTime is a plain
 * setting that raises a change notice whenever it really changes.
 */
using System.Linq;
using Util.Inspection;
using ELROLIA.Common.Firmware.Sl3;
using Protos.GarviZa;
using Util;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;
using JetBrains.Annotations;

namespace GarviZa.Data.Logic.Blocks;

public enum SchleusseInputs
{
    Lc1,
    Lc2,
    Lc3,
    Reset
}

public enum SchleusseOutputs
{
    Run,
    Error,
    ResetLamp
}

[AnyMap("198c81f2-5c91-4925-89c8-544b504a6107", typeof(Protos.GarviZa.Schleusse_DTO))]
public class Schleusse : LogicBlock
{
    /// <summary>
    /// All four inputs count, Reset included. If Reset has a non-Safe default and is wired to an
    /// output whose IsSafe is false, the whole block turns Unsafe even when LC1 to LC3 are safe.
    /// </summary>
    public override Safeness Safeness => new[] { Lc1, Lc2, Lc3, Reset }.All(i => i.DefaultSafeness == Safeness.Safe || i.Connection is null || i.Connection.From.IsSafe) ? Safeness.Safe : Safeness.Unsafe;

    public InputConnector Lc1 => lc1!;
    /// <summary>
    /// The backing fields are only assigned in the constructor, so the non-null properties above
    /// can suppress the nullable warning with "!".
    /// </summary>
    private readonly InputConnector? lc1;
    
    public InputConnector Lc2 => lc2!;
    private readonly InputConnector? lc2;
    
    public InputConnector Lc3 => lc3!;
    private readonly InputConnector? lc3;

    public InputConnector Reset => reset!;
    private readonly InputConnector? reset;

    private TypedTimeSpan minPushTime = TypedTimeSpan.FromMilliseconds(20);
    public TypedTimeSpan MinPushTime
    {
        get => minPushTime;
        set
        {
            // Returning early on an equal value keeps an unchanged assignment from raising a
            // property-changed notice.
            if (minPushTime == value) return;
            minPushTime = value;
            OnPropertyChanged(nameof(MinPushTime));
        }
    }

    public OutputConnector Run => run!;
    private readonly OutputConnector? run;

    public OutputConnector Error => error!;
    private readonly OutputConnector? error;

    public OutputConnector ResetLamp => resetLamp!;
    private readonly OutputConnector? resetLamp;

    public Schleusse()
    {
        // Connector IDs are the enum values 0 to 3, so reordering the enum changes the IDs.
        lc1 = AddInput("LC1", (int)SchleusseInputs.Lc1);
        lc2 = AddInput("LC2", (int)SchleusseInputs.Lc2);
        lc3 = AddInput("LC3", (int)SchleusseInputs.Lc3);
        reset = AddInput("reset", (int)SchleusseInputs.Reset);

        run = AddOutput("run", (int)SchleusseOutputs.Run, ConnectionValidation: NoConnectionValidation.Warning);
        Run.SubSignalName = "run";
        
        error = AddOutput("error", (int)SchleusseOutputs.Error, ConnectionValidation: NoConnectionValidation.Warning);
        Error.SubSignalName = "error";

        // Of the three outputs, only the reset lamp is given an Unsafe default safeness.
        resetLamp = AddOutput("reset_lamp", (int)SchleusseOutputs.ResetLamp, DefaultSafeness: Safeness.Unsafe, ConnectionValidation: NoConnectionValidation.Warning);
        ResetLamp.SubSignalName = "lamp";
    }
}
