/*
 * Binds the log-timing answer record to its name and ID 8202, the same ID the request of that name
 * uses. On construction it writes the record's Size, cast to a byte, and that ID into its header.
 */
using System;
using Util.Structs;

namespace Util.Garvevex.main_cmds;

public class CynotoAnswerSSP_GetLogTimingInfo : CynotoAnsBase
{
    public const string NAME = "SSP_GetLogTimingInfo";
    public const ushort ID = 8202;
    public override string Name => NAME;
    public override ushort Id => ID;
    

    private CynotoAnswerSSP_GetLogTimingInfo_Data data = new();
    public CynotoAnswerSSP_GetLogTimingInfo_Data Data { get => data!; set => data = value ?? throw new ArgumentNullException(nameof(value)); }
    public override CynotoHeader Header => Data.header!;
    protected override StructWrapper PktData => Data;
    
    public CynotoAnswerSSP_GetLogTimingInfo()
    {
        Data.header.length = (byte) Data.Size;
        Data.header.cmd = ID;
    }
}
