using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;


namespace ELROLIA.Common.IO.NativeLibraries;

///<summary>
/// Wraps an unmanaged dynamically loaded library, and provides
/// utilities for extracting exported procedures.
///</summary>
public class DllWrapper
    : IDisposable
{
    private readonly ILogger<DllWrapper> _logger = Framework.Logging.GetLogger<DllWrapper>();

    ///<summary>Handle to the library module.</summary>
    private nint _pDll = 0;

    ///<summary>Arrays that we don't own, but that we should clean up when this is disposed.</summary>
    private readonly List<UnmanagedMemoryManager<byte>> _memoryManagerRefs = [];

    ///<summary>Path to the DLL on disk.</summary>
    public string DllPath { get; }

    ///<summary>True if the DLL is currently loaded.</summary>
    public bool IsLoaded => _pDll != 0;

    ///<summary>True if this object has already been disposed.</summary>
    public bool IsDisposed { get; private set; } = false;

    ///<summary>
    /// Construct a wrapper around a DLl.
    /// On construction, the DLL is loaded and is ready to use,
    /// unless an exception is thrown.
    ///</summary>
    public DllWrapper(string dllPath)
    {
        // DllPath is set before loading because LoadDll checks and loads from it; if loading
        // throws, no wrapper is returned and nothing needs freeing.
        DllPath = dllPath;
        LoadDll();
        _logger.LogInformation("Successfully loaded dll at {path}", dllPath);
    }

    ///<summary>
    /// Load the DLL. Throws an exception if the DLL is already loaded.
    ///</summary>
    private void LoadDll()
    {
        // Guards against loading twice, which would overwrite the handle and leak the first one.
        if (IsLoaded)
        {
            throw new InvalidOperationException("Already loaded!");
        }

        // Check the DLL exists on the filesystem first, so we can throw a more informative exception.
        if (!File.Exists(DllPath))
        {
            throw new FileNotFoundException("File not found.", DllPath);
        }

        _logger.LogDebug("Loading dll '" + DllPath + "'");
        // NativeLibrary.Load throws on failure rather than returning zero, so the check below only
        // catches an unexpected zero handle.
        _pDll = NativeLibrary.Load(DllPath);

        if (_pDll == 0)
        {
            throw new InvalidOperationException("Failed to load dll: _pDll was 0.");
        }
    }


    ///<summary>
    /// Get a pointer to an exported DLL procedure
    ///</summary>
    public TFunc GetExportedFunction<TFunc>(string funcName)
        where TFunc : Delegate
    {
        // GetProcAddr throws when the export is missing, so this never builds a delegate from a
        // zero pointer.
        return (TFunc)Marshal.GetDelegateForFunctionPointer(GetProcAddr(funcName), typeof(TFunc));
    }

    /// <summary>
    /// Get a pointer to an exported unmanaged object.
    /// </summary>
    public T GetExportedProcMemberAsUnmanaged<T>(string exportedName) where T : unmanaged
    {

        // GetProcAddr already throws on a zero address, so the check below is never reached with
        // zero.
        var procAddr = GetProcAddr(exportedName);
        if (procAddr == 0)
        {
            throw new ArgumentException("GetProcAddr failed for member '" + exportedName + "'");
        }

        // Copies the exported object's current bytes into a managed value; later changes in native
        // memory are not seen by the result.
        return Marshal.PtrToStructure<T>(procAddr);
    }

    ///<summary>
    /// Get a memory manager for an unmanaged memory block.
    ///</summary>
    public UnmanagedMemoryManager<byte> GetMemoryManagerForUnmanagedMemory(string exportedMemberName, int size)
    {
        var procAddr = GetProcAddr(exportedMemberName);
        if (procAddr == 0)
        {
            throw new ArgumentException("GetProcAddr failed for member '" + exportedMemberName + "'");
        }

        // The manager points straight into the loaded module's memory, so it is valid only while
        // the DLL stays loaded.
        var memManager = new UnmanagedMemoryManager<byte>(procAddr, size);
        // Kept so Dispose can reach every manager handed out; managers are never removed from this
        // list.
        _memoryManagerRefs.Add(memManager);

        return memManager;
    }

    ///<summary>
    ///Get a pointer to an exported function.
    /// Throws an exception if the member was not present in the DLL.
    ///</summary>
    public nint GetProcAddr(string key)
    {
        // With a zero handle (after Dispose) this call throws rather than returning zero.
        var procAddr = NativeLibrary.GetExport(_pDll, key);
        if (procAddr == 0)
        {
            // Didn't export the member we were expecting it to.
            throw new InvalidOperationException("Dll did not contain an exported member " + key + ".");
        }
        return procAddr;
    }

    ///<summary>
    /// Free the associated DLL
    ///</summary>
    private void Free()
    {
        if (_pDll != 0)
        {
            NativeLibrary.Free(_pDll);
        }
        // Resetting to zero makes IsLoaded false, so a second Free does nothing.
        _pDll = 0;
    }


    ///<summary>
    /// Close the associated DLL. Note that calling
    /// other object methods while this object is disposed
    /// will probably result in the application terminating.
    ///</summary>
    public void Dispose()
    {
        if (IsDisposed)
        {
            // Already disposed;
            return;
        }

        // The library is freed before the managers are disposed; their Dispose does nothing, so
        // the order has no effect here.
        Free();

        // Clean up any unmanaged buffers we allocated
        foreach (IDisposable mem in _memoryManagerRefs)
        {
            mem?.Dispose();
        }

        // Set last so that a throw during cleanup leaves the object marked as not disposed.
        IsDisposed = true;
    }
}
