// Auto-generated from main.dsg.yaml by DsgCodegen v2.5.932 @ 2026-07-10 12:00:36 UTC
// DO NOT EDIT - Changes will be overwritten
#nullable disable warnings
using System;
using System.Text;
using ELROLIA.Common.Util;
namespace ELROLIA.Common.Dsg.Generated._main
{
    public class GBC_ChannelVars_CPU2 : StructWrapper
    {
        public const int SizeBits = 64;
        public const int SizeBytes = 8;
        protected override int   SizeBytesLocal => 8;
        public GBC_ChannelVarsU_CPU2 u {get;}
        public GBC_ChannelVars_CPU2(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
            u = new GBC_ChannelVarsU_CPU2(underlying, 0 + bitIdx);
        }
        public GBC_ChannelVars_CPU2(byte[] data) : this(new Memory<byte>(data), 0) {}
        public GBC_ChannelVars_CPU2() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}
        public override string PrettyPrint(int indent = 0, bool hex = false) {
            var p = new string(' ', indent);
            var sb = new StringBuilder();
            sb.AppendLine($"{p}u: # GBC_ChannelVarsU_CPU2");
            sb.AppendLine($"{u.PrettyPrint(indent + 2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }
}
