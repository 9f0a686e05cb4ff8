/*
 * Builds the SSP_CANTxRx request, ID 9219, on CynotoReqBaseExt around a
 * CynotoRequestSSP_CANTxRx_Data payload whose extended request header it exposes as Header. The
 * constructor stamps the payload size and the ID into that header; the SSP_CANTxRx answer class
 * uses the same ID value.
 */
using System;

using Util.Structs;

namespace Util.Garvevex.main_cmds;

#region CynotoRequestSSP_CANTxRx.cs
#nullable enable annotations
public class CynotoRequestSSP_CANTxRx : CynotoReqBaseExt
{
    #region Fields
    public const string NAME = "SSP_CANTxRx";
    public const ushort ID = 9219;
    public override string Name => NAME;
    public override ushort Id => ID;
    public override CynotoHeaderReqExtended Header => Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeaderReqExtended Util.Garvevex.main_cmds.CynotoRequestSSP_CANTxRx::Header()' is null.");
    private CynotoRequestSSP_CANTxRx_Data _Data = new CynotoRequestSSP_CANTxRx_Data();
    /// <summary>
    /// Swapping Data does not rewrite length or cmd; the new payload's header keeps its own values.
    /// </summary>
    public CynotoRequestSSP_CANTxRx_Data Data { get => _Data ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoRequestSSP_CANTxRx_Data Util.Garvevex.main_cmds.CynotoRequestSSP_CANTxRx::Data()' is null."); set => _Data = value ?? throw new ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoRequestSSP_CANTxRx_Data Util.Garvevex.main_cmds.CynotoRequestSSP_CANTxRx::Data()' to null."); }
    protected override StructWrapper PktData => Data;
    #endregion

    #region Constructors
    public CynotoRequestSSP_CANTxRx()
    {
        // The (byte) cast keeps only the low 8 bits of Data.Size; an 18-byte payload fits.
        Data.header.length= (byte)Data.Size;
        Data.header.cmd= CynotoRequestSSP_CANTxRx.ID;
    }
    #endregion
}
#endregion
