/*
 * Ties the name SSP_SetLoggingFilter and ID 0x2020 to a request payload with a plain header
 * followed by the filter fields. The payload is created by the field initializer, and the
 * constructor writes its size and this ID into its header. Callers fill in also_set_next_boot,
 * filter_level and category_mask through Data before the request is used.
 */
using Util.Structs;

namespace Util.Garvevex.main_cmds;

/// <summary>
/// name = "SSP_SetLoggingFilter";
/// <para />
/// id   = 0x2020 = 8224
/// </summary>
public class CynotoRequestSSP_SetLoggingFilter : CynotoReqBase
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

    private CynotoRequestSSP_SetLoggingFilter_Data _Data = new();

    #endregion

    /// <summary>
    /// Reads through Data, so it follows any replacement assigned to Data.
    /// </summary>
    public override CynotoHeader Header => Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoRequestSSP_SetLoggingFilter::Header()' is null.");

    public CynotoRequestSSP_SetLoggingFilter_Data Data { get => _Data ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoRequestSSP_SetLoggingFilter_Data Util.Garvevex.main_cmds.CynotoRequestSSP_SetLoggingFilter::Data()' is null."); set => _Data = value ?? throw new ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoRequestSSP_SetLoggingFilter_Data Util.Garvevex.main_cmds.CynotoRequestSSP_SetLoggingFilter::Data()' to null."); }
    protected override StructWrapper PktData => Data;

    public CynotoRequestSSP_SetLoggingFilter()
    {
      // (byte)Data.Size keeps only the low 8 bits of the size value.
      Data.header.length = (byte)Data.Size;
      Data.header.cmd = ID;
    }
}
