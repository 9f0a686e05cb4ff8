/*
 * Models JalmevoUartRx. The 9-byte request (command 12296) carries uart_idx and a 32-bit
 * separation_time_us after the basic 4-byte header. The 27-byte answer (command 12297) has the
 * extended answer header in bytes 0 to 7, followed by uart_idx, a 16-bit left_in_fifo and two
 * 64-bit timestamps. Fields are packed with no padding, so multi-byte values sit at offsets such
 * as 5, 9, 11 and 19. The packet classes write size and id into their headers when constructed,
 * and the data views read and write the shared buffer in place.
 */
using System;
using System.Text;
using ELROLIA.Common;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using Serilog;

namespace ELROLIA.Common.Dsg.Generated._main
{

    // Name: CynotoRequestJalmevoUartRx
    // Length: 9
    public class CynotoRequestJalmevoUartRx : CynotoReqBase
    {
        public const string NAME = "JalmevoUartRx";
        public const ushort ID = 12296;
        public CynotoRequestJalmevoUartRx_Data Data { get; set; } = new();

        public override string Name => NAME;
        public override ushort Id => ID;

        public CynotoRequestJalmevoUartRx()
        {
            Data.header.length = (byte) Data.Size;
            Data.header.cmd = Id;
        }

        public override CynotoHeader Header => Data.header;
        protected override StructWrapper PktData => Data;
    }
 
    // Name: CynotoAnswerJalmevoUartRx
    // Length: 27
    public class CynotoAnswerJalmevoUartRx : CynotoAnsBaseExt
    {
        public const string NAME = "JalmevoUartRx";
        public const ushort ID = 12297;
        public CynotoAnswerJalmevoUartRx_Data Data { get; set; } = new();

        public override string Name => NAME;
        public override ushort Id => ID;

        /// <summary>
        /// cmd becomes 12297, one above the request's 12296, and the extended header's length takes
        /// Data.Size cast to byte.
        /// </summary>
        public CynotoAnswerJalmevoUartRx()
        {
            Data.header.length = (byte) Data.Size;
            Data.header.cmd = Id;
        }

        public override CynotoHeaderAnsExtended Header => Data.header;
        protected override StructWrapper PktData => Data;
    }

    
    
public class CynotoRequestJalmevoUartRx_Data : StructWrapper
{

    public const int SizeBits = 72;
    public const int SizeBytes = 9;
    protected override int SizeBytesLocal => SizeBytes;

    public CynotoHeader header { get; }
    public byte uart_idx
    {
        get => Underlying.Span[BytePtr + 4];
        set => Underlying.Span[BytePtr + 4] = value;
    }
    public uint separation_time_us
    {
        // These four bytes, at offsets 5 to 8, follow the one-byte uart_idx with no alignment gap
        // and close the 9-byte request.
        get => Underlying.Get<uint>(BytePtr + 5);
        set => Underlying.Set(BytePtr + 5, (uint)value);
    }

    public CynotoRequestJalmevoUartRx_Data(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        header = new CynotoHeader(underlying, bitIdx + 0*8);
    }
    public CynotoRequestJalmevoUartRx_Data(byte[] data) : this(new Memory<byte>(data), 0) 
    {}
    public CynotoRequestJalmevoUartRx_Data() : this(new Memory<byte>(new byte[9]), 0) 
    {}

   public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string indent_str = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{indent_str}header: # CynotoHeader");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat($"{(indent_str + "uart_idx:").PadRight(40)}{{0,-30}} # u8\n", hex ? $"0x{uart_idx:X2}" : uart_idx);
        sb.AppendFormat($"{(indent_str + "separation_time_us:").PadRight(40)}{{0,-30}} # u32\n", hex ? $"0x{separation_time_us:X8}" : separation_time_us);
        return sb.ToString().Trim('\n');
    }

}

public class CynotoAnswerJalmevoUartRx_Data : StructWrapper
{

    public const int SizeBits = 216;
    public const int SizeBytes = 27;
    protected override int SizeBytesLocal => SizeBytes;

    public CynotoHeaderAnsExtended header { get; }
    public byte uart_idx
    {
        get => Underlying.Span[BytePtr + 8];
        set => Underlying.Span[BytePtr + 8] = value;
    }
    public ushort left_in_fifo
    {
        // Two bytes at offsets 9 and 10 follow uart_idx, which sits at 8, the first byte past the
        // extended header.
        get => Underlying.Get<ushort>(BytePtr + 9);
        set => Underlying.Set(BytePtr + 9, (ushort)value);
    }
    public ulong ts_first_byte_us
    {
        // Offset 11 is 9 plus the two bytes of left_in_fifo, and these eight bytes run through
        // offset 18.
        get => Underlying.Get<ulong>(BytePtr + 11);
        set => Underlying.Set(BytePtr + 11, (ulong)value);
    }
    public ulong ts_last_byte_us
    {
        // Bytes 19 to 26 are the last eight, so 19 + 8 = 27 equals SizeBytes. Changing the size of
        // any earlier field shifts this offset.
        get => Underlying.Get<ulong>(BytePtr + 19);
        set => Underlying.Set(BytePtr + 19, (ulong)value);
    }

    public CynotoAnswerJalmevoUartRx_Data(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        header = new CynotoHeaderAnsExtended(underlying, bitIdx + 0*8);
    }
    public CynotoAnswerJalmevoUartRx_Data(byte[] data) : this(new Memory<byte>(data), 0) 
    {}
    /// <summary>
    /// A fresh answer is 27 zeroed bytes, so both timestamps and left_in_fifo read 0 until they are
    /// set.
    /// </summary>
    public CynotoAnswerJalmevoUartRx_Data() : this(new Memory<byte>(new byte[27]), 0) 
    {}

   public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string indent_str = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{indent_str}header: # CynotoHeaderAnsExtended");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat($"{(indent_str + "uart_idx:").PadRight(40)}{{0,-30}} # u8\n", hex ? $"0x{uart_idx:X2}" : uart_idx);
        // In hex mode each width follows the field type (X2, X4, X8 or X16), so a left_in_fifo of
        // 300 prints as 0x012C.
        sb.AppendFormat($"{(indent_str + "left_in_fifo:").PadRight(40)}{{0,-30}} # u16\n", hex ? $"0x{left_in_fifo:X4}" : left_in_fifo);
        sb.AppendFormat($"{(indent_str + "ts_first_byte_us:").PadRight(40)}{{0,-30}} # u64\n", hex ? $"0x{ts_first_byte_us:X16}" : ts_first_byte_us);
        sb.AppendFormat($"{(indent_str + "ts_last_byte_us:").PadRight(40)}{{0,-30}} # u64\n", hex ? $"0x{ts_last_byte_us:X16}" : ts_last_byte_us);
        return sb.ToString().Trim('\n');
    }

}
}
