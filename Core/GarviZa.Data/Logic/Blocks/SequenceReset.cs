/*
 * Models a sequence-reset block with one input, one run output, and up to eight "inside" and eight
 * "outside" reset inputs. Each reset input has a lamp output with the same ID. Inside connectors
 * use IDs 1 to 8 and outside ones use 9 to 16. NumResetsInside and NumResetsOutside enable the
 * first N connectors of each group and disable the rest. GenerateSl3 writes a single
 * sequence_reset line that lists the input and every enabled reset input, with the push and gap
 * times in milliseconds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using Util.Inspection;
using ELROLIA.Common.Firmware.Sl3;
using Protos.GarviZa;
using Util;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;
using JetBrains.Annotations;

namespace GarviZa.Data.Logic.Blocks;

public enum SequenceResetInputs
{
	Input = 0,
	/// <summary>
	/// ResetInside and ResetOutside are the first IDs of the inside and outside groups, not single
	/// connectors.
	/// </summary>
	ResetInside = 1,
	ResetOutside = 9
}

public enum SequenceResetOutputs
{
	Run = 0,
	ResetInsideLamp = 1,
	ResetOutsideLamp = 9
}

[AnyMap("f945fc30-c894-4f53-a9a9-c84c42e3e333", typeof(Protos.GarviZa.SequenceReset_DTO))]
public class SequenceReset : LogicBlock
{
	public InputConnector Input => input!;
	private readonly InputConnector? input;

	public OutputConnector Output => output!;
	private readonly OutputConnector? output;

	[InspectorOrder(0)]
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

	[InspectorOrder(1)]
	public TypedTimeSpan MaxTimeBetween
	{
		get => maxTimeBetween;
		set
		{
			if (maxTimeBetween == value) return;
			maxTimeBetween = value;
			OnPropertyChanged(nameof(MaxTimeBetween));
		}
	}
	private TypedTimeSpan maxTimeBetween = TypedTimeSpan.FromMinutes(1);

	private int numResetsInside = 1;
	[InspectorOrder(2)]
	[InspectorListRangeEditor(0, 8)]
	public int NumResetsInside
	{
		get => numResetsInside;
		set
		{
			if (numResetsInside == value) return;
			numResetsInside = value;
			OnNumResetsInsideChanged();
			OnPropertyChanged(nameof(NumResetsInside));
		}
	}
	private void OnNumResetsInsideChanged()
	{
		// The clamped value goes back through the setter. For example, 12 is stored, clamped to 8,
		// and the setter re-enters once with 8, enabling all eight. The outer call then applies 8
		// again. The inside count may be 0, but the outside count is clamped to at least 1.
		NumResetsInside = Math.Clamp(NumResetsInside, 0, 8);
		SetNumResetsInside(NumResetsInside);
	}

	private int numResetsOutside = 1;
	[InspectorOrder(3)]
	[InspectorListRangeEditor(1, 8)]
	public int NumResetsOutside
	{
		get => numResetsOutside;
		set
		{
			if (numResetsOutside == value) return;
			numResetsOutside = value;
			OnNumResetsOutsideChanged();
			OnPropertyChanged(nameof(NumResetsOutside));
		}
	}
	private void OnNumResetsOutsideChanged()
	{
		NumResetsOutside = Math.Clamp(NumResetsOutside, 1, 8);
		SetNumResetsOutside(NumResetsOutside);
	}

	/// <summary>
	/// Only enabled connectors are selected, so the ones switched off by the count never appear in
	/// the generated line. The lower bounds also exclude the main input, ID 0.
	/// </summary>
	private IEnumerable<InputConnector> EnabledResetsInside => AllInputs.Where(i => i.IsEnabled && ((int)SequenceResetInputs.ResetInside <= i.ID && i.ID <= 8));
	private IEnumerable<InputConnector> EnabledResetsOutside => AllInputs.Where(i => i.IsEnabled && ((int)SequenceResetInputs.ResetOutside <= i.ID && i.ID <= 17));
	private IEnumerable<OutputConnector> EnabledLampsInside => AllOutputs.Where(i => i.IsEnabled && ((int)SequenceResetOutputs.ResetInsideLamp <= i.ID && i.ID <= 8));
	private IEnumerable<OutputConnector> EnabledLampsOutside => AllOutputs.Where(i => i.IsEnabled && ((int)SequenceResetOutputs.ResetOutsideLamp <= i.ID && i.ID <= 17));

	public SequenceReset()
	{
		input = AddInput("input", (int)SequenceResetInputs.Input);
		
		output = AddOutput("run", (int)SequenceResetOutputs.Run);
		// The run output uses "run" under both naming schemes.
		Output.SubSignalNameV06 = Output.SubSignalName = "run";

		InitResetConnectors();
		
		// The fields already hold 1, so the enable logic is run directly for the default counts.
		SetNumResetsInside(NumResetsInside);
		SetNumResetsOutside(NumResetsOutside);
	}

	private void InitResetConnectors()
	{
		// The input and lamp created in each pass share ID i, which is how SetNumResetsInside
		// finds both with one index.
		for (int i = 1; i < 9; i++)
		{
			AddInput($"inside {i}", i);
			var lamp = AddOutput($"lamp inside {i}", i, DefaultSafeness: Safeness.Unsafe, ConnectionValidation: NoConnectionValidation.None);
			// The current name is zero-based and the V06 name is one-based. For i=1 these give
			// "lamp_in_00" and "lamp_inside_01".
			lamp.SubSignalName = $"lamp_in_{i-1:d2}";
			lamp.SubSignalNameV06 = $"lamp_inside_{i:d2}";
		}
		for (int i = 1; i < 9; i++)
		{
			// Offsetting by 8 gives the outside group IDs 9 to 16, so they stay clear of the
			// inside IDs.
			AddInput($"outside {i}", i + 8);
			var lamp = AddOutput($"lamp outside {i}", i + 8, DefaultSafeness: Safeness.Unsafe, ConnectionValidation: NoConnectionValidation.None);
			lamp.SubSignalName = $"lamp_out_{i-1:d2}";
			lamp.SubSignalNameV06 = $"lamp_outside_{i:d2}";
		}
	}

	private void SetNumResetsInside(int num)
	{
		for (var i = 1; i < 9; i++)
		{
			// For num=3, IDs 1 to 3 are enabled and 4 to 8 disabled. For num=0, the whole inside
			// group is disabled.
			var enabled = num >= i;
			SetConnectorEnabled(GetInput(i), enabled);
			SetConnectorEnabled(GetOutput(i), enabled);
		}
	}

	private void SetNumResetsOutside(int num)
	{
		for (var i = 1; i < 9; i++)
		{
			var enabled = num >= i;
			var index = i + 8;
			SetConnectorEnabled(GetInput(index), enabled);
			SetConnectorEnabled(GetOutput(index), enabled);
		}
	}

	public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
	{
		// Parameter order is the input first, then inside resets, then outside resets, each in the
		// order AllInputs yields them.
		List<string> parameters =
		[
			$"input={Input.SignalName}",
			..EnabledResetsInside.Select(rs => $"r_in={rs.SignalName}"),
			..EnabledResetsOutside.Select(rs => $"r_out={rs.SignalName}")
		];
		// A sample line: "var.x = sequence_reset(input=a, r_in=b, r_out=c) | min_push_time = 20,
		// max_time_between = 60000".
		node.Logic.Add($"var.{SignalName} = sequence_reset({String.Join(", ", parameters)}) | min_push_time = {MinPushTime.RoundedMillis}, max_time_between = {MaxTimeBetween.RoundedMillis}");
	}
}
