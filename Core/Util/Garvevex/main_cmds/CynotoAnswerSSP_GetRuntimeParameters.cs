/*
 * Ties the name SSP_GetRuntimeParameters and ID 0x2205 to an extended-header answer payload,
 * exposing the payload as Data and its header as Header. The field initializer creates the payload
 * before the constructor body runs, so the constructor can stamp the payload size and this ID into
 * the header.
 */
using Util.Structs;

namespace Util.Garvevex.main_cmds;

/// <summary>
/// name = "SSP_GetRuntimeParameters";
/// <para />
/// id   = 0x2205 = 8709
/// </summary>
public class CynotoAnswerSSP_GetRuntimeParameters : CynotoAnsBaseExt
{
  #region Constants

  public const string NAME = "SSP_GetRuntimeParameters";
  public const ushort ID = 0x2205;

  public override string Name => NAME;
  public override ushort Id => ID;

  #endregion
    #region Fields

    /// <summary>
    /// Created by the field initializer, so Data is never null when the constructor body reads it.
    /// </summary>
    private CynotoAnswerSSP_GetRuntimeParameters_Data _Data = new();

    #endregion

    public CynotoAnswerSSP_GetRuntimeParameters_Data Data { get => _Data ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoAnswerSSP_GetRuntimeParameters_Data Util.Garvevex.main_cmds.CynotoAnswerSSP_GetRuntimeParameters::Data()' is null."); set => _Data = value ?? throw new ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoAnswerSSP_GetRuntimeParameters_Data Util.Garvevex.main_cmds.CynotoAnswerSSP_GetRuntimeParameters::Data()' to null."); }
    public override CynotoHeaderAnsExtended Header => Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeaderAnsExtended Util.Garvevex.main_cmds.CynotoAnswerSSP_GetRuntimeParameters::Header()' is null.");
    protected override StructWrapper PktData => Data;

    public CynotoAnswerSSP_GetRuntimeParameters()
    {
      // The (byte) cast keeps only the low 8 bits of Data.Size. An instance assigned to Data later
      // does not get this stamping.
      Data.header.length = (byte)Data.Size;
      Data.header.cmd = ID;
    }
}
