/*
 * Binds the fatal-error request record to its name and ID 8228. On construction it writes the
 * record's Size, cast to a byte, and that ID into the header, which Header exposes.
 */
using System;
using Util.Structs;

namespace Util.Garvevex.main_cmds;

public class CynotoRequestSSP_GetFatalErrorInfo : CynotoReqBase
{
    public const string NAME = "SSP_GetFatalErrorInfo";
    public const ushort ID = 8228;
    public override string Name => NAME;
    public override ushort Id => ID;
    
    
		
    private CynotoRequestSSP_GetFatalErrorInfo_Data data = new();
    public override CynotoHeader Header => Data.header!;
    /// <summary>
    /// Assigning null throws ArgumentNullException.
    /// </summary>
    public CynotoRequestSSP_GetFatalErrorInfo_Data Data { get => data!; set => data = value ?? throw new ArgumentNullException(nameof(value)); }
    protected override StructWrapper PktData => Data;
    
    public CynotoRequestSSP_GetFatalErrorInfo()
    {
        Data.header.length = (byte) Data.Size;
        Data.header.cmd = ID;
    }
}
