/*
 * Builds managed views over the native memory of one simulated system, one set per node, and uses
 * them to feed inputs and to share radio memories between nodes. The constructor reads the
 * system's node count from an exported array. It asks the library for each node's logic-header,
 * memory-map and simulation-info pointers and wraps each one in a memory-backed map keyed by node
 * index. It then caches the radio memory, raw and age slices for both CPUs, so CopyGlobalMemories
 * can write them without looking members up by name.
 */
using System.Runtime.InteropServices;
using ELROLIA.Common.IO.NativeLibraries;
using ELROLIA.Common.Protos.PgDsg;

namespace ELROLIA.Common.IO.Online.Simulation;

public class SimulationSystem
{
    public int NumNodes { get; }

    public Dictionary<int, ReadOnlyMemoryBackedDsgMemoryMap> CPU1LogicHeaders { get; } = new();
    public Dictionary<int, MemoryBackedDsgMemoryMap> NodeMemoryMaps{ get; } = new();
    public Dictionary<int, MemoryBackedDsgMemoryMap> NodeSimulMaps{ get; } = new();

    /// <summary>
    /// Per-node slices taken from NodeMemoryMaps, keyed from 0 to NumNodes - 1.
    /// </summary>
    private readonly Dictionary<int, Memory<byte>> _mem1 = new();
    private readonly Dictionary<int, Memory<byte>> _nsmem1 = new();
    private readonly Dictionary<int, Memory<byte>> _mem2 = new();
    private readonly Dictionary<int, Memory<byte>> _raw1 = new();
    private readonly Dictionary<int, Memory<byte>> _raw2 = new();
    private readonly Dictionary<int, Memory<byte>> _age1 = new();
    private readonly Dictionary<int, Memory<byte>> _age2 = new();
    
    /// <summary>
    /// Creates a memory wrapper for the simulation system at x system index.
    /// </summary>
    public unsafe SimulationSystem(int sysIndex, SimulationDllWrapper dll, SimulationDllFuncs dllFuncs, DsgOutput simulationInterface64)
    {
        //Make sure the memory map structure in .NET and C are in sync.
        var memmapStruct = DsgMemoryMap.Build(simulationInterface64, "MemMapCPU1And2");
        var simulMaps = DsgMemoryMap.Build(simulationInterface64, "SimulInfoNode");
        var logicHeadersCpu1 = DsgMemoryMap.Build(simulationInterface64, "LogicHeaderCPU1");
        var numNodesPtr = dll.GetProcAddr("total_num_nodes");
        // The export holds one uint per system, so sysIndex must be below SimulNumSystemsInDll or
        // the span indexer throws.
        var numNodes = new ReadOnlySpan<uint>(numNodesPtr.ToPointer(), (int)dll.SimulNumSystemsInDll);
        
        var numNodesThisSys = numNodes[sysIndex];
        NumNodes = (int)numNodesThisSys;

        for (int i = 0; i < numNodesThisSys; i++)
        {
            var logicHeaders = dllFuncs.GetHeaderPtr(sysIndex, i, Marshal.SizeOf<LogicHeaders12>());
            // The header pointer is read as a LogicHeaders12 structure, and only its Cpu1 pointer
            // is wrapped, sized by the LogicHeaderCPU1 map.
            var logicHeadersManager = new UnmanagedMemoryManager<byte>(Marshal.PtrToStructure<LogicHeaders12>(logicHeaders).Cpu1, logicHeadersCpu1.Size);
            CPU1LogicHeaders[i] = new ReadOnlyMemoryBackedDsgMemoryMap(logicHeadersCpu1, logicHeadersManager.Memory);
            
            var memmap12Ptr = dllFuncs.GetMemmap12Ptr(sysIndex, i, memmapStruct.Size);
            // A zero pointer stops construction instead of leaving the node without a view.
            if (memmap12Ptr == IntPtr.Zero)
                throw new InvalidOperationException("Got null ptr for memmap12Ptr");
            var memmapMemoryManager = new UnmanagedMemoryManager<byte>(memmap12Ptr, memmapStruct.Size);

            NodeMemoryMaps[i] = new MemoryBackedDsgMemoryMap(memmapStruct, memmapMemoryManager.Memory);

            var simulNodeInfo = dllFuncs.GetNodeInfoPtr(sysIndex, i, simulMaps.Size);
            if (simulNodeInfo == IntPtr.Zero)
                throw new InvalidOperationException("Got null ptr for simulInfoPtr");

            var simulNodeInfoMemoryManager = new UnmanagedMemoryManager<byte>(simulNodeInfo, simulMaps.Size);

            NodeSimulMaps[i] = new MemoryBackedDsgMemoryMap(simulMaps, simulNodeInfoMemoryManager.Memory);
        }

        // Relies on the first loop having filled NodeMemoryMaps for every index below NumNodes.
        for (int i = 0; i < NumNodes; i++)
        {
            var memMap = NodeMemoryMaps[i];

            _raw1[i] = memMap.GetMemory("cpu1.common2.radio_mems.raw");
            _nsmem1[i] = memMap.GetMemory("cpu1.nonsafe_mems.radio_mems.mem");
            
            _mem1[i] = memMap.GetMemory("cpu1.common2.radio_mems.mem");
            _mem1[i] = memMap.GetMemory("cpu1.common2.radio_mems.mem");
            _age1[i] = memMap.GetMemory("cpu1.common2.radio_mems.age");
            
            _raw2[i] = memMap.GetMemory("cpu2.common2.radio_mems.raw");
            _mem2[i] = memMap.GetMemory("cpu2.common2.radio_mems.mem");
            _age2[i] = memMap.GetMemory("cpu2.common2.radio_mems.age");
        }
    }

    public void SetHowToSimulatePinAdc(int nodeIndex, int pinIndex, PinAdcSimulationMode mode)
    {
        var x = NodeSimulMaps[nodeIndex];
        // The pin indexes the member array, and the enum is stored as one byte. An unknown
        // nodeIndex throws KeyNotFoundException.
        x.Write($"how_to_simulate_sio_adc[{pinIndex}]", (byte) mode);
    }

    public void SetNodeInputVolt(int nodeIndex, int pinIndex, double voltage)
    {
        var s = NodeSimulMaps[nodeIndex];
        // Volts become whole millivolts by truncation, e.g. 1.25 V gives 1250 and 0.0015 V gives
        // 1.
        s.Write($"io_pin_mv[{pinIndex}]", (uint) (voltage * 1000));
    }

    public unsafe void CopyGlobalMemories()
    {
        // Each buffer has 16 slots, one per bit of the ushort group mask, and all nodes share them
        // in the first pass.
        var gmems = stackalloc ushort[16];
        var gmems_nsmem = stackalloc ushort[16];
        var span_gmems = new Span<ushort>(gmems, 16);
        var span_gmems_nsmem = new Span<ushort>(gmems_nsmem, 16);
        
        for (int node = 0; node < NumNodes; node++)
        {
            var lh = CPU1LogicHeaders[node];
            var memMap12 = NodeMemoryMaps[node];
            var mg = lh.Read<ushort>("cfg_params.my_mem_groups");

            var bo = 0;
            // Walks the mask from its lowest bit, with bo as the slot number; e.g. 0b0101 reads
            // slots 0 and 2, then the loop stops. Because the mask has 16 bits, bo stays between 0
            // and 15. A later node that reads the same slot overwrites the earlier value.
            while (mg != 0)
            {
                var readThisBit = mg & 0b1;
                mg >>= 1;
                if (readThisBit != 0)
                {
                    gmems[bo] = memMap12.Read<ushort>($"cpu1.common2.radio_mems.mem[{bo}]");
                    gmems_nsmem[bo] = memMap12.Read<ushort>($"cpu1.nonsafe_mems.radio_mems.mem[{bo}]");
                }

                bo += 1;
            }
        }

        // Every node gets the same 16 values in its CPU1 and CPU2 memory and raw fields, plus the
        // non-safe copy. CopyTo throws if a destination holds fewer than 16 ushorts.
        for (int node = 0; node < NumNodes; node++)
        {
            span_gmems.CopyTo(MemoryMarshal.Cast<byte, ushort>(_mem1[node].Span));
            span_gmems.CopyTo(MemoryMarshal.Cast<byte, ushort>(_mem2[node].Span));
            span_gmems.CopyTo(MemoryMarshal.Cast<byte, ushort>(_raw1[node].Span));
            span_gmems.CopyTo(MemoryMarshal.Cast<byte, ushort>(_raw2[node].Span));
            
            span_gmems_nsmem.CopyTo(MemoryMarshal.Cast<byte, ushort>(_nsmem1[node].Span));

            var ages = MemoryMarshal.Cast<byte, ushort>(_age1[node].Span);
            var ages2 = MemoryMarshal.Cast<byte, ushort>(_age2[node].Span);

            for (int i = 0; i < 16; i++)
            {
                ages[i] = 4;
                ages2[i] = 4;
            }
        }
    }
}
