/*
 * Lays out a 244-byte radio transmit buffer with the same frame as the receive buffer: pre-packet
 * header from byte 0, packet from byte 112, crc at bytes 240–243. Bytes 108–111 hold a pad byte
 * and three single-byte command fields where the receive buffer has its pads and status.
 */
namespace Util.c2;

using NullGuard;
using System.Diagnostics;


/// <summary>
/// Size 1952 bits/244 bytes
/// </summary>
[NullGuard(ValidationFlags.All)]
public class RadioTxTotalBuffer : StructWrapper
{

  public const int SizeBits = 1952;
  public const int SizeBytes = 244;

  protected override int SizeBytesLocal => SizeBytes;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)] readonly PreRadioPacket pm;
  public PreRadioPacket pre => pm;

  public byte pad
  { 
    // Each of the four byte fields reads and writes Underlying.Span directly at BytePtr plus its
    // offset, with no conversion.
    get => Underlying.Span[BytePtr + 108];
    set => Underlying.Span[BytePtr + 108] = value;
  }

  public byte cmd0_stx_on
  { 
    get => Underlying.Span[BytePtr + 109];
    set => Underlying.Span[BytePtr + 109] = value;
  }

  public byte cmd1_flush_tx
  { 
    get => Underlying.Span[BytePtr + 110];
    set => Underlying.Span[BytePtr + 110] = value;
  }

  public byte cmd2_tx_buf
  { 
    get => Underlying.Span[BytePtr + 111];
    set => Underlying.Span[BytePtr + 111] = value;
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)] readonly RadioPacket pn;
  public RadioPacket packet => pn;

  public uint crc
  {
    get => Underlying.Get<uint>(BytePtr + 240);
    set => Underlying.Set(BytePtr + 240, value);
  }

  public RadioTxTotalBuffer(Memory< byte > underlying, int bitIdx) : base(underlying, bitIdx)
  {
    pm = new PreRadioPacket(underlying, bitIdx);
    pn = new RadioPacket(underlying, bitIdx + 896);
  }

  /// <summary>
  /// Allocate memory and use that for spans/memory
  /// </summary>
  public RadioTxTotalBuffer() : this( new byte[SizeBytes], 0 )
  {
  }
}
