using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Extensions.Logging;
using ELROLIA.Common;

namespace Util;

/// <summary>
/// Wrapper class for loading libraries, setting functions, and unloading the library. Wraps exported functions
/// in delegates through <see cref="GetFunc{TFunc}"/>.
/// </summary>
public class DllWrapper : IDisposable
{
    /// <summary>
    /// Full path to the DLL.
    /// </summary>
    public string DllPath { get; }

    /// <summary>
    /// True if <see cref="LoadDll"/> has been called without issue.
    /// </summary>
    public bool IsLoaded { get; private set; }

    /// <summary>
    /// True if <see cref="Dispose"/> has been called.
    /// </summary>
    public bool IsDisposed { get; private set; }

    /// <summary>
    /// Loading happens in the constructor, so an instance either comes back loaded or the
    /// constructor throws.
    /// </summary>
    public DllWrapper(string dllPath)
    {
        _pDll    = IntPtr.Zero;
        _memoryManagerRefs = new();

        DllPath = dllPath;
        LoadDll();
    }

    /// <summary>
    /// Loads the library at <see cref="DllPath"/> and lets derived classes extract their members through
    /// <see cref="ExtractDllMembersOverride"/>.
    /// </summary>
    private void LoadDll()
    {
        if (IsLoaded)
            throw new InvalidOperationException("Already loaded!");

        if (!File.Exists(DllPath))
            throw new FileNotFoundException("File not found.", DllPath);

        Log.LogDebug("Loading dll '" + DllPath + "'");
        _pDll = ExtDllUnsafe.LoadLibrary(DllPath);
        if (_pDll == IntPtr.Zero)
        {
            Log.LogError("Failed to load dll: ptr returned 0.");
            throw new InvalidOperationException("Failed to load dll: _pDll was 0.");
        }

        // Runs before IsLoaded is set. Any exception thrown here propagates out of the
        // constructor.
        ExtractDllMembersOverride();
        IsLoaded = true;
    }

    /// <summary>
    /// Called from the base constructor, before a derived constructor body runs, so fields assigned
    /// in that body are not set yet.
    /// </summary>
    protected virtual void ExtractDllMembersOverride() { }

    /// <summary>
    /// Builds and returns a delegate from an exported function.
    /// </summary>
    /// <typeparam name="TFunc">Delegate type of the exported function. Must match exactly.</typeparam>
    /// <param name="funcName">Name of the function to retrieve.</param>
    /// <returns></returns>
    protected TFunc GetFunc<TFunc>(string funcName)
        where TFunc : Delegate
    {
        var procAddr = GetProcAddr(funcName);
        // The delegate type must match the native signature exactly, and nothing here checks that
        // it does.
        return (TFunc)Marshal.GetDelegateForFunctionPointer(procAddr, typeof(TFunc));
    }

    /// <summary>
    /// Maps an exported structure onto the library's own memory without copying it, so reads and
    /// writes through the returned wrapper go straight to native data.
    /// </summary>
    protected T GetProcMember<T>(string key)
        where T : StructWrapper
    {
        var procAddr = GetProcAddr(key);
        if (procAddr == IntPtr.Zero)
            throw new ArgumentException($"GetProcAddr failed for member '{key}'");

        // T must declare a public static int field named SizeBytes and a constructor taking
        // (Memory<byte>, int).
        if (typeof(T).GetField("SizeBytes")?.GetValue(null) is not int size)
            throw new InvalidOperationException($"Failed to get size of type {typeof(T)}");

        var memoryManager  = new UnmanagedMemoryManager<byte>(procAddr, size);
        T? obj = Activator.CreateInstance(typeof(T), memoryManager.Memory, 0) as T;
        if (obj is null)
            throw new InvalidOperationException("Failed to create T.");

        // Managers are kept so that Dispose can release them. Returned wrappers point into the
        // library and must not be used after Dispose.
        _memoryManagerRefs.Add(memoryManager);
      
        return obj;
    }

    /// <summary>
    /// Returns an IntPtr to the beginning of an exported member with full name <paramref name="key"/>. Exported name must
    /// match the key exactly.
    /// </summary>
    /// <param name="key">Exported name of the function.</param>
    /// <returns></returns>
    /// <exception cref="InvalidOperationException"></exception>
    protected IntPtr GetProcAddr(string key)
    {
        // A missing export throws rather than returning zero.
        var procAddr = ExtDllUnsafe.GetProcAddress(_pDll, key);
        if (procAddr == IntPtr.Zero)
            throw new InvalidOperationException("Dll did not contain an exported member " + key + ".");

        return procAddr;
    }

    private void Free()
    {
        if (_pDll != IntPtr.Zero)
            ExtDllUnsafe.FreeLibrary(_pDll);
        _pDll = IntPtr.Zero;
    }

    public void Dispose()
    {
        // Repeated calls do nothing.
        if (IsDisposed)
            return;

        Free();
        foreach (var mgr in _memoryManagerRefs)
            ((IDisposable?)mgr)?.Dispose();
        IsDisposed = true;
    }

    private nint _pDll;
    private readonly List<UnmanagedMemoryManager<byte>> _memoryManagerRefs;
    private static readonly ILogger Log = ELROLIA.Common.Framework.Logging.GetLogger(MethodBase.GetCurrentMethod()!.DeclaringType!);
}
