// Auto-generated from Common/DataModel/main.dsg.yaml by DsgCodegen v2.5.914 @ 2026-04-25 04:28:15 UTC
// DO NOT EDIT - Changes will be overwritten
#nullable disable warnings
using System;
using System.Text;
using ELROLIA.Common.Util;
namespace ELROLIA.Common.Dsg.Generated._main
{
    public class IOandLogicData : StructWrapper
    {
        public const int SizeBits = 5376;
        public const int SizeBytes = 672;
        protected override int   SizeBytesLocal => SizeBytes;
        public LogicState logicData {get;}
        public FastDataState fastData {get;}
        public LogicInfoData infoData {get;}
        public IOandLogicData(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
            logicData = new LogicState(underlying, bitIdx);
            fastData = new FastDataState(underlying, 1536 + bitIdx);
            infoData = new LogicInfoData(underlying, 5248 + bitIdx);
        }
        public IOandLogicData(byte[] data) : this(new Memory<byte>(data), 0) {}
        public IOandLogicData() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}
        public override string PrettyPrint(int indent = 0, bool hex = false) {
            var p = new string(' ', indent);
            var sb = new StringBuilder();
            sb.AppendLine($"{p}logicData: # LogicState");
            sb.AppendLine($"{logicData.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{p}fastData: # FastDataState");
            sb.AppendLine($"{fastData.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{p}infoData: # LogicInfoData");
            sb.AppendLine($"{infoData.PrettyPrint(indent + 2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }
}
