/*
 * Describes an unsafe serial decoder block with data and clock inputs and up to 32 outputs, and
 * turns its settings into one logic line. All 32 outputs are created at construction, and
 * NumOutputs only enables the first N of them. GenerateSl3 writes the two input signal names, the
 * output count and both times in whole milliseconds.
 */
using System;
using MsgPack.Serialization;
using Protos.GarviZa;
using ELROLIA.Common.Firmware.Sl3;
using Util;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("3f210f39-7c88-40c9-9b71-b58cfbc143a7", typeof (SerialDecoder_DTO))]
public class SerialDecoder : UnsafeLogicBlock
{
    private readonly InputConnector? data;
    private readonly InputConnector? clock;
    private int numOutputs;

    private TimeSpan intercharacterDuration = TimeSpan.FromMilliseconds(8);
    private TypedTimeSpan timeout = TypedTimeSpan.FromSeconds(10);

    public SerialDecoder()
    {
        data = AddInput("data", 0, defaultSafeness: Safeness.Unsafe, actualSafeness: Safeness.Unsafe);
        clock = AddInput("clock", 1, defaultSafeness: Safeness.Unsafe, actualSafeness: Safeness.Unsafe);
        // The outputs must exist before NumOutputs is set, because its setter calls GetOutput for
        // IDs 1 to 32.
        InitConnectors();

        // The field starts at 0, so this assignment counts as a change and enables outputs 1 to 4.
        NumOutputs = 4;
    }

    public InputConnector Data => data!;

    public InputConnector Clock => clock!;

    [InspectorListRangeEditor(3, 32)]
    public int NumOutputs
    {
        get => numOutputs;
        set
        {
            if (numOutputs != value)
            {
                numOutputs = value;
                OnNumOutputsChanged();
                OnPropertyChanged(nameof(NumOutputs));
            }
        }
    }

    private void OnNumOutputsChanged()
    {
        SetNumConnectorsEnabled(NumOutputs);
    }

    public TimeSpan IntercharacterDuration
    {
        get => intercharacterDuration;
        set
        {
            if (!TimeSpan.Equals(intercharacterDuration, value))
            {
                intercharacterDuration = value;
                OnPropertyChanged(nameof(IntercharacterDuration));
            }
        }
    }

    public TypedTimeSpan Timeout
    {
        get => timeout;
        set
        {
            if (timeout != value)
            {
                timeout = value;
                OnPropertyChanged(nameof(Timeout));
            }
        }
    }

    private void InitConnectors()
    {
        for (var i = 0; i < 32; i++)
        {
            // Output IDs run from 1 to 32 while the sub-signal suffixes start at 00, so the output
            // with ID 1 gets d_00 and d00.
            var conn = AddOutput($"{i + 1}", i + 1, DefaultSafeness: Safeness.Unsafe);
            conn.SubSignalName = $"d_{i:d2}";
            conn.SubSignalNameV06 = $"d{i:d2}";
        }
    }

    private void SetNumConnectorsEnabled(int enabled)
    {
        // This walks IDs 1 to 32 to match InitConnectors. With 4 enabled, IDs 1 to 4 are on and 5
        // to 32 are off.
        for (var i = 1; i <= 32; i++)
        {
            SetConnectorEnabled(GetOutput(i), i <= enabled);
        }
    }

    public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
    {
        // The casts truncate to whole milliseconds, and the defaults give time_between=8 and
        // timeout=10000.
        var time = (int)IntercharacterDuration.TotalMilliseconds;
        var to = (int)Timeout.TotalMilliseconds;

        node.Logic.Add($"var.{SignalName} = serial_decoder(data={Data.SignalName}, clock={Clock.SignalName})" +
                       $" | num_outputs={NumOutputs}, time_between={time}, timeout={to}");
    }
}
