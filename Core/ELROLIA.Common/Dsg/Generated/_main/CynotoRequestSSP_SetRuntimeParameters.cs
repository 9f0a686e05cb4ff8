/*
 * Declares the SSP_SetRuntimeParameters request packet, ID 8707, on the extended request header.
 * Its constructor writes the Data record's size as the header length and 8707 as cmd.
 */
using ELROLIA.Common.Util;

#pragma warning disable CS8605

////////////////////////////////////////////////

namespace ELROLIA.Common.Dsg.Generated._main 
{
    public class CynotoRequestSSP_SetRuntimeParameters        : CynotoReqBaseExt             {
        public const string NAME = "SSP_SetRuntimeParameters"; 
        public const ushort ID = 8707; 
        public override string Name => NAME; 
        public override ushort Id => ID; 
        public override CynotoHeaderReqExtended Header => Data.header;         
        protected override StructWrapper PktData => Data;         
        #region Data property - boilerplate
        public CynotoRequestSSP_SetRuntimeParameters_Data Data { get; set; } = new CynotoRequestSSP_SetRuntimeParameters_Data();
        #endregion Data property - boilerplate

        public CynotoRequestSSP_SetRuntimeParameters() : base()
        {
            // Size is cast to byte, so the length field only holds record sizes below 256.
            Data.header.length = (byte)Data.Size;
            Data.header.cmd = 8707;
        }
        
    }
}
