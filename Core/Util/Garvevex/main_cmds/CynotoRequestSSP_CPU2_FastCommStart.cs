/*
 * Builds the SSP_CPU2_FastCommStart request, ID 8450, as a CynotoReqBase packet with a plain
 * CynotoHeader, wrapping a 101-byte CynotoRequestSSP_CPU2_FastCommStart_Data payload. The
 * constructor stamps the payload size and the ID into the header; the answer class of the same
 * name uses the same ID value.
 */
using System;

using Util.Structs;

namespace Util.Garvevex.main_cmds;

#region CynotoRequestSSP_CPU2_FastCommStart.cs
#nullable enable annotations
public class CynotoRequestSSP_CPU2_FastCommStart : CynotoReqBase
{
    #region Fields
    public const string NAME = "SSP_CPU2_FastCommStart";
    public const ushort ID = 8450;
    public override string Name => NAME;
    public override ushort Id => ID;
    public override CynotoHeader Header => Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoRequestSSP_CPU2_FastCommStart::Header()' is null.");
    private CynotoRequestSSP_CPU2_FastCommStart_Data _Data = new CynotoRequestSSP_CPU2_FastCommStart_Data();
    /// <summary>
    /// Swapping Data does not rewrite length or cmd; the new payload's header keeps its own values.
    /// </summary>
    public CynotoRequestSSP_CPU2_FastCommStart_Data Data { get => _Data ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoRequestSSP_CPU2_FastCommStart_Data Util.Garvevex.main_cmds.CynotoRequestSSP_CPU2_FastCommStart::Data()' is null."); set => _Data = value ?? throw new ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoRequestSSP_CPU2_FastCommStart_Data Util.Garvevex.main_cmds.CynotoRequestSSP_CPU2_FastCommStart::Data()' to null."); }
    protected override StructWrapper PktData => Data;
    #endregion

    #region Constructors
    public CynotoRequestSSP_CPU2_FastCommStart()
    {
        // Data.Size is cast to byte; a 101-byte payload fits, while anything past 255 would keep
        // only its low 8 bits.
        Data.header.length= (byte)Data.Size;
        Data.header.cmd= CynotoRequestSSP_CPU2_FastCommStart.ID;
    }
    #endregion
}
#endregion
