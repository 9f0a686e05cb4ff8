/*
 * Overlays thirteen alternative radio payload layouts on the same 115 bytes, giving a union: every
 * view is built at the same bitIdx, so writing through one changes what all the others read. The
 * raw buffer view covers the whole area and can be used to copy or inspect the bytes regardless of
 * which payload is meant. Nothing here records which layout is valid, so the caller must choose
 * the view that matches the message. PrettyPrint dumps every view in turn, so the same bytes
 * appear once for each interpretation.
 */
using System;
using ELROLIA.Common.Util;
using ELROLIA.Common.Dsg.Generated;


namespace ELROLIA.Common.Dsg.Generated._main
{
    public class RadioMisc_AllPayloadsUnion : StructWrapper
    {
        public const int SizeBits = 920;
        /// <summary>
        /// 920 bits are exactly 115 bytes.
        /// </summary>
        public const int SizeBytes = (SizeBits + 7) / 8;
        protected override int SizeBytesLocal => SizeBytes;

        public ArrayWrapper<byte> buffer { get; }
        public RadioMisc_Req_Enumerate req_enumerate { get; }
        public RadioMisc_Ans_Enumerate ans_enumerate { get; }
        public RadioMisc_Req_CynotoIn req_cynoto_in { get; }
        public RadioMisc_Req_FillBuffer req_fill_buffer { get; }
        public RadioMisc_Req_BBL_BootyPrg_Prepare req_prg_prepare { get; }
        public RadioMisc_FlasherStatus flasher_status { get; }
        public RadioMisc_RadioDiagnostic get_radio_diagnostic_ans { get; }
        public RadioMisc_Ping ping { get; }
        public RadioMisc_NOK nok { get; }
        public RadioMisc_Req_BroadcastPoll req_broadcast_poll { get; }
        public RadioMisc_Ans_BroadcastPoll ans_broadcast_poll { get; }
        public RadioMisc_Ans_EnterFillBufferMode ans_enter_fill_buffer_mode { get; }

        public RadioMisc_AllPayloadsUnion(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // 115 bytes × 8 = 920 bits, so the raw buffer spans the whole union.
            buffer = new ArrayWrapper<byte>(bitIdx, underlying, new int[] { 115 });
            // Each payload view below starts at bitIdx, not after the previous one, so the views
            // overlay one another.
            req_enumerate = new RadioMisc_Req_Enumerate(underlying, bitIdx);
            ans_enumerate = new RadioMisc_Ans_Enumerate(underlying, bitIdx);
            req_cynoto_in = new RadioMisc_Req_CynotoIn(underlying, bitIdx);
            req_fill_buffer = new RadioMisc_Req_FillBuffer(underlying, bitIdx);
            req_prg_prepare = new RadioMisc_Req_BBL_BootyPrg_Prepare(underlying, bitIdx);
            flasher_status = new RadioMisc_FlasherStatus(underlying, bitIdx);
            get_radio_diagnostic_ans = new RadioMisc_RadioDiagnostic(underlying, bitIdx);
            ping = new RadioMisc_Ping(underlying, bitIdx);
            nok = new RadioMisc_NOK(underlying, bitIdx);
            req_broadcast_poll = new RadioMisc_Req_BroadcastPoll(underlying, bitIdx);
            ans_broadcast_poll = new RadioMisc_Ans_BroadcastPoll(underlying, bitIdx);
            ans_enter_fill_buffer_mode = new RadioMisc_Ans_EnterFillBufferMode(underlying, bitIdx);
        }

        /// <summary>
        /// The array is wrapped in place, so a received packet can be decoded through any view
        /// without copying.
        /// </summary>
        public RadioMisc_AllPayloadsUnion(byte[] data) : this(new Memory<byte>(data), 0)
        {
        }

        /// <summary>
        /// A fresh zeroed 115-byte buffer; every overlaid view starts out reading all-zero bytes.
        /// </summary>
        public RadioMisc_AllPayloadsUnion() : this(new Memory<byte>(new byte[(SizeBytes)]), 0)
        {
        }

        /// <summary>
        /// Output lists every interpretation of the same bytes, so most entries show meaningless
        /// values for the payload actually present.
        /// </summary>
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string pad = new string(' ', indent);
            System.Text.StringBuilder sb = new();
            sb.AppendLine($"{pad}buffer: # byte");
            sb.AppendLine($"{buffer.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}req_enumerate: # RadioMisc_Req_Enumerate");
            sb.AppendLine($"{req_enumerate.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}ans_enumerate: # RadioMisc_Ans_Enumerate");
            sb.AppendLine($"{ans_enumerate.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}req_cynoto_in: # RadioMisc_Req_CynotoIn");
            sb.AppendLine($"{req_cynoto_in.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}req_fill_buffer: # RadioMisc_Req_FillBuffer");
            sb.AppendLine($"{req_fill_buffer.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}req_prg_prepare: # RadioMisc_Req_BBL_BootyPrg_Prepare");
            sb.AppendLine($"{req_prg_prepare.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}flasher_status: # RadioMisc_FlasherStatus");
            sb.AppendLine($"{flasher_status.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}get_radio_diagnostic_ans: # RadioMisc_RadioDiagnostic");
            sb.AppendLine($"{get_radio_diagnostic_ans.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}ping: # RadioMisc_Ping");
            sb.AppendLine($"{ping.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}nok: # RadioMisc_NOK");
            sb.AppendLine($"{nok.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}req_broadcast_poll: # RadioMisc_Req_BroadcastPoll");
            sb.AppendLine($"{req_broadcast_poll.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}ans_broadcast_poll: # RadioMisc_Ans_BroadcastPoll");
            sb.AppendLine($"{ans_broadcast_poll.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}ans_enter_fill_buffer_mode: # RadioMisc_Ans_EnterFillBufferMode");
            sb.AppendLine($"{ans_enter_fill_buffer_mode.PrettyPrint(indent + 2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }
}
