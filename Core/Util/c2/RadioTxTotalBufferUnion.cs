namespace Util.c2;

using NullGuard;
using System.Diagnostics;


/// <summary>
/// Size 1952 bits/244 bytes
/// </summary>
[NullGuard(ValidationFlags.All)]
public class RadioTxTotalBufferUnion : StructWrapper
{

  public const int SizeBits = 1952;
  public const int SizeBytes = 244;

  protected override int SizeBytesLocal => SizeBytes;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)] readonly RadioTxTotalBuffer qb;
  public RadioTxTotalBuffer b => qb;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)] readonly ArrayWrapper< uint > qc;
  public ArrayWrapper< uint > u8 => qc;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)] readonly ArrayWrapper< uint > qd;
  public ArrayWrapper< uint > u32 => qd;

  /// <summary>
  /// The struct and both raw arrays alias the same start; the arrays are created with length 0 and
  /// expose no elements.
  /// </summary>
  public RadioTxTotalBufferUnion(Memory< byte > underlying, int bitIdx) : base(underlying, bitIdx)
  {
    qb = new RadioTxTotalBuffer(underlying, bitIdx);
    qc = new ArrayWrapper< uint >(bitIdx, underlying, 0);
    qd = new ArrayWrapper< uint >(bitIdx, underlying, 0);
  }

  /// <summary>
  /// Allocate memory and use that for spans/memory
  /// </summary>
  public RadioTxTotalBufferUnion() : this( new byte[SizeBytes], 0 )
  {
  }
}
