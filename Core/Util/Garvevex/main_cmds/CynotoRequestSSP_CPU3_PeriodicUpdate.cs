/*
 * Binds the request message SSP_CPU3_PeriodicUpdate, command 0x2033, to its 58-byte body class.
 * Header returns the body's CynotoHeaderReqExtended instead of the plain CynotoHeader the other
 * messages use.
 */
using System;
using System.Linq;
using Util.Structs;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
// Generated from file CynotoRequestSSP_CPU3_PeriodicUpdate.yml

namespace Util.Garvevex.main_cmds
{
/// <summary>
/// The request uses the extended header (CynotoReqBaseExt), so its fields begin at byte 12 rather
/// than 4.
/// </summary>
public class CynotoRequestSSP_CPU3_PeriodicUpdate : CynotoReqBaseExt
{
    public const string NAME = "SSP_CPU3_PeriodicUpdate";
    public const ushort ID = 0x2033;

    public override string Name => NAME;
    public override ushort Id => ID;
    /// <summary>
    /// The override returns CynotoHeaderReqExtended, matching what CynotoReqBaseExt expects from
    /// its subclasses.
    /// </summary>
    public override CynotoHeaderReqExtended Header => Data.header;
    public  CynotoRequestSSP_CPU3_PeriodicUpdate_Data Data {get => _data; set => _data = value ?? throw new ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoRequestSSP_CPU3_PeriodicUpdate_Data Util.Garvevex.main_cmds.CynotoRequestSSP_CPU3_PeriodicUpdate::Data()' to null.");}
    protected override StructWrapper PktData => Data;

    private CynotoRequestSSP_CPU3_PeriodicUpdate_Data _data = new();

    /// <summary>
    /// Writes length and cmd into the extended header of the initial body only. Later Data
    /// assignments are not re-stamped.
    /// </summary>
    public CynotoRequestSSP_CPU3_PeriodicUpdate()
    {   
        Data.header.length = (byte) Data.Size;
        Data.header.cmd = ID; 
    }
}
}
