/*
 * Ties the name SSP_ReadLogFromRAM and ID 0x2011 to an answer payload that carries an extended
 * answer header. The payload is created when the object is created, and the constructor then
 * stamps its size and this ID into the header. Header and PktData both hand the base class views
 * of this same payload.
 */
using Util.Structs;

namespace Util.Garvevex.main_cmds;

/// <summary>
/// name = "SSP_ReadLogFromRAM";
/// <para />
/// id   = 0x2011 = 8209
/// </summary>
public class CynotoAnswerSSP_ReadLogFromRAM : CynotoAnsBaseExt
{
  #region Constants

  public const string NAME = "SSP_ReadLogFromRAM";
  /// <summary>
  /// 0x2000 | 0x011 sets the low bits on top of 0x2000, giving 0x2011 = 8209, which matches the
  /// summary.
  /// </summary>
  public const ushort ID = 0x2000 | 0x011;

  public override string Name => NAME;
  public override ushort Id => ID;

  #endregion
    #region Fields

    private CynotoAnswerSSP_ReadLogFromRAM_Data _Data = new();

    #endregion

    public CynotoAnswerSSP_ReadLogFromRAM_Data Data { get => _Data ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoAnswerSSP_ReadLogFromRAM_Data Util.Garvevex.main_cmds.CynotoAnswerSSP_ReadLogFromRAM::Data()' is null."); set => _Data = value ?? throw new ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoAnswerSSP_ReadLogFromRAM_Data Util.Garvevex.main_cmds.CynotoAnswerSSP_ReadLogFromRAM::Data()' to null."); }
    public override CynotoHeaderAnsExtended Header => Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeaderAnsExtended Util.Garvevex.main_cmds.CynotoAnswerSSP_ReadLogFromRAM::Header()' is null.");
    protected override StructWrapper PktData => Data;

    public CynotoAnswerSSP_ReadLogFromRAM()
    {
      // Sets length from Data.Size and then cmd. A Data value assigned afterwards keeps whatever
      // header bytes it already holds.
      Data.header.length = (byte)Data.Size;
      Data.header.cmd = ID;
    }
}
