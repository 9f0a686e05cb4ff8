/*
 * Binds the request message SSP_CPU2_VrefSettings, command 0x2100, to its 80-byte body class.
 * Header forwards to the body's header, and PktData hands the body to the base class.
 */
using System;
using System.Linq;
using Util.Structs;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
// Generated from file CynotoRequestSSP_CPU2_VrefSettings.yml

namespace Util.Garvevex.main_cmds
{
public class CynotoRequestSSP_CPU2_VrefSettings : CynotoReqBase
{
    public const string NAME = "SSP_CPU2_VrefSettings";
    public const ushort ID = 0x2100;

    public override string Name => NAME;
    public override ushort Id => ID;
    public override CynotoHeader Header => Data.header;
    public  CynotoRequestSSP_CPU2_VrefSettings_Data Data {get => _data; set => _data = value ?? throw new ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoRequestSSP_CPU2_VrefSettings_Data Util.Garvevex.main_cmds.CynotoRequestSSP_CPU2_VrefSettings::Data()' to null.");}
    protected override StructWrapper PktData => Data;

    private CynotoRequestSSP_CPU2_VrefSettings_Data _data = new();

    /// <summary>
    /// Only the body created here receives length and cmd. Assigning a different Data later does
    /// not rewrite them, because its header comes from that object's own buffer.
    /// </summary>
    public CynotoRequestSSP_CPU2_VrefSettings()
    {   
        Data.header.length = (byte) Data.Size;
        Data.header.cmd = ID; 
    }
}
}
