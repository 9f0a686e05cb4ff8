/*
 * Configures a transmitting black channel block whose sixteen safe inputs feed the transmit memory
 * slots of the channel selected by Index. GenerateSl3 writes the channel type and one safe boolean
 * memory per enabled input into the node's black channel memories for that Index. It also adds a
 * copy line so that each connected input's signal is written into its slot.
 */
using System;
using MsgPack.Serialization;
using Protos.GarviZa;
using ELROLIA.Common.Firmware.Sl3;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("a2ed7816-c1fd-4aa6-9d8f-dd59107233e0", typeof (GeneralBlackChannelTx_DTO))]
public class GeneralBlackChannelTx : LogicBlock, ILogicOutput
{
    private int index;

    /// <summary>
    /// Index ranges from 0 to 15 in the inspector.
    /// </summary>
    [InspectorListRangeEditor(0, 15)]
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

    private byte txMinBetweenMs = 20;

    [MinValue(16)]
    public byte TxMinBetweenMs
    {
        get => txMinBetweenMs;
        set
        {
            if (txMinBetweenMs != value)
            {
                txMinBetweenMs = value;
                OnPropertyChanged(nameof(TxMinBetweenMs));
            }
        }
    }

    private byte txNumPrioPkt = 2;

    public byte TxNumPrioPkt
    {
        get => txNumPrioPkt;
        set
        {
            if (txNumPrioPkt != value)
            {
                txNumPrioPkt = value;
                OnPropertyChanged(nameof(TxNumPrioPkt));
            }
        }
    }

    private ushort txRefreshMs = 100;

    public ushort TxRefreshMs
    {
        get => txRefreshMs;
        set
        {
            if (txRefreshMs != value)
            {
                txRefreshMs = value;
                OnPropertyChanged(nameof(TxRefreshMs));
            }
        }
    }

    public GeneralBlackChannelTx()
    {
        for (var i = 0; i < 16; i++)
        {
            // An unconnected input is reported as a warning, not an error, and every input is
            // marked safe.
            AddInput($"BC_M{i + 1:d2}", i, NoConnectionValidation.Warning, actualSafeness: Safeness.Safe);
        }
    }

    public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
    {
        var bc = node.GetOrCreateBlackChannelMemories(Index);

        // This uses the same mapping as the receiving block: Unspecified becomes POINT2POINT and
        // unlisted values throw.
        bc.Typ = BlackChannelType switch
        {
            BlackChannelBlockType.Unspecified or BlackChannelBlockType.Point2Point => "POINT2POINT",
            BlackChannelBlockType.Broadcast => "BROADCAST",
            _ => throw new ArgumentOutOfRangeException(nameof(BlackChannelType))
        };
        foreach (var in0 in EnabledInputs)
        {
            var n = $"BC_TXMEM_{in0.ID:d2}";
            // The memory is created for every enabled input, whether or not it is connected.
            bc.Tx.SafeArea[n] = new Sl3Memory {Position = in0.ID, Safe = true, Typ = "bool"};
            
            // Only connected inputs get a copy line. For Index 1 and an input with ID 3 wired to
            // signal x, the line reads bl_ch_tx.1.BC_TXMEM_03 = x.
            if (in0.HasConnection)
                node.Copies.Add($"bl_ch_tx.{Index}.{n} = {in0.SignalName}");
        }
    }
}
