// Auto-generated from main.dsg.yaml by DsgCodegen v2.5.932 @ 2026-07-10 12:00:36 UTC
// DO NOT EDIT - Changes will be overwritten
#nullable disable warnings
using System;
using System.Text;
using ELROLIA.Common.Util;
namespace ELROLIA.Common.Dsg.Generated._main
{
    public class FlashHashDataInfoCPU1 : StructWrapper
    {
        public const int SizeBits = 496;
        public const int SizeBytes = 62;
        protected override int   SizeBytesLocal => SizeBytes;
        public FlashHashDataInfo4B pd_calib {get;}
        public FlashHashDataInfo4B logic_crc {get;}
        public FlashHashDataInfo8B booty {get;}
        public FlashHashDataInfo8B firmware {get;}
        public FlashHashDataInfo8B logic_hash {get;}
        public FlashHashDataInfo8B fw_git_hash {get;}
        public FlashHashDataInfo8B_SwIdVer swid_ver {get;}
        public FlashHashDataInfoCPU1(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
            pd_calib = new FlashHashDataInfo4B(underlying, 0 + bitIdx);
            logic_crc = new FlashHashDataInfo4B(underlying, 48 + bitIdx);
            booty = new FlashHashDataInfo8B(underlying, 96 + bitIdx);
            firmware = new FlashHashDataInfo8B(underlying, 176 + bitIdx);
            logic_hash = new FlashHashDataInfo8B(underlying, 256 + bitIdx);
            fw_git_hash = new FlashHashDataInfo8B(underlying, 336 + bitIdx);
            swid_ver = new FlashHashDataInfo8B_SwIdVer(underlying, 416 + bitIdx);
        }
        public FlashHashDataInfoCPU1(byte[] data) : this(new Memory<byte>(data), 0) {}
        public FlashHashDataInfoCPU1() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}
        public override string PrettyPrint(int indent = 0, bool hex = false) {
            var p = new string(' ', indent);
            var sb = new StringBuilder();
            sb.AppendLine($"{p}pd_calib: # FlashHashDataInfo4B");
            sb.AppendLine($"{pd_calib.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{p}logic_crc: # FlashHashDataInfo4B");
            sb.AppendLine($"{logic_crc.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{p}booty: # FlashHashDataInfo8B");
            sb.AppendLine($"{booty.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{p}firmware: # FlashHashDataInfo8B");
            sb.AppendLine($"{firmware.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{p}logic_hash: # FlashHashDataInfo8B");
            sb.AppendLine($"{logic_hash.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{p}fw_git_hash: # FlashHashDataInfo8B");
            sb.AppendLine($"{fw_git_hash.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{p}swid_ver: # FlashHashDataInfo8B_SwIdVer");
            sb.AppendLine($"{swid_ver.PrettyPrint(indent + 2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }
}
