/*
 * Lays out a 244-byte received radio buffer. A pre-packet header starts at byte 0, three pad bytes
 * sit at 108–110 and a status byte at 111. The packet starts at byte 112, and a 32-bit crc fills
 * the last four bytes, 240–243.
 */
namespace Util.c2;

using NullGuard;
using System.Diagnostics;


/// <summary>
/// Size 1952 bits/244 bytes
/// </summary>
[NullGuard(ValidationFlags.All)]
public class RadioRxTotalBuffer : StructWrapper
{

  public const int SizeBits = 1952;
  public const int SizeBytes = 244;

  protected override int SizeBytesLocal => SizeBytes;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)] readonly PreRadioPacket pj;
  public PreRadioPacket pre => pj;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)] readonly ArrayWrapper< byte > pk;
  public ArrayWrapper< byte > pads => pk;

  public byte status
  { 
    get => Underlying.Span[BytePtr + 111];
    set => Underlying.Span[BytePtr + 111] = value;
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)] readonly RadioPacket pl;
  public RadioPacket packet => pl;

  public uint crc
  {
    get => Underlying.Get<uint>(BytePtr + 240);
    set => Underlying.Set(BytePtr + 240, value);
  }

  public RadioRxTotalBuffer(Memory< byte > underlying, int bitIdx) : base(underlying, bitIdx)
  {
    pj = new PreRadioPacket(underlying, bitIdx);
    // Bit 864 is byte 108, and three bytes fill the gap up to status at 111.
    pk = new ArrayWrapper< byte >(bitIdx + 864, underlying, 3);
    // Bit 896 is byte 112, directly after status.
    pl = new RadioPacket(underlying, bitIdx + 896);
  }

  /// <summary>
  /// Allocate memory and use that for spans/memory
  /// </summary>
  public RadioRxTotalBuffer() : this( new byte[SizeBytes], 0 )
  {
  }
}
