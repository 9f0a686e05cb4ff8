/*
 * Transmit side of a SimpleCAN group, with 32 boolean inputs: CM01-CM16 on IDs 0-15 and unsafe
 * NS_CM01-NS_CM16 on IDs 16-31. GenerateSl3 places a tx group under key SimpleCanId+63. For each
 * connected input it reserves a memory slot and adds a copy from the input's signal into that
 * slot. CalculateSimpleCanNodeHash derives a hash by walking the graph backwards from this block.
 */
using System.Collections.Generic;
using GarviZa.Data.Validation;
using Protos.GarviZa;
using ELROLIA.Common.Firmware.Sl3;
using Util;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[AnyMap("2f3be9a6-7853-45eb-b5e2-523b4830775f", typeof(SimpleCANTx_DTO))]
public class SimpleCANTx : LogicBlock, ILogicOutput
{
    public SimpleCANTx()
    {
        for (int i = 0; i < 16; i++)
            AddInput($"CM{i + 1:d2}", i,
                NoConnectionValidation.Warning, null, Safeness.Safe);

        for (int i = 0; i < 16; i++)
            AddInput($"NS_CM{i + 1:d2}", i + 16,
                NoConnectionValidation.Warning, Safeness.Unsafe, null);
    }

    [InspectorListRangeEditor(0, 64, "SC{0:D2}", ZeroDisplayName = "--"), MinValue(1), MaxValue(64)]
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

    [InspectorBitFieldEditor(16, "CM{0:D2}", 1), InspectorIgnore]
    public ushort EnabledConnectors
    {
        get => _enabledConnectors;
        set
        {
            if (_enabledConnectors == value)
                return;
            _enabledConnectors = value;
            OnPropertyChanged(nameof(EnabledConnectors));
        }
    }

    private ushort _enabledConnectors;

    public override SafeHashCode AddToHash(SafeHashCode hash)
    {
        // Returns a fresh hash holding only SimpleCanId; the passed-in hash is not combined into
        // it.
        var result = new SafeHashCode();
        result.Add(SimpleCanId);
        return result;
    }

    public uint CalculateSimpleCanNodeHash()
    {
        // Requires the block to belong to a graph and throws InvalidOperationException otherwise.
        if (Graph == null)
            throw new System.InvalidOperationException();
        var hash = new SafeHashCode();
        // Fresh empty lists are handed to the backward walk on every call.
        hash = Graph.RecursiveHashBackwards(this, hash, new List<LogicBlock>(), new List<LogicBlock>());
        // In the default unchecked context, the signed hash code is reinterpreted as uint, so -1
        // becomes 4294967295.
        return (uint)hash.ToHashCode();
    }

    public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
    {
        var can_id = SimpleCanId - 1 + 64;
        var gr = new Sl3SimpleCanGroup("tx");
        gr.MemgroupHash = SimpleCanNodeHash;
        node.Memories.SimpleCan.Groups[can_id] = gr;
        foreach (var connector in EnabledInputs)
            if (connector.HasConnection)
            {
                // Same layout as the receive block: IDs 0-15 are safe, IDs 16-31 are unsafe, and
                // position is ID % 16.
                var safe = connector.ID < 16;
                (safe ? gr.SafeArea : gr.UnsafeArea)[connector.Name] = new Sl3Memory
                    { Position = connector.ID % 16, Safe = safe, Typ = "bool" };
                // With SimpleCanId 1 and input CM01 wired to x, this emits simple_can.0x40.CM01 =
                // x.
                node.Copies.Add($"simple_can.0x{can_id:X2}.{connector.Name} = {connector.SignalName}");
            }
    }
}
