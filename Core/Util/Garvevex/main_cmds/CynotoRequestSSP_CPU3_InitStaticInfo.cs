/*
 * Binds the request message SSP_CPU3_InitStaticInfo, command 0x2030, to its 40-byte body class.
 * Header and PktData both read through the current Data object.
 */
using System;
using System.Linq;
using Util.Structs;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
// Generated from file CynotoRequestSSP_CPU3_InitStaticInfo.yml

namespace Util.Garvevex.main_cmds
{
public class CynotoRequestSSP_CPU3_InitStaticInfo : CynotoReqBase
{
    public const string NAME = "SSP_CPU3_InitStaticInfo";
    public const ushort ID = 0x2030;

    public override string Name => NAME;
    public override ushort Id => ID;
    public override CynotoHeader Header => Data.header;
    public  CynotoRequestSSP_CPU3_InitStaticInfo_Data Data {get => _data; set => _data = value ?? throw new ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoRequestSSP_CPU3_InitStaticInfo_Data Util.Garvevex.main_cmds.CynotoRequestSSP_CPU3_InitStaticInfo::Data()' to null.");}
    protected override StructWrapper PktData => Data;

    private CynotoRequestSSP_CPU3_InitStaticInfo_Data _data = new();

    /// <summary>
    /// Length and command are written only into the initial body. A Data assigned later through the
    /// setter keeps the header bytes its own buffer holds.
    /// </summary>
    public CynotoRequestSSP_CPU3_InitStaticInfo()
    {   
        Data.header.length = (byte) Data.Size;
        Data.header.cmd = ID; 
    }
}
}
