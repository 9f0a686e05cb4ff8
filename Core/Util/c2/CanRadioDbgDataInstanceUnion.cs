/*
 * Overlays two views on the same bytes of a 1156-byte block: a CanRadioDbgDataEmbInstance and a
 * one-element uint array. Both start at bitIdx, so writing through either one changes what the
 * other reads.
 */
namespace Util.c2;

using NullGuard;
using System.Diagnostics;


/// <summary>
/// Size 9248 bits/1156 bytes
/// </summary>
[NullGuard(ValidationFlags.All)]
public class CanRadioDbgDataInstanceUnion : StructWrapper
{

  public const int SizeBits = 9248;
  public const int SizeBytes = 1156;

  protected override int SizeBytesLocal => SizeBytes;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)] readonly CanRadioDbgDataEmbInstance po;
  public CanRadioDbgDataEmbInstance data => po;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)] readonly ArrayWrapper< uint > pp;
  public ArrayWrapper< uint > idxes => pp;

  public CanRadioDbgDataInstanceUnion(Memory< byte > underlying, int bitIdx) : base(underlying, bitIdx)
  {
    po = new CanRadioDbgDataEmbInstance(underlying, bitIdx);
    // Only one uint, so idxes covers just the first 4 bytes of the union.
    pp = new ArrayWrapper< uint >(bitIdx, underlying, 1);
  }

  /// <summary>
  /// Allocate memory and use that for spans/memory
  /// </summary>
  public CanRadioDbgDataInstanceUnion() : this( new byte[SizeBytes], 0 )
  {
  }
}
