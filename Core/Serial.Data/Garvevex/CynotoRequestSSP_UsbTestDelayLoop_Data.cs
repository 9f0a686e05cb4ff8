/*
 * Lays out the request of the delay-loop telegram as eight bytes: the common header in bytes 0 to
 * 3, then one unsigned count. The count is read and written directly in the shared buffer at
 * BytePtr + 4. The parameterless constructor allocates a zeroed eight-byte buffer, so the count
 * starts at 0 until it is set.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

using Util;
using Serial.Data.Dsg;

namespace Serial.Data.Garvevex
{
  /* 
   * CYNOTO Request Data for SSP HID telegram "SSP_UsbTestDelayLoop"
   *
   *  @dev This standard ssp telegram sets the delay loop counter for the SSP_UsbTestRequest.
   */

  public class CynotoRequestSSP_UsbTestDelayLoop_Data : StructWrapper
  {
    public const int SizeBits = 64;
    public const int SizeBytes = 8;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly CynotoHeader _header;

    protected override int SizeBytesLocal => CynotoRequestSSP_UsbTestDelayLoop_Data.SizeBytes;

    public CynotoHeader header => this._header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Garvevex.CynotoHeader Serial.Data.Garvevex.CynotoRequestSSP_UsbTestDelayLoop_Data::header()' is null.");

    /// <summary>
    /// delay_iterations occupies bytes 4 to 7 and is a full 32-bit unsigned value, from 0 to
    /// 4294967295. Its byte order is whatever ByteArrayExtensions uses.
    /// </summary>
    public uint delay_iterations { get => Util.ByteArrayExtensions.Get<uint>(this.Underlying, this.BytePtr + 4); set => Util.ByteArrayExtensions.Set<uint>(this.Underlying, this.BytePtr + 4, value); }

    public CynotoRequestSSP_UsbTestDelayLoop_Data(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
      // The header is opened over the same memory at the view's first bit.
      this._header = new CynotoHeader(underlying, bitIdx + 0);
    }

    public CynotoRequestSSP_UsbTestDelayLoop_Data() : this(new System.Memory<byte>(new byte[CynotoRequestSSP_UsbTestDelayLoop_Data.SizeBytes]), 0)
    {
    }
  }
}
