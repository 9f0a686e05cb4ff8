/*
 * Maps the erase-sector answer onto four bytes that hold only the common header, so the answer
 * carries no result fields of its own. The header is opened over the same memory and the same
 * starting bit as this view. The parameterless constructor supplies a zeroed four-byte buffer that
 * starts at bit zero.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

using Util;
using Serial.Data.Dsg;

namespace Serial.Data.Garvevex
{
  /* 
   * CYNOTO Answer Data for SSP HID telegram "SSP_XFlashEraseSector"
   *
   *  @dev This standard ssp telegram deletes the full m34_xmem flash or starts erasing.
   */

  public class CynotoAnswerSSP_XFlashEraseSector_Data : StructWrapper
  {
    public const int SizeBits = 32;
    public const int SizeBytes = 4;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly CynotoHeader _header;

    protected override int SizeBytesLocal => CynotoAnswerSSP_XFlashEraseSector_Data.SizeBytes;

    public CynotoHeader header => this._header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Garvevex.CynotoHeader Serial.Data.Garvevex.CynotoAnswerSSP_XFlashEraseSector_Data::header()' is null.");

    public CynotoAnswerSSP_XFlashEraseSector_Data(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
      // With bitIdx + 0 the header begins at this view's first bit, so a view placed inside a
      // larger buffer moves its header with it.
      this._header = new CynotoHeader(underlying, bitIdx + 0);
    }

    public CynotoAnswerSSP_XFlashEraseSector_Data() : this(new System.Memory<byte>(new byte[CynotoAnswerSSP_XFlashEraseSector_Data.SizeBytes]), 0)
    {
    }
  }
}
