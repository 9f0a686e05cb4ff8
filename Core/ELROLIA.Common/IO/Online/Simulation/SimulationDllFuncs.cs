/*
 * Binds the simulation library's exported native functions to typed delegates so managed code can
 * call them like ordinary methods. The constructor resolves each export once, by name, through the
 * wrapper's GetProcAddr and stores it in a readonly field. All delegates use the cdecl calling
 * convention. The pointer getters take a system index, a node index and the size the caller
 * expects the native structure to have.
 */
using System.Runtime.InteropServices;

namespace ELROLIA.Common.IO.Online.Simulation;

public class SimulationDllFuncs
{
    /// <summary>
    /// Read by GetExportedFunction, which every assignment in the constructor goes through.
    /// </summary>
    private readonly NativeLibraries.DllWrapper _dll;

    public readonly init_application InitApplication;
    public readonly get_memmap12_ptr GetMemmap12Ptr;
    public readonly get_nodeinfo_ptr GetNodeInfoPtr;
    public readonly get_header_ptr GetHeaderPtr;
    public readonly get_system_ptr GetSystemPtr;
    public readonly run_systems_until_ready RunSystemsUntilReady;
    public readonly run_systems RunSystems;
    public readonly lqlog_number_of_msgs LqlogNumberOfMsgs;
    public readonly lqlog_number_of_consecutive_msgs LqlogNumberOfConsecutiveMsgs;
    public readonly lqlog_get_oldest_msg LqlogGetOldestMsg;

    public SimulationDllFuncs(NativeLibraries.DllWrapper dll)
    {
        // Must be set before the lookups below, since GetExportedFunction reads _dll.
        _dll = dll;
        GetSystemPtr = GetExportedFunction<get_system_ptr>("get_system_ptr");
        GetMemmap12Ptr = GetExportedFunction<get_memmap12_ptr>("get_memmap12_ptr");
        GetNodeInfoPtr = GetExportedFunction<get_nodeinfo_ptr>("get_nodeinfo_ptr");
        GetHeaderPtr = GetExportedFunction<get_header_ptr>("get_header_ptr");
        InitApplication = GetExportedFunction<init_application>("init_application");
        RunSystems = GetExportedFunction<run_systems>("run_systems");
        RunSystemsUntilReady = GetExportedFunction<run_systems_until_ready>("run_systems_until_ready");
        LqlogNumberOfMsgs = GetExportedFunction<lqlog_number_of_msgs>("lqlog_number_of_msgs");
        LqlogNumberOfConsecutiveMsgs = GetExportedFunction<lqlog_number_of_consecutive_msgs>("lqlog_number_of_consecutive_msgs");
        LqlogGetOldestMsg = GetExportedFunction<lqlog_get_oldest_msg>("lqlog_get_oldest_msg");
    }

    private TFunc GetExportedFunction<TFunc>(string funcName) where TFunc : Delegate
    {
        // Wraps the raw export address in a delegate of type TFunc. The marshaller uses the
        // declared signature as written, so it has to match the native function exactly.
        return (TFunc)Marshal.GetDelegateForFunctionPointer(_dll.GetProcAddr(funcName), typeof(TFunc));
    }

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate nint get_header_ptr(int sys_idx, int node_idx, int expected_struct_size);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate nint get_memmap12_ptr(int sys_idx, int node_idx, int expected_struct_size);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate nint get_nodeinfo_ptr(int sys_idx, int node_idx, int expected_struct_size);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate nint get_system_ptr(int sys_idx, int expected_sys_struct_size);

    /// <summary>
    /// Returns a status code: SimulationDllWrapper treats 0 as success and -2 as a version
    /// mismatch.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int init_application(uint hwVersion, uint variant, uint magic, uint version);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate nint lqlog_get_oldest_msg();

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate uint lqlog_number_of_consecutive_msgs();

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate uint lqlog_number_of_msgs();

    /// <summary>
    /// The step count is passed straight through, and the wrapper treats any nonzero return as an
    /// error.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int run_systems(uint steps);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int run_systems_until_ready();
}
