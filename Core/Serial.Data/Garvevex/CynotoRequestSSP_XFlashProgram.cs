/*
 * Represents the program-block request as a packet object on CynotoReqBaseExt rather than
 * CynotoReqBase, because its Data starts with the extended request header. It reports the name and
 * ID 8199, passes Data to the base as PktData and exposes the extended header as Header. The
 * constructor writes the payload length and the ID into that header. The caller then fills xf_addr
 * in Data.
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
   * CYNOTO Request Data for SSP HID telegram "SSP_XFlashProgram"
   *
   *  @dev Programs a block of data to the XFlash Flash memory.
   */

  public class CynotoRequestSSP_XFlashProgram : CynotoReqBaseExt
  {
    public const string NAME = "SSP_XFlashProgram";
    public const ushort ID = 8199;

    public override string Name => CynotoRequestSSP_XFlashProgram.NAME ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'System.String Serial.Data.Garvevex.CynotoRequestSSP_XFlashProgram::Name()' is null.");

    public override ushort Id => CynotoRequestSSP_XFlashProgram.ID;

    /// <summary>
    /// The header type is CynotoHeaderReqExtended, which takes 12 bytes because xf_addr follows at
    /// offset 12.
    /// </summary>
    public override CynotoHeaderReqExtended Header => this.Data.header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Garvevex.CynotoHeaderReqExtended Serial.Data.Garvevex.CynotoRequestSSP_XFlashProgram::Header()' is null.");

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private CynotoRequestSSP_XFlashProgram_Data _Data = new CynotoRequestSSP_XFlashProgram_Data();

    /// <summary>
    /// Setting a new Data replaces the buffer that the constructor stamped. The new view's header
    /// keeps its own length and cmd, and null throws ArgumentNullException.
    /// </summary>
    public CynotoRequestSSP_XFlashProgram_Data Data { get => this._Data ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Garvevex.CynotoRequestSSP_XFlashProgram_Data Serial.Data.Garvevex.CynotoRequestSSP_XFlashProgram::Data()' is null."); set => this._Data = value ?? throw new System.ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Serial.Data.Garvevex.CynotoRequestSSP_XFlashProgram_Data Serial.Data.Garvevex.CynotoRequestSSP_XFlashProgram::Data()' to null."); }

    protected override StructWrapper PktData => this.Data;

    public CynotoRequestSSP_XFlashProgram()
    {
      // _Data already exists from its field initializer at this point. The size is cast to a byte,
      // so only its low eight bits reach the length field.
      this.Data.header.length = (byte)this.Data.Size;
      // The request's ID is 8199, while the answer class for this telegram declares 8198, so each
      // side keeps its own constant.
      this.Data.header.cmd = CynotoRequestSSP_XFlashProgram.ID;
    }
  }
}
