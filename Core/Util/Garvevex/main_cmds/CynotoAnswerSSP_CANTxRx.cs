/*
 * Describes the SSP_CANTxRx answer packet, ID 9219, on CynotoAnsBaseExt, so Header is the extended
 * answer header of a CynotoAnswerSSP_CANTxRx_Data payload. Construction writes the payload size
 * and the ID into that header; PktData passes the same payload to the base as a plain
 * StructWrapper.
 */
using System;

using Util.Structs;

namespace Util.Garvevex.main_cmds;

#region CynotoAnswerSSP_CANTxRx.cs
#nullable enable annotations
public class CynotoAnswerSSP_CANTxRx : CynotoAnsBaseExt
{
    #region Fields
    public const string NAME = "SSP_CANTxRx";
    public const ushort ID = 9219;
    public override string Name => NAME;
    public override ushort Id => ID;
    private CynotoAnswerSSP_CANTxRx_Data _Data = new CynotoAnswerSSP_CANTxRx_Data();
    /// <summary>
    /// The setter only swaps the reference; a replacement payload keeps whatever length and cmd its
    /// header already holds.
    /// </summary>
    public CynotoAnswerSSP_CANTxRx_Data Data { get => _Data ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoAnswerSSP_CANTxRx_Data Util.Garvevex.main_cmds.CynotoAnswerSSP_CANTxRx::Data()' is null."); set => _Data = value ?? throw new ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoAnswerSSP_CANTxRx_Data Util.Garvevex.main_cmds.CynotoAnswerSSP_CANTxRx::Data()' to null."); }
    /// <summary>
    /// Reads through Data on each call, so after Data is replaced Header follows the new payload's
    /// header.
    /// </summary>
    public override CynotoHeaderAnsExtended Header => Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeaderAnsExtended Util.Garvevex.main_cmds.CynotoAnswerSSP_CANTxRx::Header()' is null.");
    protected override StructWrapper PktData => Data;
    #endregion

    #region Constructors
    public CynotoAnswerSSP_CANTxRx()
    {
        // The (byte) cast keeps only the low 8 bits of Data.Size.
        Data.header.length = (byte)Data.Size;
        Data.header.cmd = CynotoAnswerSSP_CANTxRx.ID;
    }
    #endregion
}
#endregion
