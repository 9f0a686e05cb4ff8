/*
 * Lays out the answer to the program-block telegram as four bytes containing only the common
 * header, so no status or data fields follow it. The header shares the view's memory and starting
 * bit. The parameterless constructor allocates a zeroed four-byte buffer starting at bit zero.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

using Util;
using Serial.Data.Dsg;

namespace Serial.Data.Garvevex
{
  /* 
   * CYNOTO Answer Data for SSP HID telegram "SSP_XFlashProgram"
   *
   *  @dev Programs a block of data to the XFlash Flash memory.
   */

  public class CynotoAnswerSSP_XFlashProgram_Data : StructWrapper
  {
    public const int SizeBits = 32;
    public const int SizeBytes = 4;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly CynotoHeader _header;

    protected override int SizeBytesLocal => CynotoAnswerSSP_XFlashProgram_Data.SizeBytes;

    public CynotoHeader header => this._header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Garvevex.CynotoHeader Serial.Data.Garvevex.CynotoAnswerSSP_XFlashProgram_Data::header()' is null.");

    public CynotoAnswerSSP_XFlashProgram_Data(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
      // The header begins at the view's own starting bit and covers the whole four-byte payload.
      this._header = new CynotoHeader(underlying, bitIdx + 0);
    }

    public CynotoAnswerSSP_XFlashProgram_Data() : this(new System.Memory<byte>(new byte[CynotoAnswerSSP_XFlashProgram_Data.SizeBytes]), 0)
    {
    }
  }
}
