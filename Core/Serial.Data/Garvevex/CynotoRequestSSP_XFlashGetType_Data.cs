using System.Diagnostics;
using System.Runtime.CompilerServices;

using Util;
using Serial.Data.Dsg;

namespace Serial.Data.Garvevex
{
  /* 
   * CYNOTO Request Data for SSP HID telegram "SSP_XFlashGetType"
   *
   *  @dev Reads XFlash Flash data parameters like the size of the Flash and also reads the ID of
   *       Upgrade- and Log Code-block. To find the IDs the flash must be scanned. This could take
   *       some time and therefore the update command needs to call this function first before
   *       blinding the LEDs.
   */

  public class CynotoRequestSSP_XFlashGetType_Data : StructWrapper
  {
    /// <summary>
    /// The request is only the four-byte header.
    /// </summary>
    public const int SizeBits = 32;
    public const int SizeBytes = 4;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly CynotoHeader _header;

    /// <summary>
    /// This gives the length of 4 that the request puts in its header.
    /// </summary>
    protected override int SizeBytesLocal => CynotoRequestSSP_XFlashGetType_Data.SizeBytes;

    public CynotoHeader header => this._header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Garvevex.CynotoHeader Serial.Data.Garvevex.CynotoRequestSSP_XFlashGetType_Data::header()' is null.");

    /// <summary>
    /// The header overlays the first four bytes starting at bitIdx.
    /// </summary>
    public CynotoRequestSSP_XFlashGetType_Data(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
      this._header = new CynotoHeader(underlying, bitIdx + 0);
    }

    /// <summary>
    /// Creates a zeroed four-byte buffer that this instance owns.
    /// </summary>
    public CynotoRequestSSP_XFlashGetType_Data() : this(new System.Memory<byte>(new byte[CynotoRequestSSP_XFlashGetType_Data.SizeBytes]), 0)
    {
    }
  }
}
