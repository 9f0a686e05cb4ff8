/*
 * Binds the fatal-error answer record to its name and ID 8228. On construction it writes the
 * record's Size, cast to a byte, and that ID into the record's header.
 */
using System;
using Util.Structs;

namespace Util.Garvevex.main_cmds;

public class CynotoAnswerSSP_GetFatalErrorInfo : CynotoAnsBase
{
    public const string NAME = "SSP_GetFatalErrorInfo";
    public const ushort ID = 8228;
    public override string Name => NAME;
    public override ushort Id => ID;
    

    private CynotoAnswerSSP_GetFatalErrorInfo_Data data = new();
    /// <summary>
    /// An assigned record is not re-stamped with length and ID, and null is rejected.
    /// </summary>
    public CynotoAnswerSSP_GetFatalErrorInfo_Data Data { get => data!; set => data = value ?? throw new ArgumentNullException(nameof(value)); }
    public override CynotoHeader Header => Data.header!;
    protected override StructWrapper PktData => Data;
    
    public CynotoAnswerSSP_GetFatalErrorInfo()
    {
        Data.header.length = (byte) Data.Size;
        Data.header.cmd = ID;
    }
}
