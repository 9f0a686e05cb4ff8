/*
 * Ties the name SSP_SetRuntimeParameters and ID 0x2203 to a request payload whose header is a
 * CynotoHeaderReqExtended, built on CynotoReqBaseExt. The field initializer creates the payload,
 * and the constructor then stamps its size and this ID into the extended header. Header and
 * PktData both forward to Data, so the base class works on that single payload.
 */
using Util.Structs;

namespace Util.Garvevex.main_cmds;

/// <summary>
/// name = "SSP_SetRuntimeParameters";
/// <para />
/// id   = 0x2203 = 8707
/// </summary>
public class CynotoRequestSSP_SetRuntimeParameters : CynotoReqBaseExt
{
  #region Constants

  public const string NAME = "SSP_SetRuntimeParameters";
  /// <summary>
  /// 0x2000 | 0x203 gives 0x2203, which is 8707, one above the matching answer ID 0x2202.
  /// </summary>
  public const ushort ID = 0x2000 | 0x203;

  public override string Name => NAME;
  public override ushort Id => ID;

  #endregion
    #region Fields

    private CynotoRequestSSP_SetRuntimeParameters_Data _Data = new();

    #endregion

    /// <summary>
    /// This is typed as the extended request header, matching CynotoReqBaseExt.
    /// </summary>
    public override CynotoHeaderReqExtended Header => Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeaderReqExtended Util.Garvevex.main_cmds.CynotoRequestSSP_SetRuntimeParameters::Header()' is null.");

    public CynotoRequestSSP_SetRuntimeParameters_Data Data { get => _Data ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoRequestSSP_SetRuntimeParameters_Data Util.Garvevex.main_cmds.CynotoRequestSSP_SetRuntimeParameters::Data()' is null."); set => _Data = value ?? throw new ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoRequestSSP_SetRuntimeParameters_Data Util.Garvevex.main_cmds.CynotoRequestSSP_SetRuntimeParameters::Data()' to null."); }
    protected override StructWrapper PktData => Data;

    public CynotoRequestSSP_SetRuntimeParameters()
    {
      // The (byte) cast keeps the low 8 bits of Data.Size. A Data instance assigned later is not
      // stamped this way.
      Data.header.length = (byte)Data.Size;
      Data.header.cmd = ID;
    }
}
