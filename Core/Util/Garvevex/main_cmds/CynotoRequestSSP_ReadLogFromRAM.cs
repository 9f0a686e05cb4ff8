/*
 * Ties the name SSP_ReadLogFromRAM and ID 0x2010 to a request payload with a plain header plus the
 * max_length and from_where fields. The field initializer creates the payload before the
 * constructor body runs, and the constructor then stamps the payload size and this ID into its
 * header. Callers set the request fields through Data.
 */
using Util.Structs;

namespace Util.Garvevex.main_cmds;

/// <summary>
/// name = "SSP_ReadLogFromRAM";
/// <para />
/// id   = 0x2010 = 8208
/// </summary>
public class CynotoRequestSSP_ReadLogFromRAM : CynotoReqBase
{
  #region Constants

  public const string NAME = "SSP_ReadLogFromRAM";
  /// <summary>
  /// 0x2000 | 0x010 evaluates to 0x2010, which is 8208, one less than the matching answer ID
  /// 0x2011.
  /// </summary>
  public const ushort ID = 0x2000 | 0x010;

  public override string Name => NAME;
  public override ushort Id => ID;

  #endregion
    #region Fields

    private CynotoRequestSSP_ReadLogFromRAM_Data _Data = new();

    #endregion

    public override CynotoHeader Header => Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoRequestSSP_ReadLogFromRAM::Header()' is null.");

    public CynotoRequestSSP_ReadLogFromRAM_Data Data { get => _Data ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoRequestSSP_ReadLogFromRAM_Data Util.Garvevex.main_cmds.CynotoRequestSSP_ReadLogFromRAM::Data()' is null."); set => _Data = value ?? throw new ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoRequestSSP_ReadLogFromRAM_Data Util.Garvevex.main_cmds.CynotoRequestSSP_ReadLogFromRAM::Data()' to null."); }
    protected override StructWrapper PktData => Data;

    public CynotoRequestSSP_ReadLogFromRAM()
    {
      // Sets length from Data.Size and cmd to this ID. A Data replacement assigned later keeps its
      // own header bytes.
      Data.header.length = (byte)Data.Size;
      Data.header.cmd = ID;
    }
}
