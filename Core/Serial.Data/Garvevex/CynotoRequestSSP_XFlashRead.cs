/*
 * Represents the read-block request as a packet object on CynotoReqBase. It holds one Data view,
 * reports the name and ID 8200, and gives the base the view as PktData and its header as Header.
 * The constructor writes the payload length and the ID into the header, leaving the address and
 * read length for the caller to set in Data.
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
   * CYNOTO Request Data for SSP HID telegram "SSP_XFlashRead"
   *
   *  @dev Reads a block of data from the XFlash Flash memory.
   */

  public class CynotoRequestSSP_XFlashRead : CynotoReqBase
  {
    public const string NAME = "SSP_XFlashRead";
    public const ushort ID = 8200;

    public override string Name => CynotoRequestSSP_XFlashRead.NAME ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'System.String Serial.Data.Garvevex.CynotoRequestSSP_XFlashRead::Name()' is null.");

    public override ushort Id => CynotoRequestSSP_XFlashRead.ID;

    public override CynotoHeader Header => this.Data.header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Garvevex.CynotoHeader Serial.Data.Garvevex.CynotoRequestSSP_XFlashRead::Header()' is null.");

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private CynotoRequestSSP_XFlashRead_Data _Data = new CynotoRequestSSP_XFlashRead_Data();

    /// <summary>
    /// A new Data brings its own buffer and header. The constructor's length and cmd stay in the
    /// old buffer, and null is rejected.
    /// </summary>
    public CynotoRequestSSP_XFlashRead_Data Data { get => this._Data ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Garvevex.CynotoRequestSSP_XFlashRead_Data Serial.Data.Garvevex.CynotoRequestSSP_XFlashRead::Data()' is null."); set => this._Data = value ?? throw new System.ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Serial.Data.Garvevex.CynotoRequestSSP_XFlashRead_Data Serial.Data.Garvevex.CynotoRequestSSP_XFlashRead::Data()' to null."); }

    protected override StructWrapper PktData => this.Data;

    public CynotoRequestSSP_XFlashRead()
    {
      // _Data is already created by its field initializer here. The size is cast to a byte,
      // keeping its low eight bits.
      this.Data.header.length = (byte)this.Data.Size;
      // The request uses ID 8200, which is written into the header's cmd field.
      this.Data.header.cmd = CynotoRequestSSP_XFlashRead.ID;
    }
  }
}
