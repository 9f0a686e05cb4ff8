using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

using Serial.Data.Dsg;
using Serial.Data.Structs;
using Util;

namespace Serial.Data.Garvevex
{
  /* 
   * CYNOTO Answer Data for SSP HID telegram "SSP_XFlashRead"
   *
   *  @dev Reads a block of data from the XFlash Flash memory.
   */

  public class CynotoAnswerSSP_XFlashRead : CynotoAnsBaseExt
  {
    /// <summary>
    /// The answer ID 8201 differs from the request's 8200, so a reply is recognised by 8201.
    /// </summary>
    public const string NAME = "SSP_XFlashRead";
    public const ushort ID = 8201;

    public override string Name => CynotoAnswerSSP_XFlashRead.NAME ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'System.String Serial.Data.Garvevex.CynotoAnswerSSP_XFlashRead::Name()' is null.");

    public override ushort Id => CynotoAnswerSSP_XFlashRead.ID;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private CynotoAnswerSSP_XFlashRead_Data _Data = new CynotoAnswerSSP_XFlashRead_Data();

    /// <summary>
    /// Null is rejected on set. Only the default Data has its header initialised by the
    /// constructor.
    /// </summary>
    public CynotoAnswerSSP_XFlashRead_Data Data { get => this._Data ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Garvevex.CynotoAnswerSSP_XFlashRead_Data Serial.Data.Garvevex.CynotoAnswerSSP_XFlashRead::Data()' is null."); set => this._Data = value ?? throw new System.ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Serial.Data.Garvevex.CynotoAnswerSSP_XFlashRead_Data Serial.Data.Garvevex.CynotoAnswerSSP_XFlashRead::Data()' to null."); }

    /// <summary>
    /// The header type is the extended answer header, which differs from the plain CynotoHeader used
    /// by the request.
    /// </summary>
    public override CynotoHeaderAnsExtended Header => this.Data.header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Garvevex.CynotoHeaderAnsExtended Serial.Data.Garvevex.CynotoAnswerSSP_XFlashRead::Header()' is null.");

    /// <summary>
    /// The base class works with these Data bytes.
    /// </summary>
    protected override StructWrapper PktData => this.Data;

    /// <summary>
    /// length is taken from the fixed size of the Data layout, and cmd is set to 8201.
    /// </summary>
    public CynotoAnswerSSP_XFlashRead()
    {
      // The cast to byte drops any upper bits if Size is above 255.
      this.Data.header.length = (byte)this.Data.Size;
      this.Data.header.cmd = CynotoAnswerSSP_XFlashRead.ID;
    }
  }
}
