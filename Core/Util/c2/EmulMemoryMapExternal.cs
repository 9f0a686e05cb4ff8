/*
 * Splits a 4880-byte external region into a map view at its start and a communication view 16384
 * bits (2048 bytes) further on, both over the same memory.
 */
namespace Util.c2;

using NullGuard;
using System.Diagnostics;


/// <summary>
/// Size 39040 bits/4880 bytes
/// </summary>
[NullGuard(ValidationFlags.All)]
public class EmulMemoryMapExternal : StructWrapper
{

  public const int SizeBits = 39040;
  public const int SizeBytes = 4880;

  protected override int SizeBytesLocal => SizeBytes;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)] readonly EmulExternalMap pq;
  public EmulExternalMap mm => pq;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)] readonly EmulRadioCAN pr;
  public EmulRadioCAN communication => pr;

  public EmulMemoryMapExternal(Memory< byte > underlying, int bitIdx) : base(underlying, bitIdx)
  {
    pq = new EmulExternalMap(underlying, bitIdx);
    // The offset is relative to bitIdx, so the view stays correct when EmulMemoryMap nests this
    // block at its own offset.
    pr = new EmulRadioCAN(underlying, bitIdx + 16384);
  }

  /// <summary>
  /// Allocate memory and use that for spans/memory
  /// </summary>
  public EmulMemoryMapExternal() : this( new byte[SizeBytes], 0 )
  {
  }
}
