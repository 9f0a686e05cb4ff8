/*
 * Loads the simulation library, checks that it exports the layout identifiers this code expects,
 * and exposes per-system memory views plus the test-vector block. The constructor reads three
 * exported globals and rejects a wrong magic or version with InvalidOperationException. It then
 * builds one SimulationSystem per system. InitApplication, RunSystemsUntilReady and RunSystems
 * forward to the native calls and check the status codes they return.
 */
using Microsoft.Extensions.Logging;
using ELROLIA.Common.Framework;
using ELROLIA.Common.IO.NativeLibraries;
using ELROLIA.Common.Protos.PgDsg;

namespace ELROLIA.Common.IO.Online.Simulation;

public class SimulationDllWrapper : DllWrapper
{
    private readonly ILogger<SimulationDllWrapper> _logger = Logging.GetLogger<SimulationDllWrapper>();

    /// <summary>
    /// Compared with the value the library exports; a mismatch stops construction.
    /// </summary>
    public const uint SimulMemoryMapMagic = 2980622689;
    public const uint SimulVersion = 1;

    public uint SimulNumSystemsInDll { get; }
    public uint VersionInDll { get; }
    public uint MagicInDll { get; }
    public TestVectorsInDll TestVectors { get; }

    private readonly SimulationDllFuncs _simulationDllFuncs;
    private readonly SimulationSystem[] _systemsMemoryMaps;
    private readonly DsgOutput _simulationInterface64;

    /// <summary>
    /// A systemIndex at or beyond SimulNumSystemsInDll throws IndexOutOfRangeException.
    /// </summary>
    public SimulationSystem GetMemoryMapForSystem(uint systemIndex)
        => _systemsMemoryMaps[systemIndex];
    
    public SimulationDllWrapper(string dllPath, DsgOutput simulationInterface64)
        : base(dllPath)
    {
        _simulationInterface64 = simulationInterface64;
        // Created first because each SimulationSystem built below calls through these bindings.
        _simulationDllFuncs = new SimulationDllFuncs(this);
        MagicInDll = GetExportedProcMemberAsUnmanaged<uint>("simul_def_magic");
        VersionInDll = GetExportedProcMemberAsUnmanaged<uint>("simul_def_version");
        SimulNumSystemsInDll = GetExportedProcMemberAsUnmanaged<uint>("simul_nr_systems");

        if (SimulMemoryMapMagic != MagicInDll)
            throw new InvalidOperationException($"Magic in dll does not match: {SimulMemoryMapMagic} != {MagicInDll}");

        if (SimulVersion != VersionInDll)
            throw new InvalidOperationException($"Version in dll does not match: {SimulVersion} != {VersionInDll}");

        _systemsMemoryMaps = new SimulationSystem[SimulNumSystemsInDll];

        var testVectorsManager = GetMemoryManagerForUnmanagedMemory("testVectors", 33698728);
        TestVectors = new TestVectorsInDll(testVectorsManager.Memory);

        // BitSize is in bits, so dividing by 8 gives bytes, e.g. 8192 bits gives 1024. Single
        // throws unless exactly one compound has this name.
        var memmapStructSize = simulationInterface64.Compounds.Single(c => c.Name == "SimulMemoryMap").BitSize / 8;
        var simulationMemoryMaps = GetMemoryManagerForUnmanagedMemory("simulationMemoryMaps", memmapStructSize * (int)SimulNumSystemsInDll);

        // Each system builds its own node views from the library's per-node pointers.
        for (int i = 0; i < SimulNumSystemsInDll; i++)
        {
            _systemsMemoryMaps[i] = new SimulationSystem(i, this, _simulationDllFuncs, simulationInterface64);
        }

        _logger.LogInformation("Loaded simulation dll. Magic: 0x{magic:X8}, version: {version}, NumSystems: {num_systems}", MagicInDll, VersionInDll, SimulNumSystemsInDll);
    }

    public void InitApplication()
    {
        if (VersionInDll == 1)
        {
            // The first argument is a fixed value, and the stored magic and version are passed
            // back to the library.
            var r = _simulationDllFuncs.InitApplication(25, 0, MagicInDll, VersionInDll);
            // -2 gets its own message; any other nonzero result is reported as a generic failure.
            if (r == -2)
            {
                throw new InvalidOperationException("Bad SIMUL_MEMORY_MAP_VERSION.");
            }

            if (r != 0)
            {
                throw new InvalidOperationException($"Failed to initialize simulation: returned {r}");
            }
        }
        else
        {
            throw new InvalidOperationException($"Unknown simulation version: {VersionInDll}");
        }
    }

    public void RunSystemsUntilReady()
    {
        var r = _simulationDllFuncs.RunSystemsUntilReady();
        if (r != 0)
        {
            throw new InvalidOperationException($"RunSystemsUntilReady failed: returned {r}");
        }
    }

    /// <summary>
    /// Unlike the other calls, a nonzero status here is only logged, so the caller keeps running.
    /// </summary>
    public void RunSystems(uint steps)
    {
        var r = _simulationDllFuncs.RunSystems(steps);
        if (r != 0)
        {
            _logger.LogError("RunSystems returned error: {Ret}", r);
        }
    }
}
