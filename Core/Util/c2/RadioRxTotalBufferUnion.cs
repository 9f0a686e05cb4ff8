namespace Util.c2;

using NullGuard;
using System.Diagnostics;


/// <summary>
/// Size 1952 bits/244 bytes
/// </summary>
[NullGuard(ValidationFlags.All)]
public class RadioRxTotalBufferUnion : StructWrapper
{

  public const int SizeBits = 1952;
  public const int SizeBytes = 244;

  protected override int SizeBytesLocal => SizeBytes;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)] readonly RadioRxTotalBuffer py;
  public RadioRxTotalBuffer b => py;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)] readonly ArrayWrapper< byte > pz;
  public ArrayWrapper< byte > u8 => pz;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)] readonly ArrayWrapper< uint > qa;
  public ArrayWrapper< uint > u32 => qa;

  /// <summary>
  /// All three views start at bitIdx, so the struct and both arrays alias the same bytes.
  /// </summary>
  public RadioRxTotalBufferUnion(Memory< byte > underlying, int bitIdx) : base(underlying, bitIdx)
  {
    py = new RadioRxTotalBuffer(underlying, bitIdx);
    // Both raw arrays span the whole buffer: 244 bytes, or 61 words.
    pz = new ArrayWrapper< byte >(bitIdx, underlying, SizeBytes);
    qa = new ArrayWrapper< uint >(bitIdx, underlying, SizeBytes / 4);
  }

  /// <summary>
  /// Allocate memory and use that for spans/memory
  /// </summary>
  public RadioRxTotalBufferUnion() : this( new byte[SizeBytes], 0 )
  {
  }
}
