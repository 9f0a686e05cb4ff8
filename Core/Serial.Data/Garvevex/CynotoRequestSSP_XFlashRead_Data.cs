/*
 * Lays out the read-block request as 12 bytes: the common header in bytes 0 to 3, then a start
 * address and a length. Both are read and written directly in the shared buffer at fixed offsets
 * from BytePtr. The parameterless constructor allocates a zeroed 12-byte buffer, so a fresh
 * request asks for zero bytes at address zero until its fields are set.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

using Util;
using Serial.Data.Dsg;

namespace Serial.Data.Garvevex
{
  /* 
   * CYNOTO Request Data for SSP HID telegram "SSP_XFlashRead"
   *
   *  @dev Reads a block of data from the XFlash Flash memory.
   */

  public class CynotoRequestSSP_XFlashRead_Data : StructWrapper
  {
    /// <summary>
    /// SizeBits equals SizeBytes times eight: 12 * 8 = 96.
    /// </summary>
    public const int SizeBits = 96;
    public const int SizeBytes = 12;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly CynotoHeader _header;

    protected override int SizeBytesLocal => CynotoRequestSSP_XFlashRead_Data.SizeBytes;

    public CynotoHeader header => this._header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Garvevex.CynotoHeader Serial.Data.Garvevex.CynotoRequestSSP_XFlashRead_Data::header()' is null.");

    /// <summary>
    /// xf_addr occupies bytes 4 to 7 in the byte order that ByteArrayExtensions uses.
    /// </summary>
    public uint xf_addr { get => Util.ByteArrayExtensions.Get<uint>(this.Underlying, this.BytePtr + 4); set => Util.ByteArrayExtensions.Set<uint>(this.Underlying, this.BytePtr + 4, value); }

    /// <summary>
    /// read_len occupies bytes 8 to 11, the last four bytes of the 12-byte request.
    /// </summary>
    public uint read_len { get => Util.ByteArrayExtensions.Get<uint>(this.Underlying, this.BytePtr + 8); set => Util.ByteArrayExtensions.Set<uint>(this.Underlying, this.BytePtr + 8, value); }

    public CynotoRequestSSP_XFlashRead_Data(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
      // The header shares this view's memory and starts at its first bit.
      this._header = new CynotoHeader(underlying, bitIdx + 0);
    }

    public CynotoRequestSSP_XFlashRead_Data() : this(new System.Memory<byte>(new byte[CynotoRequestSSP_XFlashRead_Data.SizeBytes]), 0)
    {
    }
  }
}
