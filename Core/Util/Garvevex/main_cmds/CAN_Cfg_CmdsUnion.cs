/*
 * Gives typed views over one 8-byte CAN configuration command buffer, laid out as a C union. Every
 * member wrapper is built on the same memory at the same starting bit, so all views overlay the
 * same bytes: a value written through one view, such as header, is what raw or ping_req then read.
 * Nothing records which view holds the current command, so the caller must pick the view that
 * matches it. PrettyPrint decodes the same bytes once per view, so most printed sections
 * reinterpret data that was written for another view.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;

namespace Util.Garvevex.main_cmds
{
    /// <summary>
    /// Represents a CPP union:
    /// <code>
    /// union CAN_Cfg_CmdsUnion
    /// {
    ///     uint raw[((int)sizeof(CAN_Cfg_CmdsUnion) / 4)];
    ///     CAN_Cfg_EnterCfgModeReq enter_cfg_mode_req;
    ///     CAN_Cfg_AssignAddressReq assign_address_req;
    ///     CAN_Cfg_Header header;
    ///     CAN_Cfg_OutXferReq out_xfer_req;
    ///     CAN_Cfg_OutXferAns out_xfer_ans;
    ///     CAN_Cfg_PollInXferReq poll_in_req;
    ///     CAN_Cfg_PollInXferAns poll_in_ans;
    ///     CAN_Cfg_PingReq ping_req;
    ///     CAN_Cfg_PingAns ping_ans;
    /// }
    /// </code>
    /// </summary>
    public class CAN_Cfg_CmdsUnion : StructWrapper
    {
        /// <summary>
        /// 64 bits is 8 bytes, and raw's two 4-byte elements span exactly those 8 bytes.
        /// </summary>
        public const int SizeBits = 64;
        public const int SizeBytes = 8;
        protected override int SizeBytesLocal => SizeBytes;

        private readonly ArrayWrapper<uint>?                               _raw; //raw
        private readonly CAN_Cfg_EnterCfgModeReq?                          _enter_cfg_mode_req; //enter_cfg_mode_req
        private readonly CAN_Cfg_AssignAddressReq?                         _assign_address_req; //assign_address_req
        private readonly CAN_Cfg_Header?                                   _header; //header
        private readonly CAN_Cfg_OutXferReq?                               _out_xfer_req; //out_xfer_req
        private readonly CAN_Cfg_OutXferAns?                               _out_xfer_ans; //out_xfer_ans
        private readonly CAN_Cfg_PollInXferReq?                            _poll_in_req; //poll_in_req
        private readonly CAN_Cfg_PollInXferAns?                            _poll_in_ans; //poll_in_ans
        private readonly CAN_Cfg_PingReq?                                  _ping_req; //ping_req
        private readonly CAN_Cfg_PingAns?                                  _ping_ans; //ping_ans

        /// <summary>
        /// Each property returns the one wrapper created in the constructor; the null-forgiving
        /// operator relies on the constructor having set every field.
        /// </summary>
        public ArrayWrapper<uint> raw => _raw!;  
        public CAN_Cfg_EnterCfgModeReq enter_cfg_mode_req => _enter_cfg_mode_req!;  
        public CAN_Cfg_AssignAddressReq assign_address_req => _assign_address_req!;  
        public CAN_Cfg_Header header => _header!;  
        public CAN_Cfg_OutXferReq out_xfer_req => _out_xfer_req!;  
        public CAN_Cfg_OutXferAns out_xfer_ans => _out_xfer_ans!;  
        public CAN_Cfg_PollInXferReq poll_in_req => _poll_in_req!;  
        public CAN_Cfg_PollInXferAns poll_in_ans => _poll_in_ans!;  
        public CAN_Cfg_PingReq ping_req => _ping_req!;  
        public CAN_Cfg_PingAns ping_ans => _ping_ans!;

        /// <summary>
        /// bitIdx is a bit position in underlying. Every view gets the same bitIdx with no offset
        /// added, which makes the views alias one another instead of lying side by side as a
        /// struct's fields do.
        /// </summary>
        public CAN_Cfg_CmdsUnion(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {            
            // ArrayWrapper takes the bit index first and the buffer second, the reverse of the
            // struct wrappers. The [2] is its single dimension: 2 × 4 bytes = 8 bytes.
            _raw = new ArrayWrapper<uint>(bitIdx, underlying, [2]);
            _enter_cfg_mode_req = new CAN_Cfg_EnterCfgModeReq(underlying, bitIdx);
            _assign_address_req = new CAN_Cfg_AssignAddressReq(underlying, bitIdx);
            _header = new CAN_Cfg_Header(underlying, bitIdx);
            _out_xfer_req = new CAN_Cfg_OutXferReq(underlying, bitIdx);
            _out_xfer_ans = new CAN_Cfg_OutXferAns(underlying, bitIdx);
            _poll_in_req = new CAN_Cfg_PollInXferReq(underlying, bitIdx);
            _poll_in_ans = new CAN_Cfg_PollInXferAns(underlying, bitIdx);
            _ping_req = new CAN_Cfg_PingReq(underlying, bitIdx);
            _ping_ans = new CAN_Cfg_PingAns(underlying, bitIdx);
        }

        /// <summary>
        /// Allocates its own zeroed 8-byte array at bit 0, so every view starts by reading zeros.
        /// </summary>
        public CAN_Cfg_CmdsUnion() : this(new byte[SizeBytes], 0) {}

        /// <summary>
        /// Each section is a label line at the current indent followed by that member's own output
        /// two spaces deeper. The hex flag is passed down unchanged.
        /// </summary>
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var pad = new string(' ', indent);
            var builder = new StringBuilder();
            builder.AppendLine($"{pad}raw: # uint");
            builder.AppendLine($"{raw.PrettyPrint(indent+2, hex)}");
            builder.AppendLine($"{pad}enter_cfg_mode_req: # CAN_Cfg_EnterCfgModeReq");
            builder.AppendLine($"{enter_cfg_mode_req.PrettyPrint(indent+2, hex)}");
            builder.AppendLine($"{pad}assign_address_req: # CAN_Cfg_AssignAddressReq");
            builder.AppendLine($"{assign_address_req.PrettyPrint(indent+2, hex)}");
            builder.AppendLine($"{pad}header: # CAN_Cfg_Header");
            builder.AppendLine($"{header.PrettyPrint(indent+2, hex)}");
            builder.AppendLine($"{pad}out_xfer_req: # CAN_Cfg_OutXferReq");
            builder.AppendLine($"{out_xfer_req.PrettyPrint(indent+2, hex)}");
            builder.AppendLine($"{pad}out_xfer_ans: # CAN_Cfg_OutXferAns");
            builder.AppendLine($"{out_xfer_ans.PrettyPrint(indent+2, hex)}");
            builder.AppendLine($"{pad}poll_in_req: # CAN_Cfg_PollInXferReq");
            builder.AppendLine($"{poll_in_req.PrettyPrint(indent+2, hex)}");
            builder.AppendLine($"{pad}poll_in_ans: # CAN_Cfg_PollInXferAns");
            builder.AppendLine($"{poll_in_ans.PrettyPrint(indent+2, hex)}");
            builder.AppendLine($"{pad}ping_req: # CAN_Cfg_PingReq");
            builder.AppendLine($"{ping_req.PrettyPrint(indent+2, hex)}");
            builder.AppendLine($"{pad}ping_ans: # CAN_Cfg_PingAns");
            builder.AppendLine($"{ping_ans.PrettyPrint(indent+2, hex)}");
            // Strips '\n' from both ends, so the line break left by the last AppendLine is not
            // doubled when a parent nests this text with its own AppendLine.
            return builder.ToString().Trim('\n')!;
        }

    }

}
