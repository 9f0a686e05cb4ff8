using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

using Serial.Data.Dsg;
using Serial.Data.Structs;
using Util;

namespace Serial.Data.Garvevex
{
  /* 
   * CYNOTO Request Data for SSP HID telegram "SSP_XFlashGetType"
   *
   *  @dev Reads XFlash Flash data parameters like the size of the Flash and also reads the ID of
   *       Upgrade- and Log Code-block. To find the IDs the flash must be scanned. This could take
   *       some time and therefore the update command needs to call this function first before
   *       blinding the LEDs.
   */

  public class CynotoRequestSSP_XFlashGetType : CynotoReqBase
  {
    /// <summary>
    /// ID 8192 is shared with the answer class, which is how the request and answer are matched.
    /// </summary>
    public const string NAME = "SSP_XFlashGetType";
    public const ushort ID = 8192;

    public override string Name => CynotoRequestSSP_XFlashGetType.NAME ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'System.String Serial.Data.Garvevex.CynotoRequestSSP_XFlashGetType::Name()' is null.");

    public override ushort Id => CynotoRequestSSP_XFlashGetType.ID;

    /// <summary>
    /// Taken from Data, so it always describes the bytes that will be sent.
    /// </summary>
    public override CynotoHeader Header => this.Data.header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Garvevex.CynotoHeader Serial.Data.Garvevex.CynotoRequestSSP_XFlashGetType::Header()' is null.");

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private CynotoRequestSSP_XFlashGetType_Data _Data = new CynotoRequestSSP_XFlashGetType_Data();

    /// <summary>
    /// Null is rejected when setting Data. The constructor has already set up the header of the
    /// default buffer only.
    /// </summary>
    public CynotoRequestSSP_XFlashGetType_Data Data { get => this._Data ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Garvevex.CynotoRequestSSP_XFlashGetType_Data Serial.Data.Garvevex.CynotoRequestSSP_XFlashGetType::Data()' is null."); set => this._Data = value ?? throw new System.ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Serial.Data.Garvevex.CynotoRequestSSP_XFlashGetType_Data Serial.Data.Garvevex.CynotoRequestSSP_XFlashGetType::Data()' to null."); }

    /// <summary>
    /// The base class sends the bytes of this wrapper.
    /// </summary>
    protected override StructWrapper PktData => this.Data;

    /// <summary>
    /// The request carries no payload beyond the header, so length becomes 4 and cmd becomes 8192.
    /// </summary>
    public CynotoRequestSSP_XFlashGetType()
    {
      // The value comes from the Data's Size, which is SizeBytesLocal for this layout. The cast to
      // byte would drop upper bits above 255.
      this.Data.header.length = (byte)this.Data.Size;
      this.Data.header.cmd = CynotoRequestSSP_XFlashGetType.ID;
    }
  }
}
