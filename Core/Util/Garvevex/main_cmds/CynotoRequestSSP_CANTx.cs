/*
 * Builds the SSP_CANTx request, ID 9223, on CynotoReqBaseExt around a CynotoRequestSSP_CANTx_Data
 * payload whose extended request header it exposes as Header. Its constructor fills the header's
 * length and cmd, leaving the count, flags, interface and timeout fields for the caller to set.
 */
using System;

using Util.Structs;

namespace Util.Garvevex.main_cmds;

#region CynotoRequestSSP_CANTx.cs
#nullable enable annotations
public class CynotoRequestSSP_CANTx : CynotoReqBaseExt
{
    #region Fields
    public const string NAME = "SSP_CANTx";
    public const ushort ID = 9223;
    public override string Name => NAME;
    public override ushort Id => ID;
    public override CynotoHeaderReqExtended Header => Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeaderReqExtended Util.Garvevex.main_cmds.CynotoRequestSSP_CANTx::Header()' is null.");
    private CynotoRequestSSP_CANTx_Data _Data = new CynotoRequestSSP_CANTx_Data();
    /// <summary>
    /// Swapping Data does not rewrite length or cmd; the new payload's header keeps its own values.
    /// </summary>
    public CynotoRequestSSP_CANTx_Data Data { get => _Data ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoRequestSSP_CANTx_Data Util.Garvevex.main_cmds.CynotoRequestSSP_CANTx::Data()' is null."); set => _Data = value ?? throw new ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoRequestSSP_CANTx_Data Util.Garvevex.main_cmds.CynotoRequestSSP_CANTx::Data()' to null."); }
    protected override StructWrapper PktData => Data;
    #endregion

    #region Constructors
    public CynotoRequestSSP_CANTx()
    {
        // The (byte) cast keeps only the low 8 bits of Data.Size; an 18-byte payload fits.
        Data.header.length= (byte)Data.Size;
        Data.header.cmd= CynotoRequestSSP_CANTx.ID;
    }
    #endregion
}
#endregion
