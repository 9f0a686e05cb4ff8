/*
 * Binds the answer message SSP_CPU3_PeriodicUpdate, command 0x2032, to its body class. The base
 * class reaches the body through PktData and the header through Header, and both follow whatever
 * Data currently holds.
 */
using System;
using System.Linq;
using Util.Structs;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
// Generated from file CynotoAnswerSSP_CPU3_PeriodicUpdate.yml

namespace Util.Garvevex.main_cmds
{
public class CynotoAnswerSSP_CPU3_PeriodicUpdate : CynotoAnsBase
{
    public const string NAME = "SSP_CPU3_PeriodicUpdate";
    public const ushort ID = 0x2032;

    public override string Name => NAME;
    public override ushort Id => ID;
    public  CynotoAnswerSSP_CPU3_PeriodicUpdate_Data Data {get => _data; set => _data = value ?? throw new ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoAnswerSSP_CPU3_PeriodicUpdate_Data Util.Garvevex.main_cmds.CynotoAnswerSSP_CPU3_PeriodicUpdate::Data()' to null.");}
    public override CynotoHeader Header => Data.header;
    protected override StructWrapper PktData => Data;

    private CynotoAnswerSSP_CPU3_PeriodicUpdate_Data _data = new();

    /// <summary>
    /// Sets length and cmd in the freshly created body only. A Data assigned afterwards keeps its
    /// own header bytes unchanged.
    /// </summary>
    public CynotoAnswerSSP_CPU3_PeriodicUpdate()
    {   
        Data.header.length = (byte) Data.Size;
        Data.header.cmd = ID; 
    }
}
}
