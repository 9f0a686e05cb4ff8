/*
 * Gives typed access to the 48-byte answer of the flash type query. Each field is read and written
 * directly in the shared buffer at a fixed byte offset from BytePtr, so nothing is cached and a
 * change to the buffer shows at once. The header fills bytes 0 to 3, and the scalar fields run
 * without padding from byte 4 to byte 31. A four-element uint array covers bytes 32 to 47. The
 * parameterless constructor allocates a zeroed 48-byte buffer that starts at bit zero.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

using Util;
using Serial.Data.Dsg;

namespace Serial.Data.Garvevex
{
  /* 
   * CYNOTO Answer Data for SSP HID telegram "SSP_XFlashGetType"
   *
   *  @dev Reads XFlash Flash data parameters like the size of the Flash and also reads the ID of
   *       Upgrade- and Log Code-block. To find the IDs the flash must be scanned. This could take
   *       some time and therefore the update command needs to call this function first before
   *       blinding the LEDs.
   */

  public class CynotoAnswerSSP_XFlashGetType_Data : StructWrapper
  {
    /// <summary>
    /// SizeBits must equal SizeBytes times eight: 48 * 8 = 384.
    /// </summary>
    public const int SizeBits = 384;
    public const int SizeBytes = 48;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly CynotoHeader _header;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> _reserved;

    protected override int SizeBytesLocal => CynotoAnswerSSP_XFlashGetType_Data.SizeBytes;

    public CynotoHeader header => this._header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Garvevex.CynotoHeader Serial.Data.Garvevex.CynotoAnswerSSP_XFlashGetType_Data::header()' is null.");

    /// <summary>
    /// This field occupies bytes 4 to 7 after the header. Its byte order is whatever
    /// ByteArrayExtensions.Get and Set use.
    /// </summary>
    public uint xmem_total_size { get => Util.ByteArrayExtensions.Get<uint>(this.Underlying, this.BytePtr + 4); set => Util.ByteArrayExtensions.Set<uint>(this.Underlying, this.BytePtr + 4, value); }

    public uint xmem_sector_size { get => Util.ByteArrayExtensions.Get<uint>(this.Underlying, this.BytePtr + 8); set => Util.ByteArrayExtensions.Set<uint>(this.Underlying, this.BytePtr + 8, value); }

    /// <summary>
    /// This is a two-byte field at bytes 12 and 13, so the next field starts at 14, not 16.
    /// </summary>
    public ushort xmem_flash_type { get => Util.ByteArrayExtensions.Get<ushort>(this.Underlying, this.BytePtr + 12); set => Util.ByteArrayExtensions.Set<ushort>(this.Underlying, this.BytePtr + 12, value); }

    /// <summary>
    /// This field starts at byte 14, right after the two-byte flash type, so the four-byte value
    /// does not sit on a four-byte boundary. The offsets pack the fields back to back and must not
    /// be rounded up.
    /// </summary>
    public uint big_buffer_addr { get => Util.ByteArrayExtensions.Get<uint>(this.Underlying, this.BytePtr + 14); set => Util.ByteArrayExtensions.Set<uint>(this.Underlying, this.BytePtr + 14, value); }

    public uint big_buffer_size { get => Util.ByteArrayExtensions.Get<uint>(this.Underlying, this.BytePtr + 18); set => Util.ByteArrayExtensions.Set<uint>(this.Underlying, this.BytePtr + 18, value); }

    /// <summary>
    /// Three ushort fields fill bytes 22 to 27 in turn: first raw sector, sector count, then latest
    /// log sector.
    /// </summary>
    public ushort log_flash_first_rawsector { get => Util.ByteArrayExtensions.Get<ushort>(this.Underlying, this.BytePtr + 22); set => Util.ByteArrayExtensions.Set<ushort>(this.Underlying, this.BytePtr + 22, value); }

    public ushort log_flash_num_sectors { get => Util.ByteArrayExtensions.Get<ushort>(this.Underlying, this.BytePtr + 24); set => Util.ByteArrayExtensions.Set<ushort>(this.Underlying, this.BytePtr + 24, value); }

    public ushort log_flash_latest_logsector { get => Util.ByteArrayExtensions.Get<ushort>(this.Underlying, this.BytePtr + 26); set => Util.ByteArrayExtensions.Set<ushort>(this.Underlying, this.BytePtr + 26, value); }

    /// <summary>
    /// This field takes bytes 28 to 31, the last scalar before the reserved array at byte 32.
    /// </summary>
    public uint log_flash_latest_sector_count { get => Util.ByteArrayExtensions.Get<uint>(this.Underlying, this.BytePtr + 28); set => Util.ByteArrayExtensions.Set<uint>(this.Underlying, this.BytePtr + 28, value); }

    public ArrayWrapper<uint> reserved => this._reserved ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Data.Garvevex.CynotoAnswerSSP_XFlashGetType_Data::reserved()' is null.");

    public CynotoAnswerSSP_XFlashGetType_Data(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
      this._header = new CynotoHeader(underlying, bitIdx + 0);
      // The reserved array is placed by bit index, not byte index. bitIdx + 256 is byte 32, and
      // four uints of four bytes each end at byte 48, the full SizeBytes.
      this._reserved = new Util.ArrayWrapper<uint>(bitIdx + 256, underlying, new int[]{4});
    }

    public CynotoAnswerSSP_XFlashGetType_Data() : this(new System.Memory<byte>(new byte[CynotoAnswerSSP_XFlashGetType_Data.SizeBytes]), 0)
    {
    }
  }
}
