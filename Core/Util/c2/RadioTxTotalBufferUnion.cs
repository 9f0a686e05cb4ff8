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

  [DebuggerBrowsable(DebuggerBrowsableState.Never)] readonly ArrayWrapper< byte > qc;
  public ArrayWrapper< byte > u8 => qc;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)] readonly ArrayWrapper< uint > qd;
  public ArrayWrapper< uint > u32 => qd;

  /// <summary>
  /// The struct and both raw arrays alias the same start; the arrays span the whole buffer.
  /// </summary>
  public RadioTxTotalBufferUnion(Memory< byte > underlying, int bitIdx) : base(underlying, bitIdx)
  {
    qb = new RadioTxTotalBuffer(underlying, bitIdx);
    qc = new ArrayWrapper< byte >(bitIdx, underlying, SizeBytes);
    qd = new ArrayWrapper< uint >(bitIdx, underlying, SizeBytes / 4);
  }

  /// <summary>
  /// Allocate memory and use that for spans/memory
  /// </summary>
  public RadioTxTotalBufferUnion() : this( new byte[SizeBytes], 0 )
  {
  }
}
