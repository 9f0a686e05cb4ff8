/*
 * Represents the answer to the program-block telegram as a packet object built on CynotoAnsBase.
 * It exposes a fixed name and ID 8198, gives the base class its Data view as PktData, and exposes
 * the view's header as Header. The constructor writes the payload length and this ID into the
 * header, so a new instance is ready to compare or send without further setup.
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
   * CYNOTO Answer Data for SSP HID telegram "SSP_XFlashProgram"
   *
   *  @dev Programs a block of data to the XFlash Flash memory.
   */

  public class CynotoAnswerSSP_XFlashProgram : CynotoAnsBase
  {
    public const string NAME = "SSP_XFlashProgram";
    public const ushort ID = 8198;

    public override string Name => CynotoAnswerSSP_XFlashProgram.NAME ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'System.String Serial.Data.Garvevex.CynotoAnswerSSP_XFlashProgram::Name()' is null.");

    public override ushort Id => CynotoAnswerSSP_XFlashProgram.ID;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private CynotoAnswerSSP_XFlashProgram_Data _Data = new CynotoAnswerSSP_XFlashProgram_Data();

    /// <summary>
    /// A replacement Data brings its own buffer. The length and cmd written in the constructor stay
    /// in the old buffer, and null is refused.
    /// </summary>
    public CynotoAnswerSSP_XFlashProgram_Data Data { get => this._Data ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Garvevex.CynotoAnswerSSP_XFlashProgram_Data Serial.Data.Garvevex.CynotoAnswerSSP_XFlashProgram::Data()' is null."); set => this._Data = value ?? throw new System.ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Serial.Data.Garvevex.CynotoAnswerSSP_XFlashProgram_Data Serial.Data.Garvevex.CynotoAnswerSSP_XFlashProgram::Data()' to null."); }

    public override CynotoHeader Header => this.Data.header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Garvevex.CynotoHeader Serial.Data.Garvevex.CynotoAnswerSSP_XFlashProgram::Header()' is null.");

    protected override StructWrapper PktData => this.Data;

    public CynotoAnswerSSP_XFlashProgram()
    {
      // This depends on _Data having already been created by its field initializer. The length is
      // cast to one byte, keeping its low eight bits.
      this.Data.header.length = (byte)this.Data.Size;
      // The command ID goes into the header, so the bytes sent identify the telegram as 8198.
      this.Data.header.cmd = CynotoAnswerSSP_XFlashProgram.ID;
    }
  }
}
