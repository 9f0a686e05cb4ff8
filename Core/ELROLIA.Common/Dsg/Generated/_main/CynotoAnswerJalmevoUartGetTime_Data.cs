/*
 * Defines JalmevoUartGetTime, where the request and the answer share command id 12294 and the
 * basic 4-byte header. The request is the header alone. The answer appends a 64-bit time_us at
 * bytes 4 to 11, for 12 bytes in all. The packet constructors write size and id into each header,
 * and the data views read and write the buffer in place. PrettyPrint shows the time either in
 * decimal or as 16 hex digits.
 */
using System;
using System.Text;
using ELROLIA.Common;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using Serilog;

namespace ELROLIA.Common.Dsg.Generated._main
{

    // Name: CynotoRequestJalmevoUartGetTime
    // Length: 4
    public class CynotoRequestJalmevoUartGetTime : CynotoReqBase
    {
        public const string NAME = "JalmevoUartGetTime";
        public const ushort ID = 12294;
        public CynotoRequestJalmevoUartGetTime_Data Data { get; set; } = new();

        public override string Name => NAME;
        public override ushort Id => ID;

        public CynotoRequestJalmevoUartGetTime()
        {
            Data.header.length = (byte) Data.Size;
            Data.header.cmd = Id;
        }

        public override CynotoHeader Header => Data.header;
        protected override StructWrapper PktData => Data;
    }
 
    // Name: CynotoAnswerJalmevoUartGetTime
    // Length: 12
    public class CynotoAnswerJalmevoUartGetTime : CynotoAnsBase
    {
        public const string NAME = "JalmevoUartGetTime";
        public const ushort ID = 12294;
        public CynotoAnswerJalmevoUartGetTime_Data Data { get; set; } = new();

        public override string Name => NAME;
        public override ushort Id => ID;

        /// <summary>
        /// Because the answer reuses id 12294, the header's cmd is the same for this command's
        /// request and answer.
        /// </summary>
        public CynotoAnswerJalmevoUartGetTime()
        {
            Data.header.length = (byte) Data.Size;
            Data.header.cmd = Id;
        }

        public override CynotoHeader Header => Data.header;
        protected override StructWrapper PktData => Data;
    }

    
    
public class CynotoRequestJalmevoUartGetTime_Data : StructWrapper
{

    public const int SizeBits = 32;
    public const int SizeBytes = 4;
    protected override int SizeBytesLocal => SizeBytes;

    public CynotoHeader header { get; }

    public CynotoRequestJalmevoUartGetTime_Data(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        header = new CynotoHeader(underlying, bitIdx + 0*8);
    }
    public CynotoRequestJalmevoUartGetTime_Data(byte[] data) : this(new Memory<byte>(data), 0) 
    {}
    public CynotoRequestJalmevoUartGetTime_Data() : this(new Memory<byte>(new byte[4]), 0) 
    {}

   public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string indent_str = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{indent_str}header: # CynotoHeader");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        return sb.ToString().Trim('\n');
    }

}

public class CynotoAnswerJalmevoUartGetTime_Data : StructWrapper
{

    public const int SizeBits = 96;
    public const int SizeBytes = 12;
    protected override int SizeBytesLocal => SizeBytes;

    public CynotoHeader header { get; }
    public ulong time_us
    {
        // The eight bytes from offset 4 through 11 form the value, ending exactly at SizeBytes 12.
        // The byte order is whatever Get<ulong> uses.
        get => Underlying.Get<ulong>(BytePtr + 4);
        set => Underlying.Set(BytePtr + 4, (ulong)value);
    }

    public CynotoAnswerJalmevoUartGetTime_Data(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        header = new CynotoHeader(underlying, bitIdx + 0*8);
    }
    public CynotoAnswerJalmevoUartGetTime_Data(byte[] data) : this(new Memory<byte>(data), 0) 
    {}
    /// <summary>
    /// The parameterless form allocates exactly 12 zeroed bytes, so time_us starts at 0.
    /// </summary>
    public CynotoAnswerJalmevoUartGetTime_Data() : this(new Memory<byte>(new byte[12]), 0) 
    {}

   public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string indent_str = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{indent_str}header: # CynotoHeader");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        // X16 pads to sixteen hex digits, so 1000 prints as 0x00000000000003E8.
        sb.AppendFormat($"{(indent_str + "time_us:").PadRight(40)}{{0,-30}} # u64\n", hex ? $"0x{time_us:X16}" : time_us);
        return sb.ToString().Trim('\n');
    }

}
}
