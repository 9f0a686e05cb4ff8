/*
 * Lays out the erase-sector request as an 11-byte view: the header in bytes 0 to 3, then a start
 * address, a sector count and one flag byte, packed without padding. Every field is read and
 * written directly in the shared buffer at a fixed offset from BytePtr. The parameterless
 * constructor allocates a zeroed 11-byte buffer, so all fields start at zero.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

using Util;
using Serial.Data.Dsg;

namespace Serial.Data.Garvevex
{
  /* 
   * CYNOTO Request Data for SSP HID telegram "SSP_XFlashEraseSector"
   *
   *  @dev This standard ssp telegram deletes the full m34_xmem flash or starts erasing.
   */

  public class CynotoRequestSSP_XFlashEraseSector_Data : StructWrapper
  {
    /// <summary>
    /// SizeBits stays at SizeBytes times eight: 11 * 8 = 88. The odd length comes from the single
    /// trailing flag byte.
    /// </summary>
    public const int SizeBits = 88;
    public const int SizeBytes = 11;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly CynotoHeader _header;

    protected override int SizeBytesLocal => CynotoRequestSSP_XFlashEraseSector_Data.SizeBytes;

    public CynotoHeader header => this._header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Garvevex.CynotoHeader Serial.Data.Garvevex.CynotoRequestSSP_XFlashEraseSector_Data::header()' is null.");

    /// <summary>
    /// xf_addr takes bytes 4 to 7 in the byte order that ByteArrayExtensions uses.
    /// </summary>
    public uint xf_addr { get => Util.ByteArrayExtensions.Get<uint>(this.Underlying, this.BytePtr + 4); set => Util.ByteArrayExtensions.Set<uint>(this.Underlying, this.BytePtr + 4, value); }

    /// <summary>
    /// nr_of_sect is a two-byte count at bytes 8 and 9, so it holds 0 to 65535 sectors.
    /// </summary>
    public ushort nr_of_sect { get => Util.ByteArrayExtensions.Get<ushort>(this.Underlying, this.BytePtr + 8); set => Util.ByteArrayExtensions.Set<ushort>(this.Underlying, this.BytePtr + 8, value); }

    /// <summary>
    /// flags is a single raw byte read through Span with no conversion. It is byte 10, the last
    /// byte of the 11-byte packet.
    /// </summary>
    public byte flags { get => this.Underlying.Span[this.BytePtr + 10]; set => this.Underlying.Span[this.BytePtr + 10] = value; }

    public CynotoRequestSSP_XFlashEraseSector_Data(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
      this._header = new CynotoHeader(underlying, bitIdx + 0);
    }

    public CynotoRequestSSP_XFlashEraseSector_Data() : this(new System.Memory<byte>(new byte[CynotoRequestSSP_XFlashEraseSector_Data.SizeBytes]), 0)
    {
    }
  }
}
