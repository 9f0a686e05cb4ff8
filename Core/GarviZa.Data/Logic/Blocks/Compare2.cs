/*
 * Defines a two-input comparison logic block whose four comparison settings become one line of SL3
 * logic. The constructor creates inputs i0 and i1 and a result output. The Inp00 to Inp11
 * properties hold the settings and raise a property-change notice only when a value really
 * changes. GenerateSl3 reads both inputs' signal names and the four settings when it is called, so
 * the line reflects whatever is current at that moment.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using ELROLIA.Common.Firmware.Sl3;
using Protos.GarviZa;
using Util;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[VisibleAtReleaseLevel(PreReleaseType.Drop)]
[AnyMap("c09e6e64-6772-47f5-b2ba-90676aa29fff", typeof(Compare2_DTO))]
public class Compare2 : LogicBlock
{
    private readonly InputConnector _input1;
    private readonly InputConnector _input0;

    public InputConnector Input1 => _input1;

    public InputConnector Input0 => _input0;

    /// <summary>
    /// The inspector hides Undefined as a choice, and the equality check keeps a repeated
    /// assignment from raising a change notice.
    /// </summary>
    [InspectorOrder(0)]
    [InspectorExcept(Compare2InputType.Undefined)]
    public Compare2InputType Inp00
    {
        get => _inp00;
        set
        {
            if (_inp00 == value)
                return;
            _inp00 = value;
            OnPropertyChanged(nameof(Inp00));
        }
    }

    [InspectorOrder(1)]
    [InspectorExcept(Compare2InputType.Undefined)]
    public Compare2InputType Inp01
    {
        get => _inp01;
        set
        {
            if (_inp01 == value)
                return;
            _inp01 = value;
            OnPropertyChanged(nameof(Inp01));
        }
    }

    [InspectorOrder(2)]
    [InspectorExcept(Compare2InputType.Undefined)]
    public Compare2InputType Inp10
    {
        get => _inp10;
        set
        {
            if (_inp10 == value)
                return;
            _inp10 = value;
            OnPropertyChanged(nameof(Inp10));
        }
    }

    [InspectorOrder(3)]
    [InspectorExcept(Compare2InputType.Undefined)]
    public Compare2InputType Inp11
    {
        get => _inp11;
        set
        {
            if (_inp11 == value)
                return;
            _inp11 = value;
            OnPropertyChanged(nameof(Inp11));
        }
    }

    /// <summary>
    /// All four settings start as Any, so a new block emits inp00=any through inp11=any.
    /// </summary>
    private Compare2InputType _inp00 = Compare2InputType.Any;

    private Compare2InputType _inp01 = Compare2InputType.Any;

    private Compare2InputType _inp10 = Compare2InputType.Any;

    private Compare2InputType _inp11 = Compare2InputType.Any;

    /// <summary>
    /// Input i0 gets number 0 and i1 gets number 1. Both report an error when left unconnected,
    /// while an unconnected result output only warns.
    /// </summary>
    public Compare2()
    {
        _input0 = AddInput("i0", 0, NoConnectionValidation.Error);
        _input1 = AddInput("i1", 1, NoConnectionValidation.Error);
        AddOutput("result", 0, NoConnectionValidation.Warning);
    }

    public override void GenerateSl3(
        [NotNull] Sl3Doc doc, [NotNull] Sl3Node node
    )
    {
        if (doc == null)
            throw new ArgumentNullException("doc", "[NullGuard] doc is null.");
        if (node == null)
            throw new ArgumentNullException("node", "[NullGuard] node is null.");
        // Enum names are lowercased, so Any becomes any. With SignalName c1 and input signals a
        // and b, the line starts var.c1 = compare2(i0=a, i1=b) | inp00=any.
        node.Logic.Add(
            $"var.{SignalName} = compare2(i0={Input0.SignalName}, i1={Input1.SignalName}) " + 
            $"| inp00={Inp00.ToString().ToLower()}, " +
            $"inp01={Inp01.ToString().ToLower()}, " +
            $"inp10={Inp10.ToString().ToLower()}, " +
            $"inp11={Inp11.ToString().ToLower()}"
        );
    }
}
