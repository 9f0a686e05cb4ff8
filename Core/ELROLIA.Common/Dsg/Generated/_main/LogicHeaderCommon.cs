/*
 * Maps an 80-byte header layout onto a Memory<byte>. Bytes 0 to 15 hold four uint fields, the
 * 16-byte array logic_sha fills 16 to 31, two more uint fields fill 32 to 39, and ten signed
 * 32-bit fields run from 40 to 79. PrettyPrint tags those last ten as fptr32. Scalar properties
 * read and write in place at BytePtr plus a byte offset, while logic_sha is an ArrayWrapper built
 * once in the constructor over the same memory. PrettyPrint walks the fields in layout order and
 * nests the array's own output two spaces deeper.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;

public class LogicHeaderCommon : StructWrapper
{
    public const int SizeBits = 640;
    public const int SizeBytes = 80;
    /// <summary>
    /// Must stay equal to the 80 bytes the parameterless constructor allocates and to the end of
    /// main_loop at byte 79.
    /// </summary>
    protected override int SizeBytesLocal => SizeBytes;

    /// [offset: 8 * 0]
    public uint magic_val
    {
        // First four bytes of the header, read in whatever byte order Underlying.Get<uint> uses.
        get => Underlying.Get<uint>(BytePtr + 0);
        set => Underlying.Set(BytePtr + 0, value);
    }

    /// [offset: 8 * 4]
    public uint header_version
    {
        get => Underlying.Get<uint>(BytePtr + 4);
        set => Underlying.Set(BytePtr + 4, value);
    }

    /// [offset: 8 * 8]
    public uint flash_size
    {
        get => Underlying.Get<uint>(BytePtr + 8);
        set => Underlying.Set(BytePtr + 8, value);
    }

    /// [offset: 8 * 12]
    public uint flash_crc
    {
        get => Underlying.Get<uint>(BytePtr + 12);
        set => Underlying.Set(BytePtr + 12, value);
    }

    /// [offset: 8 * 16]
    public ArrayWrapper<byte> logic_sha { get; }

    /// [offset: 8 * 32]
    public uint ram_data_size
    {
        // Starts at byte 32, right after the 16 bytes of logic_sha at 16 to 31.
        get => Underlying.Get<uint>(BytePtr + 32);
        set => Underlying.Set(BytePtr + 32, value);
    }

    /// [offset: 8 * 36]
    public uint ram_data_address
    {
        get => Underlying.Get<uint>(BytePtr + 36);
        set => Underlying.Set(BytePtr + 36, value);
    }

    /// [offset: 8 * 40]
    public int init
    {
        // From here on the fields are int, not uint, so a stored value with the top bit set reads
        // back negative. In hex mode PrettyPrint's X8 still shows all 32 bits; for example, -1
        // prints as 0xFFFFFFFF.
        get => Underlying.Get<int>(BytePtr + 40);
        set => Underlying.Set(BytePtr + 40, value);
    }

    /// [offset: 8 * 44]
    public int init_main_loop
    {
        get => Underlying.Get<int>(BytePtr + 44);
        set => Underlying.Set(BytePtr + 44, value);
    }

    /// [offset: 8 * 48]
    public int init_ftick
    {
        get => Underlying.Get<int>(BytePtr + 48);
        set => Underlying.Set(BytePtr + 48, value);
    }

    /// [offset: 8 * 52]
    public int init_logic
    {
        get => Underlying.Get<int>(BytePtr + 52);
        set => Underlying.Set(BytePtr + 52, value);
    }

    /// [offset: 8 * 56]
    public int input_handling_pcb018h
    {
        // This field and the next differ only in the last letter of their names. They sit at
        // different offsets, 56 and 60.
        get => Underlying.Get<int>(BytePtr + 56);
        set => Underlying.Set(BytePtr + 56, value);
    }

    /// [offset: 8 * 60]
    public int input_handling_pcb018j
    {
        get => Underlying.Get<int>(BytePtr + 60);
        set => Underlying.Set(BytePtr + 60, value);
    }

    /// [offset: 8 * 64]
    public int copy_vars_before_ftick_00
    {
        get => Underlying.Get<int>(BytePtr + 64);
        set => Underlying.Set(BytePtr + 64, value);
    }

    /// [offset: 8 * 68]
    public int copy_vars_just_before_c2c_tx_ftick15
    {
        get => Underlying.Get<int>(BytePtr + 68);
        set => Underlying.Set(BytePtr + 68, value);
    }

    /// [offset: 8 * 72]
    public int logic
    {
        get => Underlying.Get<int>(BytePtr + 72);
        set => Underlying.Set(BytePtr + 72, value);
    }

    /// [offset: 8 * 76]
    public int main_loop
    {
        get => Underlying.Get<int>(BytePtr + 76);
        set => Underlying.Set(BytePtr + 76, value);
    }

    /// <summary>
    /// Only logic_sha needs construction here. Scalar properties need no setup because they locate
    /// their bytes on every access.
    /// </summary>
    public LogicHeaderCommon(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // ArrayWrapper takes a position in bits, not bytes. 128 + bitIdx places logic_sha 16 bytes
        // past the header start, and a count of 16 fills exactly the gap between flash_crc, which
        // ends at byte 15, and ram_data_size, which starts at byte 32.
        logic_sha = new ArrayWrapper<byte>(128 + bitIdx, underlying, 16);
    }

    public LogicHeaderCommon(byte[] data) : this(new Memory<byte>(data), 0)
    {
    }

    /// <summary>
    /// C# zero-fills the new 80-byte buffer, so every field, including all of logic_sha, starts as
    /// 0.
    /// </summary>
    public LogicHeaderCommon() : this(new Memory<byte>(new byte[80]), 0)
    {
    }

    /// <summary>
    /// Each scalar becomes one line: the label padded to 40 characters, the value in 30
    /// left-aligned columns, then its type tag. Hex mode uses X8 for every field here, since all of
    /// them are four bytes wide.
    /// </summary>
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string spaces = new string(' ', indent);
        StringBuilder sb = new StringBuilder();
        sb.AppendFormat((spaces + "magic_val:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{magic_val:X8}" : (object)magic_val);
        sb.AppendFormat((spaces + "header_version:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{header_version:X8}" : (object)header_version);
        sb.AppendFormat((spaces + "flash_size:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{flash_size:X8}" : (object)flash_size);
        sb.AppendFormat((spaces + "flash_crc:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{flash_crc:X8}" : (object)flash_crc);
        // The array gets a heading line with its element type, then its own PrettyPrint at indent
        // + 2. Its elements therefore sit under the label instead of in the 40/30 column layout.
        sb.AppendLine($"{spaces}{nameof(logic_sha)}: # byte");
        sb.AppendLine($"{logic_sha.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((spaces + "ram_data_size:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{ram_data_size:X8}" : (object)ram_data_size);
        sb.AppendFormat((spaces + "ram_data_address:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{ram_data_address:X8}" : (object)ram_data_address);
        // The fptr32 tag labels these int fields. Without hex they print as signed decimal.
        sb.AppendFormat((spaces + "init:").PadRight(40) + "{0,-30} # fptr32\n", hex ? $"0x{init:X8}" : (object)init);
        sb.AppendFormat((spaces + "init_main_loop:").PadRight(40) + "{0,-30} # fptr32\n", hex ? $"0x{init_main_loop:X8}" : (object)init_main_loop);
        sb.AppendFormat((spaces + "init_ftick:").PadRight(40) + "{0,-30} # fptr32\n", hex ? $"0x{init_ftick:X8}" : (object)init_ftick);
        sb.AppendFormat((spaces + "init_logic:").PadRight(40) + "{0,-30} # fptr32\n", hex ? $"0x{init_logic:X8}" : (object)init_logic);
        sb.AppendFormat((spaces + "input_handling_pcb018h:").PadRight(40) + "{0,-30} # fptr32\n", hex ? $"0x{input_handling_pcb018h:X8}" : (object)input_handling_pcb018h);
        sb.AppendFormat((spaces + "input_handling_pcb018j:").PadRight(40) + "{0,-30} # fptr32\n", hex ? $"0x{input_handling_pcb018j:X8}" : (object)input_handling_pcb018j);
        sb.AppendFormat((spaces + "copy_vars_before_ftick_00:").PadRight(40) + "{0,-30} # fptr32\n", hex ? $"0x{copy_vars_before_ftick_00:X8}" : (object)copy_vars_before_ftick_00);
        sb.AppendFormat((spaces + "copy_vars_just_before_c2c_tx_ftick15:").PadRight(40) + "{0,-30} # fptr32\n", hex ? $"0x{copy_vars_just_before_c2c_tx_ftick15:X8}" : (object)copy_vars_just_before_c2c_tx_ftick15);
        sb.AppendFormat((spaces + "logic:").PadRight(40) + "{0,-30} # fptr32\n", hex ? $"0x{logic:X8}" : (object)logic);
        sb.AppendFormat((spaces + "main_loop:").PadRight(40) + "{0,-30} # fptr32\n", hex ? $"0x{main_loop:X8}" : (object)main_loop);
        // Removes the newline after main_loop, so the output ends on the last field's line.
        return sb.ToString().Trim('\n');
    }
}
