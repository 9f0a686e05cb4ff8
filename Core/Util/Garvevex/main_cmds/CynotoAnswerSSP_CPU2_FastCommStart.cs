/*
 * Describes the SSP_CPU2_FastCommStart answer, ID 8450, as a CynotoAnsBase packet whose payload is
 * a CynotoAnswerSSP_CPU2_FastCommStart_Data with a plain CynotoHeader. The constructor writes the
 * payload size and the ID into that header, and PktData exposes the payload to the base class.
 */
using System;

using Util.Structs;

namespace Util.Garvevex.main_cmds;

#region CynotoAnswerSSP_CPU2_FastCommStart.cs
#nullable enable annotations
public class CynotoAnswerSSP_CPU2_FastCommStart : CynotoAnsBase
{
    #region Fields
    public const string NAME = "SSP_CPU2_FastCommStart";
    public const ushort ID = 8450;
    public override string Name => NAME;
    public override ushort Id => ID;
    private CynotoAnswerSSP_CPU2_FastCommStart_Data _Data = new CynotoAnswerSSP_CPU2_FastCommStart_Data();
    /// <summary>
    /// The setter only swaps the reference, so a replacement payload keeps whatever length and cmd
    /// its header already holds.
    /// </summary>
    public CynotoAnswerSSP_CPU2_FastCommStart_Data Data { get => _Data ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoAnswerSSP_CPU2_FastCommStart_Data Util.Garvevex.main_cmds.CynotoAnswerSSP_CPU2_FastCommStart::Data()' is null."); set => _Data = value ?? throw new ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoAnswerSSP_CPU2_FastCommStart_Data Util.Garvevex.main_cmds.CynotoAnswerSSP_CPU2_FastCommStart::Data()' to null."); }
    /// <summary>
    /// Reads through Data on each call, so it tracks a replaced payload.
    /// </summary>
    public override CynotoHeader Header => Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoAnswerSSP_CPU2_FastCommStart::Header()' is null.");
    protected override StructWrapper PktData => Data;
    #endregion

    #region Constructors
    public CynotoAnswerSSP_CPU2_FastCommStart()
    {
        // The (byte) cast keeps only the low 8 bits of Data.Size.
        Data.header.length = (byte)Data.Size;
        Data.header.cmd = CynotoAnswerSSP_CPU2_FastCommStart.ID;
    }
    #endregion
}
#endregion
