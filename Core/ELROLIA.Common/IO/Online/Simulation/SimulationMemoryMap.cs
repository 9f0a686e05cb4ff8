/*
 * Splits one memory block into two regions, each 399 records of its map's size, and finds a named
 * member inside one node's record in the first region.
 */
using System.Runtime.CompilerServices;

namespace ELROLIA.Common.IO.Online.Simulation;

public class SimulationMemoryMap
{
    private readonly DsgMemoryMap _mm;
    private readonly DsgMemoryMap _nodes;
    private readonly Memory<byte> _mmMemory;
    private readonly Memory<byte> _nodesMemory;

    public Memory<byte> MemoryMM => _mmMemory;
    public Memory<byte> MemoryNodes => _nodesMemory;

    public SimulationMemoryMap(int mmOffset, DsgMemoryMap mm, int nodesOffset, DsgMemoryMap nodes, Memory<byte> memory)
    {
        _mm = mm;
        _nodes = nodes;
        _mmMemory = memory.Slice(mmOffset, mm.Size * 399);
        _nodesMemory = memory.Slice(nodesOffset, nodes.Size * 399);
    }

    public Memory<byte> GetMemory(int nodeIndex, string memberName)
    {
        var v = _mm.GetMember(memberName);
        // The record start plus the member offset, e.g. record size 200, member offset 16 and node
        // 3 give 616. Slice throws if the member runs past the region.
        var offset = nodeIndex * _mm.Size + v.AbsoluteOffset;
        var size = v.Size;

        return _mmMemory.Slice(offset, size);
    }
}
