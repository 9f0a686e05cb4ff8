/*
 * Defines the EraseSettings request, a CynotoReqBase packet whose constructor stamps the data size
 * and command 54 into its plain CynotoHeader.
 */
#pragma warning disable
#nullable enable
using System;
using System.Dynamic;
using ELROLIA.Common.Util;
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Dsg.Generated._main;
namespace ELROLIA.Common.Dsg.Generated._main
{
public class CynotoRequestEraseSettings: CynotoReqBase
{
    public const string NAME = "EraseSettings";
    /// <summary>
    /// Id 0x36 is 54 in decimal, the cmd value written below.
    /// </summary>
    public const UInt16 ID = 0x36;
    public override string Name => NAME;
    public override UInt16 Id => ID;
    public CynotoRequestEraseSettings_Data Data { get; set; } = new CynotoRequestEraseSettings_Data();
    public override CynotoHeader Header =>  this.Data.header;
    override protected StructWrapper PktData => Data;
    public CynotoRequestEraseSettings()
    {
        this.Data.header.length = (byte)Data.Size;
        this.Data.header.cmd = 54;
    }
}
}
