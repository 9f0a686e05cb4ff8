/*
 * Models a single-reset block whose input, reset and optional allow_reset inputs drive a run
 * output and an optional lamp output. The two Enable properties have no backing field; they read
 * and write the connectors' own IsEnabled state. GenerateSl3 emits one reset line and puts the
 * constant "1" in place of allow_reset while that input is disabled. The reset and allow-reset
 * inputs are marked to be left out of the PFHd reaction-time calculation.
 */
using System.Runtime.CompilerServices;
using Util.Inspection;
using ELROLIA.Common.Firmware.Sl3;
using Protos.GarviZa;
using Util;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;
using JetBrains.Annotations;

namespace GarviZa.Data.Logic.Blocks;

public enum SingleResetInputs
{
	Input,
	Reset,
	AllowReset
}

public enum SingleResetOutputs
{
	Run,
	Lamp
}

[AnyMap("e5f6433d-7c7e-475e-a664-33786b4276a5", typeof(Protos.GarviZa.SingleReset_DTO))]
public class SingleReset : LogicBlock
{
	public InputConnector Input => input!;
	private readonly InputConnector? input;

	public InputConnector ResetInput => resetInput!;
	private readonly InputConnector? resetInput;

	public InputConnector AllowResetInput => allowResetInput!;
	private readonly InputConnector? allowResetInput;

	public OutputConnector Output => output!;
	private readonly OutputConnector? output;

	public OutputConnector LampOutput => lampOutput!;
	private readonly OutputConnector? lampOutput;

	/// <summary>
	/// The attribute sets a 10000 ms ceiling on this value.
	/// </summary>
	[MaxTimeMilliseconds(10000)]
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

	public bool EnableLampOutput
	{
		// The state lives only in the connector, so this reflects whatever SetConnectorEnabled
		// last set, including from other code.
		get => LampOutput.IsEnabled;
		set
		{
			if (EnableLampOutput == value) return;
			SetConnectorEnabled(LampOutput, value);
			OnPropertyChanged(nameof(EnableLampOutput));
		}
	}

	public bool EnableAllowResetInput
	{
		get => AllowResetInput.IsEnabled;
		set
		{
			if (EnableAllowResetInput == value) return;
			SetConnectorEnabled(AllowResetInput, value);
			OnPropertyChanged(nameof(EnableAllowResetInput));
		}
	}

	public SingleReset()
	{
		input = AddInput("input", (int)SingleResetInputs.Input);
		resetInput = AddInput("reset", (int)SingleResetInputs.Reset);
		
		allowResetInput = AddInput("allow_reset", (int)SingleResetInputs.AllowReset);
		// Only the reset and allow-reset inputs are excluded. The main input still counts toward
		// the reaction time.
		ResetInput.ExcludeInPfhdReactionTimeCalculation = true;
		AllowResetInput.ExcludeInPfhdReactionTimeCalculation = true;
		
		output = AddOutput("run", (int)SingleResetOutputs.Run);
		// Of the two outputs, only the lamp is given an Unsafe default safeness.
		lampOutput = AddOutput("lamp", (int)SingleResetOutputs.Lamp, DefaultSafeness: Safeness.Unsafe, ConnectionValidation: NoConnectionValidation.None);
		
		Output.SubSignalName = Output.SubSignalNameV06 = "run";
		LampOutput.SubSignalName = "lamp";
		LampOutput.SubSignalNameV06 = "lamp";

		// Going through the property turns allow_reset off at creation and raises the notice only
		// if it was enabled.
		EnableAllowResetInput = false;
	}

	public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
	{
		// With SignalName "r", input "a", reset "b", allow_reset disabled and 20 ms, this gives
		// "var.r = reset(input=a, reset=b, allow_reset=1) | min_push_time=20".
		var allowReset = AllowResetInput.IsEnabled ? AllowResetInput.SignalName : "1";
		node.Logic.Add($"var.{SignalName} = reset(input={Input.SignalName}, reset={ResetInput.SignalName}, allow_reset={allowReset}) | min_push_time={MinPushTime.RoundedMillis}");
	}
}
