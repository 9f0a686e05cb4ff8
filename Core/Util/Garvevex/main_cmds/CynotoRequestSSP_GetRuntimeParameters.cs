/*
 * Ties the name SSP_GetRuntimeParameters and ID 0x2204 to a request payload with a plain
 * CynotoHeader, built on CynotoReqBase. The payload is created by the field initializer, and the
 * constructor stamps its size and this ID into its header. Header reads through Data, so replacing
 * Data also changes which header is returned.
 */
using Util.Structs;

namespace Util.Garvevex.main_cmds;

/// <summary>
/// name = "SSP_GetRuntimeParameters";
/// <para />
/// id   = 0x2204 = 8708
/// </summary>
public class CynotoRequestSSP_GetRuntimeParameters : CynotoReqBase
{
  #region Constants

  public const string NAME = "SSP_GetRuntimeParameters";
  /// <summary>
  /// 0x2000 | 0x204 evaluates to 0x2204, which is 8708.
  /// </summary>
  public const ushort ID = 0x2000 | 0x204;

  public override string Name => NAME;
  public override ushort Id => ID;

  #endregion
    #region Fields

    private CynotoRequestSSP_GetRuntimeParameters_Data _Data = new();

    #endregion

    /// <summary>
    /// Returns the header of whichever Data instance is current at the time of the call.
    /// </summary>
    public override CynotoHeader Header => Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoRequestSSP_GetRuntimeParameters::Header()' is null.");

    public CynotoRequestSSP_GetRuntimeParameters_Data Data { get => _Data ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoRequestSSP_GetRuntimeParameters_Data Util.Garvevex.main_cmds.CynotoRequestSSP_GetRuntimeParameters::Data()' is null."); set => _Data = value ?? throw new ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoRequestSSP_GetRuntimeParameters_Data Util.Garvevex.main_cmds.CynotoRequestSSP_GetRuntimeParameters::Data()' to null."); }
    protected override StructWrapper PktData => Data;

    public CynotoRequestSSP_GetRuntimeParameters()
    {
      // The (byte) cast truncates Data.Size to its low 8 bits.
      Data.header.length = (byte)Data.Size;
      Data.header.cmd = ID;
    }
}
