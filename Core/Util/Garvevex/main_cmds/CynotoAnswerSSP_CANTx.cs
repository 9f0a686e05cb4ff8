/*
 * Describes the SSP_CANTx answer packet with ID 9222 on CynotoAnsBase, wrapping a
 * CynotoAnswerSSP_CANTx_Data payload whose plain CynotoHeader it exposes as Header. The
 * constructor writes the payload size and the ID into that header, and PktData hands the same
 * payload to the base as a StructWrapper.
 */
using System;

using Util.Structs;

namespace Util.Garvevex.main_cmds;

#region CynotoAnswerSSP_CANTx.cs
#nullable enable annotations
public class CynotoAnswerSSP_CANTx : CynotoAnsBase
{
    #region Fields
    public const string NAME = "SSP_CANTx";
    public const ushort ID = 9222;
    public override string Name => NAME;
    public override ushort Id => ID;
    private CynotoAnswerSSP_CANTx_Data _Data = new CynotoAnswerSSP_CANTx_Data();
    /// <summary>
    /// Assigning a new Data leaves its header as it is; length and cmd are written only into the
    /// instance created by the constructor.
    /// </summary>
    public CynotoAnswerSSP_CANTx_Data Data { get => _Data ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoAnswerSSP_CANTx_Data Util.Garvevex.main_cmds.CynotoAnswerSSP_CANTx::Data()' is null."); set => _Data = value ?? throw new ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoAnswerSSP_CANTx_Data Util.Garvevex.main_cmds.CynotoAnswerSSP_CANTx::Data()' to null."); }
    public override CynotoHeader Header => Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoAnswerSSP_CANTx::Header()' is null.");
    protected override StructWrapper PktData => Data;
    #endregion

    #region Constructors
    public CynotoAnswerSSP_CANTx()
    {
        // The (byte) cast keeps only the low 8 bits of Data.Size.
        Data.header.length = (byte)Data.Size;
        Data.header.cmd = CynotoAnswerSSP_CANTx.ID;
    }
    #endregion
}
#endregion
