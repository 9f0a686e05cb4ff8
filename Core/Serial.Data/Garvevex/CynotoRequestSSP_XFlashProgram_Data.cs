/*
 * Lays out the program-block request as a 16-byte view. The extended request header starts at byte
 * 0, and a four-byte flash address sits directly behind it. The address is read and written
 * directly in the shared buffer at a fixed offset from BytePtr. The parameterless constructor
 * allocates a zeroed 16-byte buffer starting at bit zero.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

using Util;
using Serial.Data.Dsg;

namespace Serial.Data.Garvevex
{
  /* 
   * CYNOTO Request Data for SSP HID telegram "SSP_XFlashProgram"
   *
   *  @dev Programs a block of data to the XFlash Flash memory.
   */

  public class CynotoRequestSSP_XFlashProgram_Data : StructWrapper
  {
    /// <summary>
    /// SizeBits equals SizeBytes times eight: 16 * 8 = 128.
    /// </summary>
    public const int SizeBits = 128;
    public const int SizeBytes = 16;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly CynotoHeaderReqExtended _header;

    protected override int SizeBytesLocal => CynotoRequestSSP_XFlashProgram_Data.SizeBytes;

    public CynotoHeaderReqExtended header => this._header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Garvevex.CynotoHeaderReqExtended Serial.Data.Garvevex.CynotoRequestSSP_XFlashProgram_Data::header()' is null.");

    /// <summary>
    /// xf_addr covers bytes 12 to 15 and ends exactly at SizeBytes, 16. If the extended header
    /// grows, this offset and both size constants must move with it.
    /// </summary>
    public uint xf_addr { get => Util.ByteArrayExtensions.Get<uint>(this.Underlying, this.BytePtr + 12); set => Util.ByteArrayExtensions.Set<uint>(this.Underlying, this.BytePtr + 12, value); }

    public CynotoRequestSSP_XFlashProgram_Data(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
      // Unlike the other views here, this one builds the extended request header over the shared
      // memory at the first bit.
      this._header = new CynotoHeaderReqExtended(underlying, bitIdx + 0);
    }

    public CynotoRequestSSP_XFlashProgram_Data() : this(new System.Memory<byte>(new byte[CynotoRequestSSP_XFlashProgram_Data.SizeBytes]), 0)
    {
    }
  }
}
