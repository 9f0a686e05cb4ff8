using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

using Serial.Data.Dsg;
using Serial.Data.Structs;
using Util;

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

  public class CynotoAnswerSSP_XFlashGetType : CynotoAnsBase
  {
    /// <summary>
    /// Same name and ID as the request.
    /// </summary>
    public const string NAME = "SSP_XFlashGetType";
    public const ushort ID = 8192;

    public override string Name => CynotoAnswerSSP_XFlashGetType.NAME ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'System.String Serial.Data.Garvevex.CynotoAnswerSSP_XFlashGetType::Name()' is null.");

    public override ushort Id => CynotoAnswerSSP_XFlashGetType.ID;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private CynotoAnswerSSP_XFlashGetType_Data _Data = new CynotoAnswerSSP_XFlashGetType_Data();

    /// <summary>
    /// Null is rejected when setting Data. A received Data keeps its own header values, because the
    /// constructor only initialises the default one.
    /// </summary>
    public CynotoAnswerSSP_XFlashGetType_Data Data { get => this._Data ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Garvevex.CynotoAnswerSSP_XFlashGetType_Data Serial.Data.Garvevex.CynotoAnswerSSP_XFlashGetType::Data()' is null."); set => this._Data = value ?? throw new System.ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Serial.Data.Garvevex.CynotoAnswerSSP_XFlashGetType_Data Serial.Data.Garvevex.CynotoAnswerSSP_XFlashGetType::Data()' to null."); }

    /// <summary>
    /// Read through Data each time it is accessed.
    /// </summary>
    public override CynotoHeader Header => this.Data.header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Garvevex.CynotoHeader Serial.Data.Garvevex.CynotoAnswerSSP_XFlashGetType::Header()' is null.");

    protected override StructWrapper PktData => this.Data;

    /// <summary>
    /// The default answer gets length 48 and cmd 8192.
    /// </summary>
    public CynotoAnswerSSP_XFlashGetType()
    {
      // 48 fits in a byte, so the cast keeps the value unchanged.
      this.Data.header.length = (byte)this.Data.Size;
      this.Data.header.cmd = CynotoAnswerSSP_XFlashGetType.ID;
    }
  }
}
