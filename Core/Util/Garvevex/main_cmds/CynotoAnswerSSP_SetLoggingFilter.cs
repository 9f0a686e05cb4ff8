/*
 * Ties the name SSP_SetLoggingFilter and ID 0x2020 to an answer payload that carries a plain
 * CynotoHeader rather than an extended header. It derives from CynotoAnsBase instead of
 * CynotoAnsBaseExt. The constructor writes the payload size and this ID into the header of the
 * payload that the field initializer created.
 */
using Util.Structs;

namespace Util.Garvevex.main_cmds;

/// <summary>
/// name = "SSP_SetLoggingFilter";
/// <para />
/// id   = 0x2020
/// </summary>
public class CynotoAnswerSSP_SetLoggingFilter : CynotoAnsBase
{
  #region Constants

  public const string NAME = "SSP_SetLoggingFilter";
  /// <summary>
  /// 0x2000 | 0x020 evaluates to 0x2020, which is 8224.
  /// </summary>
  public const ushort ID = 0x2000 | 0x020;

  public override string Name => NAME;
  public override ushort Id => ID;

  #endregion
    #region Fields

    private CynotoAnswerSSP_SetLoggingFilter_Data _Data = new();

    #endregion

    public CynotoAnswerSSP_SetLoggingFilter_Data Data { get => _Data ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoAnswerSSP_SetLoggingFilter_Data Util.Garvevex.main_cmds.CynotoAnswerSSP_SetLoggingFilter::Data()' is null."); set => _Data = value ?? throw new ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoAnswerSSP_SetLoggingFilter_Data Util.Garvevex.main_cmds.CynotoAnswerSSP_SetLoggingFilter::Data()' to null."); }
    /// <summary>
    /// This is typed as the plain CynotoHeader, matching the non-extended base class.
    /// </summary>
    public override CynotoHeader Header => Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoAnswerSSP_SetLoggingFilter::Header()' is null.");
    protected override StructWrapper PktData => Data;

    public CynotoAnswerSSP_SetLoggingFilter()
    {
      // (byte)Data.Size keeps the low 8 bits of the size value.
      Data.header.length = (byte)Data.Size;
      Data.header.cmd = ID;
    }
}
