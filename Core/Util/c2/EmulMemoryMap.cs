/*
 * Maps the emulator's 403712-byte memory image onto typed views: two uint fields at the front,
 * then 255 CPU memory maps, 255 info nodes, one external block, and two 255-entry uint arrays.
 * Each view sits at a fixed bit offset from bitIdx. Each offset equals the previous offset plus
 * the previous region's size, so the regions lie back to back.
 */
namespace Util.c2;

using NullGuard;
using System.Diagnostics;


/// <summary>
/// Size 3229696 bits/403712 bytes
/// </summary>
[NullGuard(ValidationFlags.All)]
public class EmulMemoryMap : StructWrapper
{

  public const int SizeBits = 3229696;
  public const int SizeBytes = 403712;

  protected override int SizeBytesLocal => SizeBytes;

  public uint probability_run_main
  {
    get => Underlying.Get<uint>(BytePtr);
    set => Underlying.Set(BytePtr, value);
  }

  public uint dummy
  {
    get => Underlying.Get<uint>(BytePtr + 4);
    set => Underlying.Set(BytePtr + 4, value);
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)] readonly CompoundArrayWrapper< MemMapCPU1And2 > qe;
  public CompoundArrayWrapper< MemMapCPU1And2 > mm => qe;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)] readonly CompoundArrayWrapper< EmulInfoNode > qf;
  public CompoundArrayWrapper< EmulInfoNode > nodes => qf;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)] readonly EmulMemoryMapExternal qg;
  public EmulMemoryMapExternal external => qg;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)] readonly ArrayWrapper< uint > qh;
  public ArrayWrapper< uint > run_node => qh;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)] readonly ArrayWrapper< uint > qi;
  public ArrayWrapper< uint > last_run_node => qi;

  public EmulMemoryMap(Memory< byte > underlying, int bitIdx) : base(underlying, bitIdx)
  {
    // Bit 64 starts right after the two 32-bit fields, and 255 × 10368 bits ends at bit 2643904,
    // where nodes begin. After that, 255 × 2080 = 530400 bits ends at 3174304, where external
    // begins.
    qe = new CompoundArrayWrapper< MemMapCPU1And2>(bitIdx + 64, MemMapCPU1And2.SizeBits, underlying, 255);
    qf = new CompoundArrayWrapper< EmulInfoNode>(bitIdx + 2643904, 2080, underlying, 255);
    qg = new EmulMemoryMapExternal(underlying, bitIdx + 3174304);
    // 3174304 + 39040 (the external block's size) = 3213344. Each 255-uint array takes 8160 bits,
    // so last_run_node starts at 3221504.
    qh = new ArrayWrapper< uint >(bitIdx + 3213344, underlying, 255);
    qi = new ArrayWrapper< uint >(bitIdx + 3221504, underlying, 255);
  }

  /// <summary>
  /// Allocate memory and use that for spans/memory
  /// </summary>
  public EmulMemoryMap() : this( new byte[SizeBytes], 0 )
  {
  }
}
