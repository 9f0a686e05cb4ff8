/*
 * Represents the erase-sector request as a packet object on CynotoReqBase. It holds one Data view,
 * reports the name and ID 8194, and hands the view to the base as PktData with its header as
 * Header. The constructor writes the payload length and the ID into the header. The caller only
 * has to set the address, sector count and flags in Data before the packet is used.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

using Serial.Data.Dsg;
using Serial.Data.Structs;
using Util;

namespace Serial.Data.Garvevex
{
  /* 
   * CYNOTO Request Data for SSP HID telegram "SSP_XFlashEraseSector"
   *
   *  @dev This standard ssp telegram deletes the full m34_xmem flash or starts erasing.
   */

  public class CynotoRequestSSP_XFlashEraseSector : CynotoReqBase
  {
    public const string NAME = "SSP_XFlashEraseSector";
    public const ushort ID = 8194;

    public override string Name => CynotoRequestSSP_XFlashEraseSector.NAME ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'System.String Serial.Data.Garvevex.CynotoRequestSSP_XFlashEraseSector::Name()' is null.");

    public override ushort Id => CynotoRequestSSP_XFlashEraseSector.ID;

    public override CynotoHeader Header => this.Data.header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Garvevex.CynotoHeader Serial.Data.Garvevex.CynotoRequestSSP_XFlashEraseSector::Header()' is null.");

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private CynotoRequestSSP_XFlashEraseSector_Data _Data = new CynotoRequestSSP_XFlashEraseSector_Data();

    /// <summary>
    /// Assigning a new Data swaps in another buffer. Its header is not restamped, so its length and
    /// cmd must already be correct, and null throws ArgumentNullException.
    /// </summary>
    public CynotoRequestSSP_XFlashEraseSector_Data Data { get => this._Data ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Garvevex.CynotoRequestSSP_XFlashEraseSector_Data Serial.Data.Garvevex.CynotoRequestSSP_XFlashEraseSector::Data()' is null."); set => this._Data = value ?? throw new System.ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Serial.Data.Garvevex.CynotoRequestSSP_XFlashEraseSector_Data Serial.Data.Garvevex.CynotoRequestSSP_XFlashEraseSector::Data()' to null."); }

    protected override StructWrapper PktData => this.Data;

    public CynotoRequestSSP_XFlashEraseSector()
    {
      // Field initializers run before the constructor body, so _Data exists here. The size is cast
      // to a byte, keeping its low eight bits.
      this.Data.header.length = (byte)this.Data.Size;
      // The ID written here is the same 8194 that the erase-sector answer uses.
      this.Data.header.cmd = CynotoRequestSSP_XFlashEraseSector.ID;
    }
  }
}
