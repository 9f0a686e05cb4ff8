/*
 * Gives typed access to a 408-byte CPU1 logic header. A common header sits at the start and
 * configuration parameters begin at bit 704 (byte 88). A 64-bit memmap value is at byte 392, and a
 * 32-bit crc is at byte 400.
 */
namespace Util.c2;

using NullGuard;
using System.Diagnostics;


/// <summary>
/// Size 3264 bits/408 bytes
/// </summary>
[NullGuard(ValidationFlags.All)]
public class LogicHeaderCPU1 : StructWrapper
{

  public const int SizeBits = 3264;
  public const int SizeBytes = 408;

  protected override int SizeBytesLocal => SizeBytes;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)] readonly LogicHeaderCommon ps;
  public LogicHeaderCommon common_header => ps;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)] readonly LogicConfigParameters pt;
  public LogicConfigParameters cfg_params => pt;

  public long memmap
  {
    get => Underlying.Get<long>(BytePtr + 392);
    set => Underlying.Set(BytePtr + 392, value);
  }

  public uint crc
  {
    // crc spans bytes 400–403, while bytes 404–407 fall inside SizeBytes but have no accessor
    // here.
    get => Underlying.Get<uint>(BytePtr + 400);
    set => Underlying.Set(BytePtr + 400, value);
  }

  public LogicHeaderCPU1(Memory< byte > underlying, int bitIdx) : base(underlying, bitIdx)
  {
    ps = new LogicHeaderCommon(underlying, bitIdx);
    pt = new LogicConfigParameters(underlying, bitIdx + 704);
  }

  /// <summary>
  /// Allocate memory and use that for spans/memory
  /// </summary>
  public LogicHeaderCPU1() : this( new byte[SizeBytes], 0 )
  {
  }
}
