/*
 * Represents the erase-sector answer as a packet object. It owns one Data view, reports its name
 * and command ID, and hands that view to the base class as PktData and its header as Header. The
 * constructor writes the payload length and the command ID into the header. A newly built answer
 * therefore has a filled header before any other field is touched.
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
   * CYNOTO Answer Data for SSP HID telegram "SSP_XFlashEraseSector"
   *
   *  @dev This standard ssp telegram deletes the full m34_xmem flash or starts erasing.
   */

  public class CynotoAnswerSSP_XFlashEraseSector : CynotoAnsBase
  {
    public const string NAME = "SSP_XFlashEraseSector";
    public const ushort ID = 8194;

    public override string Name => CynotoAnswerSSP_XFlashEraseSector.NAME ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'System.String Serial.Data.Garvevex.CynotoAnswerSSP_XFlashEraseSector::Name()' is null.");

    public override ushort Id => CynotoAnswerSSP_XFlashEraseSector.ID;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private CynotoAnswerSSP_XFlashEraseSector_Data _Data = new CynotoAnswerSSP_XFlashEraseSector_Data();

    /// <summary>
    /// Assigning a new Data replaces the buffer that the constructor stamped. The new view's header
    /// keeps whatever length and cmd its own bytes hold, and null is rejected with
    /// ArgumentNullException.
    /// </summary>
    public CynotoAnswerSSP_XFlashEraseSector_Data Data { get => this._Data ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Garvevex.CynotoAnswerSSP_XFlashEraseSector_Data Serial.Data.Garvevex.CynotoAnswerSSP_XFlashEraseSector::Data()' is null."); set => this._Data = value ?? throw new System.ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Serial.Data.Garvevex.CynotoAnswerSSP_XFlashEraseSector_Data Serial.Data.Garvevex.CynotoAnswerSSP_XFlashEraseSector::Data()' to null."); }

    public override CynotoHeader Header => this.Data.header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Garvevex.CynotoHeader Serial.Data.Garvevex.CynotoAnswerSSP_XFlashEraseSector::Header()' is null.");

    protected override StructWrapper PktData => this.Data;

    public CynotoAnswerSSP_XFlashEraseSector()
    {
      // This runs after the field initializer has created _Data. The length is cast to a byte,
      // which keeps only its low eight bits.
      this.Data.header.length = (byte)this.Data.Size;
      // The command ID goes into the header's cmd field, so the bytes sent identify the telegram
      // as 8194.
      this.Data.header.cmd = CynotoAnswerSSP_XFlashEraseSector.ID;
    }
  }
}
