/*
 * Ties the name SSP_SetRuntimeParameters and ID 0x2202 to an answer whose payload carries a plain
 * CynotoHeader, built on CynotoAnsBase. The payload object exists from field initialization
 * onward, and the constructor writes its size and this ID into its header. Header and PktData both
 * forward to Data, so the base class works on that payload.
 */
using Util.Structs;

namespace Util.Garvevex.main_cmds;

/// <summary>
/// name = "SSP_SetRuntimeParameters";
/// <para />
/// id   = 0x2202 = 8706
/// </summary>
public class CynotoAnswerSSP_SetRuntimeParameters : CynotoAnsBase
{
  #region Constants

  public const string NAME = "SSP_SetRuntimeParameters";
  /// <summary>
  /// 0x2000 | 0x202 gives 0x2202, which is 8706.
  /// </summary>
  public const ushort ID = 0x2000 | 0x202;

  public override string Name => NAME;
  public override ushort Id => ID;

  #endregion
    #region Fields

    /// <summary>
    /// Initialized before the constructor body runs, so the header writes in the constructor have a
    /// target.
    /// </summary>
    private CynotoAnswerSSP_SetRuntimeParameters_Data _Data = new();

    #endregion

    public CynotoAnswerSSP_SetRuntimeParameters_Data Data { get => _Data ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoAnswerSSP_SetRuntimeParameters_Data Util.Garvevex.main_cmds.CynotoAnswerSSP_SetRuntimeParameters::Data()' is null."); set => _Data = value ?? throw new ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoAnswerSSP_SetRuntimeParameters_Data Util.Garvevex.main_cmds.CynotoAnswerSSP_SetRuntimeParameters::Data()' to null."); }
    /// <summary>
    /// A plain CynotoHeader taken from Data.
    /// </summary>
    public override CynotoHeader Header => Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoAnswerSSP_SetRuntimeParameters::Header()' is null.");
    protected override StructWrapper PktData => Data;

    public CynotoAnswerSSP_SetRuntimeParameters()
    {
      // The size is cast to byte, so only its low 8 bits are written to length.
      Data.header.length = (byte)Data.Size;
      Data.header.cmd = ID;
    }
}
