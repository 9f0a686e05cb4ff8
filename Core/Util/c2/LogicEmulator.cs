/*
 * Wraps an EmulDllWrapper together with compiler output, forwards initialisation and stepping
 * calls to the wrapper, and exposes the wrapper's memory map.
 */
using Util.C2.Protos;

namespace Util.c2;

using NullGuard;


[NullGuard(ValidationFlags.All)]
public class LogicEmulator : IDisposable
{
  public EmulDllWrapper DllWrapper { get; }
  public EmulMemoryMap MemoryMap => DllWrapper.EmulMemoryMap;

  public OutputC2 CompilerOutput { get; }

  public LogicEmulator( EmulDllWrapper dllWrapper, OutputC2 compilerOutput )
  {
    DllWrapper = dllWrapper;
    CompilerOutput = compilerOutput;
  }

  public void Dispose()
  {
    // The emulator owns the wrapper, so disposing the emulator disposes the wrapper too.
    DllWrapper.Dispose();
  }

  public void InitApplication()
  {
    DllWrapper.InitApplication();
  }

  public void RunApplication( int steps16KHz )
  {
    DllWrapper.RunApplication( steps16KHz );
  }
}
