/*
 * Configures a receiving black channel block whose sixteen outputs stand for the receive memory
 * slots of the channel selected by Index. UpdateOutputSignalNames builds each output's signal name
 * from that Index. GenerateSl3 fills the node's black channel memories for the same Index with the
 * channel type, the timeouts and one safe boolean memory per enabled output. The Index setter only
 * raises a change notification, so signal names pick up a new Index only when
 * UpdateOutputSignalNames runs again.
 */
using System;
using MsgPack.Serialization;
using Protos.GarviZa;
using ELROLIA.Common.Firmware.Sl3;
using Util;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("a9925ef2-f824-415f-b6fb-6b15577c637a", typeof (GeneralBlackChannelRx_DTO))]
public class GeneralBlackChannelRx : LogicBlock
{
    private TypedTimeSpan timeout = TypedTimeSpan.FromMilliseconds(500);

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

    private int index;

    [InspectorListEditor(0, 1, 2, 3)]
    public int Index
    {
        get => index;
        set
        {
            if (index != value)
            {
                index = value;
                OnPropertyChanged(nameof(Index));
            }
        }
    }

    private BlackChannelBlockType blackChannelType;

    public BlackChannelBlockType BlackChannelType
    {
        get => blackChannelType;
        set
        {
            if (blackChannelType != value)
            {
                blackChannelType = value;
                OnPropertyChanged(nameof(BlackChannelType));
            }
        }
    }

    private uint peerIdCode;

    public uint PeerIdCode
    {
        get => peerIdCode;
        set
        {
            if (peerIdCode != value)
            {
                peerIdCode = value;
                OnPropertyChanged(nameof(PeerIdCode));
            }
        }
    }
        
    public GeneralBlackChannelRx()
    {
        for (var i = 0; i < 16; i++)
        {
            // Display names count from 1 while the ID counts from 0, so the output with ID 0 is
            // shown as BC_M01.
            var oc = AddOutput($"BC_M{i + 1:d2}", i);
            oc.MyVarClass = "bl_ch_rx.0"; 
        }
    }

    public override void UpdateOutputSignalNames()
    {
        base.UpdateOutputSignalNames();
        for (var i = 0; i < 16; i++)
        {
            var oc = GetOutput(i);
            // For Index 2 and i = 0 this gives bl_ch_rx.2.BC_RXMEM_00, so the suffix starts at 00
            // while the display names start at BC_M01.
            oc.SignalName = $"bl_ch_rx.{Index}.BC_RXMEM_{i:d2}";
        }
    }

    public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
    {
        var bc = node.GetOrCreateBlackChannelMemories(Index);

        // Unspecified is written as POINT2POINT, and any enum value not listed here throws.
        bc.Typ = BlackChannelType switch
        {
            BlackChannelBlockType.Unspecified or BlackChannelBlockType.Point2Point => "POINT2POINT",
            BlackChannelBlockType.Broadcast => "BROADCAST",
            _ => throw new ArgumentOutOfRangeException(nameof(BlackChannelType))
        };
        // The one timeout goes into both the safe and the unsafe area in whole milliseconds, so
        // the default gives 500 in each.
        bc.Tmos = new Sl3Timeout
        {
            SafeArea = Timeout.RoundedMillis, UnsafeArea = Timeout.RoundedMillis
        };
        // Disabled outputs get no memory entry, and the indexer assignment replaces any existing
        // entry with the same name.
        foreach (var out0 in EnabledOutputs)
        {
            var n = $"BC_RXMEM_{out0.ID:d2}";
            bc.Rx.SafeArea[n] = new Sl3Memory {Position = out0.ID, Safe = true, Typ = "bool"};
        }
    }
}
