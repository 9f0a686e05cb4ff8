/*
 * Describes the answer to the delay-loop telegram as a four-byte view over a byte buffer. The view
 * holds only the common header at its start. A caller can pass in shared memory with a starting
 * bit, or use the parameterless constructor, which allocates a zeroed buffer of exactly SizeBytes
 * and starts at bit zero.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

using Util;
using Serial.Data.Dsg;

namespace Serial.Data.Garvevex
{
  /* 
   * CYNOTO Answer Data for SSP HID telegram "SSP_UsbTestDelayLoop"
   *
   *  @dev This standard ssp telegram sets the delay loop counter for the SSP_UsbTestRequest.
   */

  public class CynotoAnswerSSP_UsbTestDelayLoop_Data : StructWrapper
  {
    /// <summary>
    /// SizeBits must stay at SizeBytes times eight, here 4 * 8 = 32, so change both together.
    /// </summary>
    public const int SizeBits = 32;
    public const int SizeBytes = 4;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly CynotoHeader _header;

    protected override int SizeBytesLocal => CynotoAnswerSSP_UsbTestDelayLoop_Data.SizeBytes;

    public CynotoHeader header => this._header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Garvevex.CynotoHeader Serial.Data.Garvevex.CynotoAnswerSSP_UsbTestDelayLoop_Data::header()' is null.");

    public CynotoAnswerSSP_UsbTestDelayLoop_Data(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
      // The header is built over the same memory and the same starting bit as this view, so it
      // covers bytes 0 to 3.
      this._header = new CynotoHeader(underlying, bitIdx + 0);
    }

    public CynotoAnswerSSP_UsbTestDelayLoop_Data() : this(new System.Memory<byte>(new byte[CynotoAnswerSSP_UsbTestDelayLoop_Data.SizeBytes]), 0)
    {
    }
  }
}
