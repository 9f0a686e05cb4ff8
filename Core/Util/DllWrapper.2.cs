/*
 * Loads a native library when constructed and gives subclasses typed access to its exports, either
 * as delegates or as struct wrappers laid directly over exported memory. The constructor loads the
 * library and then calls ExtractDllMembersOverride, where subclasses resolve their exports. Each
 * lookup goes through GetProcAddr, which throws on a missing name. Memory managers created for
 * wrapped members are kept so Dispose can release them after calling Free.
 */
using System.Diagnostics;
using System.Runtime.InteropServices;
using Util;
using Util.Logging;

namespace Util;

public partial class DllWrapper : IDisposable
{
    private static readonly ILogger Log = Logging.Logging.GetLogger((System.Reflection.MethodBase.GetCurrentMethod().DeclaringType!));

    public string DllPath { get; }
    
    IntPtr _pDll;
    public bool IsLoaded { get; private set; }
    public bool IsDisposed { get; private set; }

    readonly List<UnmanagedMemoryManager<byte>> _memoryManagerRefs = new List<UnmanagedMemoryManager<byte>>();

    public DllWrapper(string dllPath)
    {
        DllPath = dllPath;
        LoadDll();
    }
    
    void LoadDll()
    {
        if (IsLoaded) throw new InvalidOperationException("Already loaded!");

        Log.Debug($"Loading dll '{DllPath}'", banner: "LoadDll");
        
        _pDll = ExtDllUnsafe.LoadLibrary(DllPath);
        if (_pDll == IntPtr.Zero)
        {
            Log.Error($"Failed to load dll: ptr returned 0.", banner: "LoadDll");
            throw new InvalidOperationException("Failed to load dll: _pDll was 0.");
        }

        // Runs from the base constructor, so a subclass override executes before the subclass
        // constructor body has run.
        ExtractDllMembersOverride();

        IsLoaded = true;
    }
    
    protected virtual void ExtractDllMembersOverride()
    {
    }

    protected TFunc GetFunc<TFunc>(string funcName) where TFunc : Delegate
    {
        IntPtr pExportedFunc = GetProcAddr(funcName);

        var nativeFunction = Marshal.GetDelegateForFunctionPointer(pExportedFunc, typeof(TFunc));
        // Casting through object converts the Delegate result to TFunc.
        return (TFunc)(object) nativeFunction;
    }

    protected T GetProcMember<T>(string key) where T : StructWrapper
    {
        var pMember = GetProcAddr(key);
        if (pMember == IntPtr.Zero)
            throw new ArgumentException($"GetProcAddr failed for member '{key}'");
        // T must declare a public static field named SizeBytes holding an int; it sets how many
        // bytes of the export are wrapped.
        var sizeObj = typeof(T).GetField("SizeBytes")?.GetValue(null);
        if (sizeObj == null)
        {
            throw new InvalidOperationException($"Failed to get size of type {typeof(T)}");
        }

        if (sizeObj is not int sizeBytes)
            throw new InvalidOperationException($"Failed to get size of type {typeof(T)}");
        var unmanagedMemoryManager = new UnmanagedMemoryManager<byte>(pMember, sizeBytes);

        // The wrapper is constructed over the export's memory at bit offset 0.
        if (Activator.CreateInstance(typeof(T), new object[] {unmanagedMemoryManager.Memory, 0}) is not T structWrapper)
        {
            throw new InvalidOperationException("Failed to create T.");
        }

        // Kept so Dispose can dispose the manager; the returned wrapper reads through its memory.
        _memoryManagerRefs.Add(unmanagedMemoryManager);
        return structWrapper;
    }

    protected IntPtr GetProcAddr(string key)
    {
        var pExportedFunc = ExtDllUnsafe.GetProcAddress(_pDll, key);
        if (pExportedFunc == IntPtr.Zero)
        {
            throw new InvalidOperationException($"Dll did not contain an exported member {key}.");
        }

        return pExportedFunc;
    }

    public void Dispose()
    {
        // Calls after the first do nothing.
        if (IsDisposed) return;
        Free();
        foreach (var manager in _memoryManagerRefs)
        {
            manager?.Dispose();
        }
        IsDisposed = true;
    }
}
