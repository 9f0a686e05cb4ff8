/*
 * Receive side of a SimpleCAN group, with 32 boolean outputs: CM01-CM16 on IDs 0-15 and unsafe
 * NS_CM01-NS_CM16 on IDs 16-31. SimpleCanId is mapped to the group key SimpleCanId+63. That key
 * both names the outputs and places the rx group in the node's SimpleCan memories.
 */
using Protos.GarviZa;
using ELROLIA.Common.Firmware.Sl3;
using Util;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("e7be60ec-754e-4370-9761-b144a2e32820", typeof(SimpleCANRx_DTO))]
public class SimpleCANRx : LogicBlock
{
    public SimpleCANRx()
    {
        for (int i = 0; i < 16; i++)
            AddOutput($"CM{i + 1:d2}", i, NoConnectionValidation.None).MyVarClass = "simple_can";

        for (int i = 0; i < 16; i++)
            AddOutput($"NS_CM{i + 1:d2}", i + 16, NoConnectionValidation.Warning,
                Safeness.Unsafe).MyVarClass = "simple_can";
    }

    /// <summary>
    /// The editor offers 0..64 and shows 0 as --, while MinValue and MaxValue bound the value to
    /// 1..64.
    /// </summary>
    [InspectorListRangeEditor(0, 64, "SC{0:D2}", ZeroDisplayName = "--"), MinValue(1), MaxValue(64), InspectorOrder(0)]
    public int SimpleCanId
    {
        get => _simpleCanId;
        set
        {
            if (_simpleCanId == value)
                return;
            _simpleCanId = value;
            OnPropertyChanged(nameof(SimpleCanId));
        }
    }

    private int _simpleCanId = 0;

    [InspectorOrder(1)]
    [InspectorListEditor("CAN{0}", [0, 1, 2], ZeroDisplayName = "No")]
    public int FromGateway
    {
        get => _fromGateway;
        set
        {
            if (_fromGateway == value)
                return;
            _fromGateway = value;
            OnPropertyChanged(nameof(FromGateway));
        }
    }

    private int _fromGateway = 0;

    [InspectorOrder(2)]
    public uint SimpleCanNodeHash
    {
        get => _simpleCanNodeHash;
        set
        {
            if (_simpleCanNodeHash == value)
                return;
            _simpleCanNodeHash = value;
            OnPropertyChanged(nameof(SimpleCanNodeHash));
        }
    }

    private uint _simpleCanNodeHash = 0;

    public override void UpdateOutputSignalNames()
    {
        base.UpdateOutputSignalNames();
        // SimpleCanId 1 gives 64, written 0x40, so output CM01 becomes simple_can.0x40.CM01. The
        // default of 0 gives 63 (0x3F).
        var can_id = SimpleCanId - 1 + 64;
        foreach (var connector in EnabledOutputs)
            connector.SignalName = $"simple_can.0x" + can_id.ToString("X2") + $".{connector.Name}";
    }

    public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
    {
        var can_id = SimpleCanId - 1 + 64;
        // The group carries SimpleCanNodeHash as its memory-group hash and is stored under can_id.
        var gr = new Sl3SimpleCanGroup("rx");
        gr.MemgroupHash = SimpleCanNodeHash;
        node.Memories.SimpleCan.Groups[can_id] = gr;
        foreach (var connector in EnabledOutputs)
            if (connector.HasConnection)
            {
                // IDs 0-15 go to the safe area and IDs 16-31 to the unsafe area, both at position
                // ID % 16, so CM03 and NS_CM03 share position 2. Unconnected outputs get no slot.
                var safe = connector.ID < 16;
                (safe ? gr.SafeArea : gr.UnsafeArea)[connector.Name] = new Sl3Memory
                    { Position = connector.ID % 16, Safe = safe, Typ = "bool" };
            }
    }
}
