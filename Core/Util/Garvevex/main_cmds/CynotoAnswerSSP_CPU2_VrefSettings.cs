/*
 * Binds the answer message SSP_CPU2_VrefSettings, command 0x2100, to its body class. The base
 * class reaches the body through PktData, and Header forwards to the header stored inside that
 * body.
 */
using System;
using System.Linq;
using Util.Structs;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
// Generated from file CynotoAnswerSSP_CPU2_VrefSettings.yml

namespace Util.Garvevex.main_cmds
{
public class CynotoAnswerSSP_CPU2_VrefSettings : CynotoAnsBase
{
    public const string NAME = "SSP_CPU2_VrefSettings";
    public const ushort ID = 0x2100;

    public override string Name => NAME;
    public override ushort Id => ID;
    public  CynotoAnswerSSP_CPU2_VrefSettings_Data Data {get => _data; set => _data = value ?? throw new ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoAnswerSSP_CPU2_VrefSettings_Data Util.Garvevex.main_cmds.CynotoAnswerSSP_CPU2_VrefSettings::Data()' to null.");}
    public override CynotoHeader Header => Data.header;
    protected override StructWrapper PktData => Data;

    private CynotoAnswerSSP_CPU2_VrefSettings_Data _data = new();

    /// <summary>
    /// Writes length and cmd only into the body created with the object. A Data assigned later
    /// through the setter keeps the header bytes its own buffer already holds.
    /// </summary>
    public CynotoAnswerSSP_CPU2_VrefSettings()
    {   
        Data.header.length = (byte) Data.Size;
        Data.header.cmd = ID; 
    }
}
}
