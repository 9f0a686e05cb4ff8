/*
 * Typed view of a 408-byte CPU2 logic header whose layout matches the CPU1 header field for field.
 * The common header is at byte 0 and configuration parameters start at bit 704. memmap is a long
 * at byte 392 and crc is a uint at byte 400.
 */
namespace Util.c2;

using NullGuard;
using System.Diagnostics;


/// <summary>
/// Size 3264 bits/408 bytes
/// </summary>
[NullGuard(ValidationFlags.All)]
public class LogicHeaderCPU2 : StructWrapper
{

  public const int SizeBits = 3264;
  public const int SizeBytes = 408;

  protected override int SizeBytesLocal => SizeBytes;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)] readonly LogicHeaderCommon pu;
  public LogicHeaderCommon common_header => pu;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)] readonly LogicConfigParameters pv;
  public LogicConfigParameters cfg_params => pv;

  public long memmap
  {
    get => Underlying.Get<long>(BytePtr + 392);
    set => Underlying.Set(BytePtr + 392, value);
  }

  public uint crc
  {
    get => Underlying.Get<uint>(BytePtr + 400);
    set => Underlying.Set(BytePtr + 400, value);
  }

  public LogicHeaderCPU2(Memory< byte > underlying, int bitIdx) : base(underlying, bitIdx)
  {
    pu = new LogicHeaderCommon(underlying, bitIdx);
    // Constructor offsets count bits while the properties count bytes from the same start, so bit
    // 704 here is byte 88.
    pv = new LogicConfigParameters(underlying, bitIdx + 704);
  }

  /// <summary>
  /// Allocate memory and use that for spans/memory
  /// </summary>
  public LogicHeaderCPU2() : this( new byte[SizeBytes], 0 )
  {
  }
}
