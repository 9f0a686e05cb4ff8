/*
 * Binds the answer message SSP_CPU3_InitStaticInfo, command 0x2030, to its body class. Header and
 * PktData both read through the current Data, so replacing Data also changes what the base class
 * sees.
 */
using System;
using System.Linq;
using Util.Structs;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
// Generated from file CynotoAnswerSSP_CPU3_InitStaticInfo.yml

namespace Util.Garvevex.main_cmds
{
public class CynotoAnswerSSP_CPU3_InitStaticInfo : CynotoAnsBase
{
    public const string NAME = "SSP_CPU3_InitStaticInfo";
    public const ushort ID = 0x2030;

    public override string Name => NAME;
    public override ushort Id => ID;
    public  CynotoAnswerSSP_CPU3_InitStaticInfo_Data Data {get => _data; set => _data = value ?? throw new ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoAnswerSSP_CPU3_InitStaticInfo_Data Util.Garvevex.main_cmds.CynotoAnswerSSP_CPU3_InitStaticInfo::Data()' to null.");}
    public override CynotoHeader Header => Data.header;
    protected override StructWrapper PktData => Data;

    private CynotoAnswerSSP_CPU3_InitStaticInfo_Data _data = new();

    /// <summary>
    /// Stamps length and command only into the initial body. A body assigned later through the Data
    /// setter is not re-stamped.
    /// </summary>
    public CynotoAnswerSSP_CPU3_InitStaticInfo()
    {   
        Data.header.length = (byte) Data.Size;
        Data.header.cmd = ID; 
    }
}
}
