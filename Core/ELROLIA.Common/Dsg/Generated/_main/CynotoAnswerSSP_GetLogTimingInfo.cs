/*
 * Defines the SSP_GetLogTimingInfo request and answer packets; each is stamped at construction
 * with command ID 8202 and its payload size. The request is a bare 4-byte header. The answer is 44
 * bytes: after the header come three four-entry arrays, ushort tick_frq, then uint ms_since_boot
 * and uint src_seconds_since_1970. Each array wrapper views the same buffer at its own bit offset.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;

namespace ELROLIA.Common.Dsg.Generated._main
{
    #region Request
    public class CynotoRequestSSP_GetLogTimingInfo : CynotoReqBase
    {
        public const string NAME = "SSP_GetLogTimingInfo";
        public const ushort ID = 8202;
        public override string Name => NAME;
        public override ushort Id => ID;

        public override CynotoHeader Header => Data.header;
        protected override StructWrapper PktData => Data;

        public CynotoRequestSSP_GetLogTimingInfo_Data Data { get; set; } = new CynotoRequestSSP_GetLogTimingInfo_Data();

        /// <summary>
        /// The Data initializer runs before this body, which then writes length and cmd into the
        /// header bytes of that payload.
        /// </summary>
        public CynotoRequestSSP_GetLogTimingInfo()
        {
            Data.header.length = (byte)Data.Size;
            Data.header.cmd = CynotoRequestSSP_GetLogTimingInfo.ID;
        }
    }
    #endregion

    #region Answer
    public class CynotoAnswerSSP_GetLogTimingInfo : CynotoAnsBase
    {
        public const string NAME = "SSP_GetLogTimingInfo";
        /// <summary>
        /// The answer uses the same ID 8202 as the request.
        /// </summary>
        public const ushort ID = 8202;
        public override string Name => NAME;
        public override ushort Id => ID;

        public override CynotoHeader Header => Data.header;
        protected override StructWrapper PktData => Data;

        public CynotoAnswerSSP_GetLogTimingInfo_Data Data { get; set; } = new CynotoAnswerSSP_GetLogTimingInfo_Data();

        public CynotoAnswerSSP_GetLogTimingInfo()
        {
            Data.header.length = (byte)Data.Size;
            Data.header.cmd = CynotoAnswerSSP_GetLogTimingInfo.ID;
        }
    }
    #endregion

    #region Data
    /// <summary>
    /// This body is only the header: its 4 bytes are exactly the header.
    /// </summary>
    public class CynotoRequestSSP_GetLogTimingInfo_Data : StructWrapper
    {
        public const int SizeBits = 32; 
        public const int SizeBytes = 4;
        protected override int SizeBytesLocal => SizeBytes;
        public CynotoHeader header { get; }

        public CynotoRequestSSP_GetLogTimingInfo_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) => header = new CynotoHeader(underlying, bitIdx);

        public CynotoRequestSSP_GetLogTimingInfo_Data(byte[] data) : this(new Memory<byte>(data), 0) { }
    
        public CynotoRequestSSP_GetLogTimingInfo_Data() : this(new Memory<byte>(new byte[CynotoRequestSSP_GetLogTimingInfo_Data.SizeBytes]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string indentStr = new string(' ', indent);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine($"{indentStr}header: # CynotoHeader");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }

    public class CynotoAnswerSSP_GetLogTimingInfo_Data : StructWrapper
    {
        public const int SizeBits = 352; 
        public const int SizeBytes = 44;
        protected override int SizeBytesLocal => SizeBytes;
        public CynotoHeader header { get; }
        public ArrayWrapper<ushort> tick_frq { get; }
        public ArrayWrapper<uint> ms_since_boot { get; }
        public ArrayWrapper<uint> src_seconds_since_1970 { get; }

        public CynotoAnswerSSP_GetLogTimingInfo_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            header = new CynotoHeader(underlying, bitIdx);
            // Traced with bitIdx 0: tick_frq at bit 32 spans bytes 4–11 (4 × 2), ms_since_boot at
            // bit 96 spans bytes 12–27 (4 × 4), and src_seconds_since_1970 at bit 224 spans bytes
            // 28–43 (4 × 4). Together they give the 44 bytes and 352 bits declared.
            tick_frq = new ArrayWrapper<ushort>(32 + bitIdx, underlying, 4);
            ms_since_boot = new ArrayWrapper<uint>(96 + bitIdx, underlying, 4);
            src_seconds_since_1970 = new ArrayWrapper<uint>(224 + bitIdx, underlying, 4);
        }

        /// <summary>
        /// Wraps the caller's array without copying; the last array entry reaches byte 43.
        /// </summary>
        public CynotoAnswerSSP_GetLogTimingInfo_Data(byte[] data) : this(new Memory<byte>(data), 0) { }
    
        /// <summary>
        /// Allocates a zeroed 44-byte buffer, so all entries read 0 until they are set.
        /// </summary>
        public CynotoAnswerSSP_GetLogTimingInfo_Data() : this(new Memory<byte>(new byte[CynotoAnswerSSP_GetLogTimingInfo_Data.SizeBytes]), 0) { }

        /// <summary>
        /// There are no scalar lines here; each array gets a label with its element type, followed
        /// by its own PrettyPrint output at indent + 2.
        /// </summary>
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string indentStr = new string(' ', indent);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine($"{indentStr}header: # CynotoHeader");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{indentStr}tick_frq: # ushort");
            sb.AppendLine($"{tick_frq.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{indentStr}ms_since_boot: # uint");
            sb.AppendLine($"{ms_since_boot.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{indentStr}src_seconds_since_1970: # uint");
            sb.AppendLine($"{src_seconds_since_1970.PrettyPrint(indent + 2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }
    #endregion
}
