/*
 * Binds the log-timing request record to its name and ID 8202. On construction it writes the
 * record's Size, cast to a byte, and that ID into its header.
 */
using System;
using Util.Structs;

namespace Util.Garvevex.main_cmds;

public class CynotoRequestSSP_GetLogTimingInfo : CynotoReqBase
{
    public const string NAME = "SSP_GetLogTimingInfo";
    public const ushort ID = 8202;
    public override string Name => NAME;
    public override ushort Id => ID;
    
    
		
    private CynotoRequestSSP_GetLogTimingInfo_Data data = new();
    public override CynotoHeader Header => Data.header!;
    /// <summary>
    /// Setting null throws ArgumentNullException, and a new record is not re-stamped.
    /// </summary>
    public CynotoRequestSSP_GetLogTimingInfo_Data Data { get => data!; set => data = value ?? throw new ArgumentNullException(nameof(value)); }
    protected override StructWrapper PktData => Data;
    
    public CynotoRequestSSP_GetLogTimingInfo()
    {
        Data.header.length = (byte) Data.Size;
        Data.header.cmd = ID;
    }
}
