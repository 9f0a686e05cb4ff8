/*
 * Pairs the CPU1 and CPU2 memory-map configurations in one 1296-byte record, with cpu1 at its
 * start and cpu2 at bit 6400 (byte 800). EmulMemoryMap uses SizeBits as the stride of its
 * 255-element array.
 */
namespace Util.c2;

using NullGuard;
using System.Diagnostics;


/// <summary>
/// Size 10368 bits/1296 bytes
/// </summary>
[NullGuard(ValidationFlags.All)]
public class MemMapCPU1And2 : StructWrapper
{

  public const int SizeBits = 10368;
  public const int SizeBytes = 1296;

  protected override int SizeBytesLocal => SizeBytes;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)] readonly ConfigMemMapCPU1 pw;
  public ConfigMemMapCPU1 cpu1 => pw;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)] readonly ConfigMemMapCPU2 px;
  public ConfigMemMapCPU2 cpu2 => px;

  public MemMapCPU1And2(Memory< byte > underlying, int bitIdx) : base(underlying, bitIdx)
  {
    pw = new ConfigMemMapCPU1(underlying, bitIdx);
    // From cpu2's start, 10368 − 6400 = 3968 bits (496 bytes) remain to the end of the record.
    px = new ConfigMemMapCPU2(underlying, bitIdx + 6400);
  }

  /// <summary>
  /// Allocate memory and use that for spans/memory
  /// </summary>
  public MemMapCPU1And2() : this( new byte[SizeBytes], 0 )
  {
  }
}
