/*
 * Defines an unsafe output block that raises a fatal error when its single unnamed unsafe input
 * triggers. It holds an error number and a message. GenerateSl3 writes one fatal line from the
 * input's signal name and ErrorNumber.
 */
using System;
using Protos.GarviZa;
using System.Diagnostics.CodeAnalysis;
using ELROLIA.Common.Firmware.Sl3;
using Util;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("6217951c-6120-4f27-a16f-7f2d00113894", typeof(FatalErrorTrigger_DTO))]
public class FatalErrorTrigger : UnsafeLogicBlock, ILogicOutput
{
    private int _errorNumber;

    private string _message;

    private readonly InputConnector _input;

    /// <summary>
    /// The editor offers 0 to 255 in hex and shows 0 as --, while the min/max attributes allow 1 to
    /// 255. The field starts at 0.
    /// </summary>
    [InspectorListRangeEditor(0, 255, "0x{0:x2}", ZeroDisplayName = "--")]
    [MaxValue(255)]
    [MinValue(1)]
    public int ErrorNumber
    {
        get => _errorNumber;
        set
        {
            if (_errorNumber == value)
                return;
            _errorNumber = value;
            OnPropertyChanged(nameof(ErrorNumber));
        }
    }

    public string Message
    {
        get => _message;
        set
        {
            if (string.Equals(_message, value, StringComparison.Ordinal))
                return;
            _message = value;
            OnPropertyChanged(nameof(Message));
        }
    }

    public InputConnector Input => _input;

    public FatalErrorTrigger()
    {
        _input = AddInput(string.Empty, 0, NoConnectionValidation.Error, Safeness.Unsafe);
    }

    public override void GenerateSl3([NotNull] Sl3Doc doc, [NotNull] Sl3Node node)
    {
        if (doc == null)
            throw new ArgumentNullException(nameof(doc), "[NullGuard] doc is null.");
        if (node == null)
            throw new ArgumentNullException(nameof(node), "[NullGuard] node is null.");
        // ErrorNumber is written in decimal here, so 0x1f becomes code=31. Only the trigger signal
        // and ErrorNumber go into the line.
        node.Logic.Add($"var.{SignalName} = fatal(trigger={Input.SignalName}) | code={ErrorNumber}");
    }
}
