#pragma warning disable 169 // "is never used"
#pragma warning disable 414
#pragma warning disable 649 // "is never assigned to"
#pragma warning disable 1591 // "missing xml comment"
#pragma warning disable 8019 // unnecessary using directive

using System;
using System.Text;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using MsgPack.Serialization;
using Util;
using static Util.StructWrapper;

namespace Util.Garvevex
{
/// <summary>
/// Enumeration defining the available flash block sizes for erase operations.<br />
/// Corresponds to size of flash block divided by 4096.
/// </summary>
public enum PDESCR_FLASH_BLK_SIZE : byte
{
    /// <summary>
    /// 4K: Standard 4KB flash block size
    /// </summary>
    FLASH_BLK_4K = 1,
    /// <summary>
    /// 32K: Standard 32KB flash block size
    /// </summary>
    FLASH_BLK_32K = 8,
    /// <summary>
    /// 64K: Standard 64KB flash block size
    /// </summary>
    FLASH_BLK_64K = 16,
}

/// <summary>
/// Flags for CAN message properties
/// </summary>
[Flags]
public enum CAN_MESSAGE_FLAGS : byte
{
    /// <summary>
    /// Use these two bits to specify what type of CAN frame to send. <br />
    /// See <see href="https://en.wikipedia.org/wiki/CAN_bus#Frame_types">CAN bus Frame Types</see> for more info.
    /// </summary>
    FORMAT_MASK   = (1 << 1) | (1 << 0),
    /// <summary>
    /// Standard CAN frame (11-bit ID)
    /// </summary>
    FORMAT_STD    = (0 << 1) | (0 << 0),
    /// <summary>
    /// Extended CAN frame (29-bit ID)
    /// </summary>
    FORMAT_EXT    = (0 << 1) | (1 << 0),
    /// <summary>
    /// Remote Transmission Request frame
    /// </summary>
    TRANSMIT_RTR  = (1 << 1) | (0 << 0),

    // reserved 0x3


    /// <summary>
    /// Show the message in debug logs
    /// </summary>
    DEBUG_PRINT   = (1 << 2),

    /// <summary>
    /// Used for incoming CAN messages.<p />
    /// Triggers a callback when we receive this message.
    /// </summary>
    CALLBACK = (1 << 3),
}
}

namespace Util.Garvevex.main_cmds
{
    /// <summary>
    /// Product information and state values for accessing existing data.
    /// </summary>
    public class ProductDescrTableHeader : StructWrapper
    {
        /// <summary> Size of this structure in bits </summary>
        public const int SizeBits = 128;
        /// <summary> Size of this structure in bytes </summary>
        public const int SizeBytes = 16;

        /// <summary> Size of this structure in bytes </summary>
        protected override int SizeBytesLocal => SizeBytes;
        // to access [key: magic]
        ///<summary>Magic header to identify PDESCR table</summary>
        public uint magic { 
            // Scalar fields are addressed in bytes from BytePtr, while nested arrays and structs
            // take bit offsets. Keep both in step when moving a field. The 16 bytes run magic
            // (0-3), major id (4-5), minor id (6-7), sw_version (8-9), sub family (10-11), data
            // size (12-13), then one byte each at 14 and 15.
            get => Underlying.Get<uint>(BytePtr + 0); 
            set => Underlying.Set(BytePtr + 0, value); 
        }
        // to access [key: sw_major_id]
        ///<summary>Software major ID</summary>
        public ushort sw_major_id { 
            get => Underlying.Get<ushort>(BytePtr + 4); 
            set => Underlying.Set(BytePtr + 4, value); 
        }
        // to access [key: sw_minor_id]
        ///<summary>Software minor ID</summary>
        public ushort sw_minor_id { 
            get => Underlying.Get<ushort>(BytePtr + 6); 
            set => Underlying.Set(BytePtr + 6, value); 
        }
        /// <summary>
        /// The field is readonly and assigned once in the constructor, so the view always points at
        /// the same bytes.
        /// </summary>
        private readonly ArrayWrapper<byte> _sw_version;
        // to access [key: sw_version]
        ///<summary>Software version description</summary>
        public ArrayWrapper<byte> sw_version => _sw_version!;
        // to access [key: cpu_type_sub_family]
        ///<summary>CPU type sub-family identifier</summary>
        public ushort cpu_type_sub_family { 
            get => Underlying.Get<ushort>(BytePtr + 10); 
            set => Underlying.Set(BytePtr + 10, value); 
        }
        // to access [key: production_data_size]
        ///<summary>Size of EXTRA(ignored) production data in 0x10 blocks for legacy/compatibility</summary>
        public ushort production_data_size { 
            // The count is in 16-byte blocks. A stored value of 3 means 48 bytes of extra
            // production data.
            get => Underlying.Get<ushort>(BytePtr + 12); 
            set => Underlying.Set(BytePtr + 12, value); 
        }
        // to access [key: cpu_type_in_family]
        ///<summary>CPU type within family</summary>
        public byte cpu_type_in_family { 
            // A single byte is read straight from the span at its byte offset, with no conversion.
            get => Underlying.Span[BytePtr + 14]; 
            set => Underlying.Span[BytePtr + 14] = value; 
        }
        // to access [key: flash_block_size]
        ///<summary>Flash block size for device flashing operations</summary>
        public PDESCR_FLASH_BLK_SIZE flash_block_size { 
            // The stored byte is the flash block size divided by 4096. A value of 16 means 16 *
            // 4096 = 65536 bytes. Casting from a byte that matches no member still succeeds and
            // yields an unnamed enum value.
            get => (PDESCR_FLASH_BLK_SIZE)Underlying.Get<byte>(BytePtr + 15); 
            set => Underlying.Set(BytePtr + 15, (byte)value); 
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ProductDescrTableHeader"/> class.
        /// </summary>
        /// <param name="underlying">The underlying bytes that store this structure.</param>
        /// <param name="bitIdx">Bit index offset for nested structures with bit-level addressing.</param>
        public ProductDescrTableHeader(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // The array's first argument is a bit offset, not a byte offset, so 64 + bitIdx places
            // sw_version at byte 8 of this header. Its 2 elements cover bytes 8 and 9, ending
            // right where cpu_type_sub_family starts at byte 10.
            _sw_version = new ArrayWrapper<byte>(64 + bitIdx, underlying, 2);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductDescrTableHeader"/> class with zeroed data
        /// </summary>
        public ProductDescrTableHeader() : this(new Memory<byte>(new byte[SizeBytes]), 0)
        {
        }

        /// <summary>
        /// Returns a pretty-printed string representation of this structure.
        /// </summary>
        /// <param name="indent">Number of spaces to indent the output.</param>
        /// <param name="hex">If true, display integer values in hexadecimal format.</param>
        /// <returns>A formatted string showing all fields and their values.</returns>
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            // Nested structures pass indent + 2, so each level of nesting shifts its labels two
            // spaces to the right.
            string prefix = new string(' ', indent);
            var sb = new StringBuilder();

            // The label is padded to a 40-character column and the value is left-aligned in a
            // 30-character column. The cast to object gives both branches of the conditional a
            // common type. With hex on, a magic of 42 prints as 0x0000002A. X8, X4 and X2 match
            // the 4-, 2- and 1-byte field widths.
            sb.AppendFormat((prefix + "magic:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{magic:X8}" : (object)magic);
            sb.AppendFormat((prefix + "sw_major_id:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{sw_major_id:X4}" : (object)sw_major_id);
            sb.AppendFormat((prefix + "sw_minor_id:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{sw_minor_id:X4}" : (object)sw_minor_id);
            // The label line carries no value. The array prints its elements on the following
            // lines, indented two more spaces.
            sb.AppendLine($"{prefix}sw_version: # byte");
            sb.AppendLine($"{sw_version.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((prefix + "cpu_type_sub_family:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{cpu_type_sub_family:X4}" : (object)cpu_type_sub_family);
            sb.AppendFormat((prefix + "production_data_size:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{production_data_size:X4}" : (object)production_data_size);
            sb.AppendFormat((prefix + "cpu_type_in_family:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{cpu_type_in_family:X2}" : (object)cpu_type_in_family);
            // Without hex, the boxed enum prints its member name, such as FLASH_BLK_4K, rather
            // than the number.
            sb.AppendFormat((prefix + "flash_block_size:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)flash_block_size:X2}" : (object)flash_block_size);

            // Only the trailing newline is removed. A parent that embeds this text with AppendLine
            // therefore gets no blank line between nested blocks.
            return sb.ToString().Trim('\n');
        }
    }
}

namespace Util.Garvevex.main_cmds
{
    /// <summary>
    /// Production metadata header. These are compiled into the MCU's binary firmware image, <br />
    /// and allow us to read out production data from the MCU.
    /// </summary>
    public class ProductionDataHeader : StructWrapper
    {
        /// <summary> Size of this structure in bits </summary>
        public const int SizeBits = 96;
        /// <summary> Size of this structure in bytes </summary>
        public const int SizeBytes = 12;

        /// <summary> Size of this structure in bytes </summary>
        protected override int SizeBytesLocal => SizeBytes;
        // to access [key: magic]
        ///<summary>Magic ID - allows us to do a linear scan through memory and find the pd_header address.</summary>
        public uint magic { 
            // The 12-byte layout runs: magic 0-3, pd_size 4-5, hw_version 6, pad 7,
            // production_date 8-11.
            get => Underlying.Get<uint>(BytePtr + 0); 
            set => Underlying.Set(BytePtr + 0, value); 
        }
        // to access [key: pd_size]
        ///<summary>Size of this struct</summary>
        public ushort pd_size { 
            // pd_size is a 2-byte field, so the largest size it can record is 65535.
            get => Underlying.Get<ushort>(BytePtr + 4); 
            set => Underlying.Set(BytePtr + 4, value); 
        }
        // to access [key: hw_version]
        ///<summary>Hardware version identifier</summary>
        public byte hw_version { 
            get => Underlying.Span[BytePtr + 6]; 
            set => Underlying.Span[BytePtr + 6] = value; 
        }
        // to access [key: pad]
        ///<summary>Padding byte for alignment</summary>
        public byte pad { 
            get => Underlying.Span[BytePtr + 7]; 
            set => Underlying.Span[BytePtr + 7] = value; 
        }
        // to access [key: production_date]
        ///<summary>Unix timestamp of when version info was recorded (format: seconds since epoch)</summary>
        public uint production_date { 
            // The value is seconds since the Unix epoch stored as an unsigned 32-bit count, so it
            // cannot hold dates before 1970.
            get => Underlying.Get<uint>(BytePtr + 8); 
            set => Underlying.Set(BytePtr + 8, value); 
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ProductionDataHeader"/> class.
        /// </summary>
        /// <param name="underlying">The underlying bytes that store this structure.</param>
        /// <param name="bitIdx">Bit index offset for nested structures with bit-level addressing.</param>
        public ProductionDataHeader(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductionDataHeader"/> class with zeroed data
        /// </summary>
        public ProductionDataHeader() : this(new Memory<byte>(new byte[SizeBytes]), 0)
        {
        }

        /// <summary>
        /// Returns a pretty-printed string representation of this structure.
        /// </summary>
        /// <param name="indent">Number of spaces to indent the output.</param>
        /// <param name="hex">If true, display integer values in hexadecimal format.</param>
        /// <returns>A formatted string showing all fields and their values.</returns>
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string prefix = new string(' ', indent);
            var sb = new StringBuilder();

            sb.AppendFormat((prefix + "magic:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{magic:X8}" : (object)magic);
            sb.AppendFormat((prefix + "pd_size:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{pd_size:X4}" : (object)pd_size);
            sb.AppendFormat((prefix + "hw_version:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{hw_version:X2}" : (object)hw_version);
            sb.AppendFormat((prefix + "pad:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{pad:X2}" : (object)pad);
            sb.AppendFormat((prefix + "production_date:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{production_date:X8}" : (object)production_date);

            // The trailing newline is trimmed so a parent's AppendLine adds exactly one line
            // break.
            return sb.ToString().Trim('\n');
        }
    }
}

namespace Util.Garvevex.main_cmds
{
    /// <summary>
    /// These arguments define how to manage a given firmware 'slot'.
    /// </summary>
    public class SmallFlasherArgs1 : StructWrapper
    {
        /// <summary> Size of this structure in bits </summary>
        public const int SizeBits = 192;
        /// <summary> Size of this structure in bytes </summary>
        public const int SizeBytes = 24;

        /// <summary> Size of this structure in bytes </summary>
        protected override int SizeBytesLocal => SizeBytes;
        // to access [key: options]
        ///<summary>Configuration options for the flash operation</summary>
        public uint options { 
            get => Underlying.Get<uint>(BytePtr + 0); 
            // The six 4-byte fields are packed back to back at offsets 0, 4, 8, 12, 16 and 20,
            // totalling 24 bytes.
            set => Underlying.Set(BytePtr + 0, value); 
        }
        // to access [key: dst]
        ///<summary>Destination address in memory where data will be erased/programmed</summary>
        public uint dst { 
            get => Underlying.Get<uint>(BytePtr + 4); 
            set => Underlying.Set(BytePtr + 4, value); 
        }
        // to access [key: data_size]
        ///<summary>Size of data to be programmed into the destination</summary>
        public uint data_size { 
            get => Underlying.Get<uint>(BytePtr + 8); 
            set => Underlying.Set(BytePtr + 8, value); 
        }
        // to access [key: erase_size]
        ///<summary>Size of memory region to be erased before programming</summary>
        public uint erase_size { 
            get => Underlying.Get<uint>(BytePtr + 12); 
            set => Underlying.Set(BytePtr + 12, value); 
        }
        // to access [key: crc_data]
        ///<summary>CRC32 checksum of the data being programmed (for verification)</summary>
        public uint crc_data { 
            get => Underlying.Get<uint>(BytePtr + 16); 
            set => Underlying.Set(BytePtr + 16, value); 
        }
        // to access [key: crc_header]
        ///<summary>CRC32 checksum of this header structure (for integrity verification)</summary>
        public uint crc_header { 
            get => Underlying.Get<uint>(BytePtr + 20); 
            set => Underlying.Set(BytePtr + 20, value); 
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="SmallFlasherArgs1"/> class.
        /// </summary>
        /// <param name="underlying">The underlying bytes that store this structure.</param>
        /// <param name="bitIdx">Bit index offset for nested structures with bit-level addressing.</param>
        public SmallFlasherArgs1(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SmallFlasherArgs1"/> class with zeroed data
        /// </summary>
        public SmallFlasherArgs1() : this(new Memory<byte>(new byte[SizeBytes]), 0)
        {
        }

        /// <summary>
        /// Returns a pretty-printed string representation of this structure.
        /// </summary>
        /// <param name="indent">Number of spaces to indent the output.</param>
        /// <param name="hex">If true, display integer values in hexadecimal format.</param>
        /// <returns>A formatted string showing all fields and their values.</returns>
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string prefix = new string(' ', indent);
            var sb = new StringBuilder();

            sb.AppendFormat((prefix + "options:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{options:X8}" : (object)options);
            sb.AppendFormat((prefix + "dst:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{dst:X8}" : (object)dst);
            sb.AppendFormat((prefix + "data_size:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{data_size:X8}" : (object)data_size);
            sb.AppendFormat((prefix + "erase_size:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{erase_size:X8}" : (object)erase_size);
            sb.AppendFormat((prefix + "crc_data:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{crc_data:X8}" : (object)crc_data);
            sb.AppendFormat((prefix + "crc_header:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{crc_header:X8}" : (object)crc_header);

            // The trailing newline is trimmed so nesting does not produce blank lines.
            return sb.ToString().Trim('\n');
        }
    }
}

namespace Util.Garvevex.main_cmds
{
    /// <summary>
    /// Firmware partition metadata header containing version and identification info
    /// </summary>
    public class UnitInfoHeader : StructWrapper
    {
        /// <summary> Size of this structure in bits </summary>
        public const int SizeBits = 352;
        /// <summary> Size of this structure in bytes </summary>
        public const int SizeBytes = 44;

        /// <summary>
        /// The field is readonly and set once in the constructor; the property returns that same
        /// instance on every access.
        /// </summary>
        private readonly ArrayWrapper<uint> _bl_hash;

        /// <summary> Size of this structure in bytes </summary>
        protected override int SizeBytesLocal => SizeBytes;
        // to access [key: magic]
        ///<summary>Magic constant to identify UNIT_INFO block in memory</summary>
        public uint magic { 
            // The 44-byte layout runs: magic 0-3, four single bytes 4-7, bl_hash 8-15, ids and
            // family 16-21, bytes 22-23, fw_start_addr 24-27, xdata size 28-29, bytes 30-31, part
            // sizes 32-35, part2 start 36-39, and special_mode 40-43.
            get => Underlying.Get<uint>(BytePtr + 0); 
            set => Underlying.Set(BytePtr + 0, value); 
        }
        // to access [key: unit_info_type]
        ///<summary>Type identifier for unit info format</summary>
        public byte unit_info_type { 
            get => Underlying.Span[BytePtr + 4]; 
            set => Underlying.Span[BytePtr + 4] = value; 
        }
        // to access [key: crc_type]
        ///<summary>CRC algorithm type used for integrity checking</summary>
        public byte crc_type { 
            get => Underlying.Span[BytePtr + 5]; 
            set => Underlying.Span[BytePtr + 5] = value; 
        }
        // to access [key: bl_type]
        ///<summary>Bootloader type identifier</summary>
        public byte bl_type { 
            get => Underlying.Span[BytePtr + 6]; 
            set => Underlying.Span[BytePtr + 6] = value; 
        }
        // to access [key: pd_plus_calib_size]
        ///<summary>Size of embedded production data and calibration data</summary>
        public byte pd_plus_calib_size { 
            get => Underlying.Span[BytePtr + 7]; 
            set => Underlying.Span[BytePtr + 7] = value; 
        }
        // to access [key: bl_hash]
        ///<summary>Hash of the bootloader for validation</summary>
        public ArrayWrapper<uint> bl_hash => _bl_hash!;
        // to access [key: src_major_id]
        ///<summary>Source software major identifier</summary>
        public ushort src_major_id { 
            get => Underlying.Get<ushort>(BytePtr + 16); 
            set => Underlying.Set(BytePtr + 16, value); 
        }
        // to access [key: src_minor_id]
        ///<summary>Source software minor identifier</summary>
        public ushort src_minor_id { 
            get => Underlying.Get<ushort>(BytePtr + 18); 
            set => Underlying.Set(BytePtr + 18, value); 
        }
        // to access [key: cpu_family]
        ///<summary>CPU family identifier</summary>
        public ushort cpu_family { 
            get => Underlying.Get<ushort>(BytePtr + 20); 
            set => Underlying.Set(BytePtr + 20, value); 
        }
        // to access [key: cpu_type_in_family]
        ///<summary>CPU type within the family</summary>
        public byte cpu_type_in_family { 
            get => Underlying.Span[BytePtr + 22]; 
            set => Underlying.Span[BytePtr + 22] = value; 
        }
        // to access [key: flags]
        ///<summary>Unit info flags and options</summary>
        public byte flags { 
            get => Underlying.Span[BytePtr + 23]; 
            // This flags byte sits right after cpu_type_in_family at byte 22 and before the
            // 4-byte-aligned fw_start_addr at byte 24.
            set => Underlying.Span[BytePtr + 23] = value; 
        }
        // to access [key: fw_start_addr]
        ///<summary>UNIT_INFO firmware start address in memory</summary>
        public uint fw_start_addr { 
            get => Underlying.Get<uint>(BytePtr + 24); 
            set => Underlying.Set(BytePtr + 24, value); 
        }
        // to access [key: bl_xdata_size_16B]
        ///<summary>Bootloader expansion data size in 16-byte blocks</summary>
        public ushort bl_xdata_size_16B { 
            // The count is in 16-byte blocks. A value of 4 means 64 bytes.
            get => Underlying.Get<ushort>(BytePtr + 28); 
            set => Underlying.Set(BytePtr + 28, value); 
        }
        // to access [key: pad]
        ///<summary>Padding byte for alignment</summary>
        public byte pad { 
            get => Underlying.Span[BytePtr + 30]; 
            set => Underlying.Span[BytePtr + 30] = value; 
        }
        // to access [key: known_keys]
        ///<summary>Bitfield indicating which unit_info fields are valid and should be used for comparisons.
        /// <br /> i.e., gray fields are not valid/supported by the design.
        /// <br /><br />
        /// 
        /// UNIT_INFO_HDR_STRUCT_VALID(structure_version, element):  (bool)(device_cpuinfo.unit_info_struct_sz >= UNIT_INFO_H_V##structure_version##_##element##_MAX_OFFSET)
        /// 
        /// ```markdown
        /// | Field                      | Field Version Introduced | Notes                    |
        /// | -------------------------  | ------------------------ | --------------------     |
        /// | magic                      | 0                        |             |
        /// | firmware_version_struct    | 0                        |             |
        /// | bootloader_version_struct  | 6                        |           |
        /// | build_num                  | 11                       |           |
        /// | cpu_family(important)      | 0                        |  Used to detect cpu family module is flashed to           |
        /// | cpu_type_in_family         | 7                        |                |
        /// | flags                      | 1                        |                |
        /// | fw_start_addr              | 9                        |                |
        /// | lcr_xdata_sz               | 11                       |                |
        /// | pad                        | 6                        |                |
        /// | test_flags                 | 3                        |                |
        /// | bl_part1_size              | 12                       |                |
        /// | bl_part2_size              | 12                       |                |
        /// | bl_part2_start             | 12                       |                |
        /// ```
        /// </summary>
        public byte known_keys { 
            // This is a single byte, so it can carry at most 8 independent bits.
            get => Underlying.Span[BytePtr + 31]; 
            set => Underlying.Span[BytePtr + 31] = value; 
        }
        // to access [key: bl_part1_size]
        ///<summary>Size of bootloader part 1 in bytes.
        /// <br /><br />
        /// NOTE: Part0 is a 16-byte header section.
        /// <br /> It holds the UNIT_INFO_HEADER.
        /// <br /><br />
        /// All four parts are treated as a single contiguous "application" by the LCR, <br />
        /// but we might intentionally leave a gap between part0 and part1 so the <br />
        /// application can store custom header data in that region.</summary>
        public ushort bl_part1_size { 
            // Part sizes are 2-byte fields, so each part can be at most 65535 bytes long.
            get => Underlying.Get<ushort>(BytePtr + 32); 
            set => Underlying.Set(BytePtr + 32, value); 
        }
        // to access [key: bl_part2_size]
        ///<summary>Size of the Part2 section of the bootloader in bytes.</summary>
        public ushort bl_part2_size { 
            get => Underlying.Get<ushort>(BytePtr + 34); 
            set => Underlying.Set(BytePtr + 34, value); 
        }
        // to access [key: bl_part2_start]
        ///<summary>Start address of the bootloader application's 'part2' region in memory.</summary>
        public uint bl_part2_start { 
            get => Underlying.Get<uint>(BytePtr + 36); 
            set => Underlying.Set(BytePtr + 36, value); 
        }
        // to access [key: special_mode]
        ///<summary>Special programming mode flags</summary>
        public uint special_mode { 
            get => Underlying.Get<uint>(BytePtr + 40); 
            set => Underlying.Set(BytePtr + 40, value); 
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="UnitInfoHeader"/> class.
        /// </summary>
        /// <param name="underlying">The underlying bytes that store this structure.</param>
        /// <param name="bitIdx">Bit index offset for nested structures with bit-level addressing.</param>
        public UnitInfoHeader(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // The bit offset 64 + bitIdx puts bl_hash at byte 8. Its 2 uint elements take bytes 8
            // to 15, which is why src_major_id begins at byte 16. Changing the element count would
            // overlap the following fields.
            _bl_hash = new ArrayWrapper<uint>(64 + bitIdx, underlying, 2);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnitInfoHeader"/> class with zeroed data
        /// </summary>
        public UnitInfoHeader() : this(new Memory<byte>(new byte[SizeBytes]), 0)
        {
        }

        /// <summary>
        /// Returns a pretty-printed string representation of this structure.
        /// </summary>
        /// <param name="indent">Number of spaces to indent the output.</param>
        /// <param name="hex">If true, display integer values in hexadecimal format.</param>
        /// <returns>A formatted string showing all fields and their values.</returns>
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string prefix = new string(' ', indent);
            var sb = new StringBuilder();

            sb.AppendFormat((prefix + "magic:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{magic:X8}" : (object)magic);
            sb.AppendFormat((prefix + "unit_info_type:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{unit_info_type:X2}" : (object)unit_info_type);
            sb.AppendFormat((prefix + "crc_type:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{crc_type:X2}" : (object)crc_type);
            sb.AppendFormat((prefix + "bl_type:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{bl_type:X2}" : (object)bl_type);
            sb.AppendFormat((prefix + "pd_plus_calib_size:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{pd_plus_calib_size:X2}" : (object)pd_plus_calib_size);
            // The label line carries no value. The array prints its elements on the following
            // lines, indented two more spaces.
            sb.AppendLine($"{prefix}bl_hash: # uint");
            sb.AppendLine($"{bl_hash.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((prefix + "src_major_id:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{src_major_id:X4}" : (object)src_major_id);
            sb.AppendFormat((prefix + "src_minor_id:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{src_minor_id:X4}" : (object)src_minor_id);
            sb.AppendFormat((prefix + "cpu_family:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{cpu_family:X4}" : (object)cpu_family);
            sb.AppendFormat((prefix + "cpu_type_in_family:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{cpu_type_in_family:X2}" : (object)cpu_type_in_family);
            sb.AppendFormat((prefix + "flags:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{flags:X2}" : (object)flags);
            sb.AppendFormat((prefix + "fw_start_addr:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{fw_start_addr:X8}" : (object)fw_start_addr);
            sb.AppendFormat((prefix + "bl_xdata_size_16B:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{bl_xdata_size_16B:X4}" : (object)bl_xdata_size_16B);
            sb.AppendFormat((prefix + "pad:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{pad:X2}" : (object)pad);
            sb.AppendFormat((prefix + "known_keys:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{known_keys:X2}" : (object)known_keys);
            sb.AppendFormat((prefix + "bl_part1_size:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{bl_part1_size:X4}" : (object)bl_part1_size);
            sb.AppendFormat((prefix + "bl_part2_size:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{bl_part2_size:X4}" : (object)bl_part2_size);
            sb.AppendFormat((prefix + "bl_part2_start:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{bl_part2_start:X8}" : (object)bl_part2_start);
            sb.AppendFormat((prefix + "special_mode:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{special_mode:X8}" : (object)special_mode);

            // The trailing newline is trimmed so nesting does not produce blank lines.
            return sb.ToString().Trim('\n');
        }
    }
}

namespace Util.Garvevex.main_cmds
{
    /// <summary>
    /// CAN message payload with multiple access modes for different data sizes.
    /// </summary>
    public class CAN_Payload : StructWrapper
    {
        /// <summary> Size of this structure in bits </summary>
        public const int SizeBits = 64;
        /// <summary> Size of this structure in bytes </summary>
        public const int SizeBytes = 8;

        private readonly ArrayWrapper<uint> _u32;
        // to access [key: u32]
        ///<summary>32-bit word access to payload data.</summary>
        public ArrayWrapper<uint> u32 => _u32!;
        /// <summary>
        /// The view is created once in the constructor and aliases the same bytes as u32 and u8.
        /// </summary>
        private readonly ArrayWrapper<ushort> _u16;
        // to access [key: u16]
        ///<summary>16-bit half-word access to payload data.</summary>
        public ArrayWrapper<ushort> u16 => _u16!;
        private readonly ArrayWrapper<byte> _u8;
        // to access [key: u8]
        ///<summary>Byte-level access to payload data.</summary>
        public ArrayWrapper<byte> u8 => _u8!;
        /// <summary> Size of this structure in bytes </summary>
        protected override int SizeBytesLocal => 8;
        /// <summary>
        /// Initializes a new instance of the <see cref="CAN_Payload"/> class.
        /// </summary>
        /// <param name="underlying">The underlying bytes that store this structure.</param>
        /// <param name="bitIdx">Bit index offset for nested structures with bit-level addressing.</param>
        public CAN_Payload(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // All three arrays start at the same bit offset and cover the same 8 bytes: 2 x 4, 4 x
            // 2 and 8 x 1. Writing through u32, u16 or u8 therefore changes what the other two
            // read. They are views of one payload, not separate fields.
            _u32 = new ArrayWrapper<uint>(bitIdx, underlying, 2);
            _u16 = new ArrayWrapper<ushort>(bitIdx, underlying, 4);
            _u8 = new ArrayWrapper<byte>(bitIdx, underlying, 8);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CAN_Payload"/> class with zeroed data
        /// </summary>
        public CAN_Payload() : this(new Memory<byte>(new byte[SizeBytes]), 0)
        {
        }

        /// <summary>
        /// Returns a pretty-printed string representation of this structure.
        /// </summary>
        /// <param name="indent">Number of spaces to indent the output.</param>
        /// <param name="hex">If true, display integer values in hexadecimal format.</param>
        /// <returns>A formatted string showing all fields and their values.</returns>
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string prefix = new string(' ', indent);
            var sb = new StringBuilder();

            // All three overlapping views are printed, so the same 8 payload bytes appear three
            // times in the output.
            sb.AppendLine($"{prefix}u32: # uint");
            sb.AppendLine($"{u32.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{prefix}u16: # ushort");
            sb.AppendLine($"{u16.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{prefix}u8: # byte");
            sb.AppendLine($"{u8.PrettyPrint(indent + 2, hex)}");

            // The trailing newline is trimmed so nesting does not produce blank lines.
            return sb.ToString().Trim('\n');
        }
    }
}

namespace Util.Garvevex.main_cmds
{
    /// <summary>
    /// Transfer state structure containing both outbound and inbound transfer states
    /// </summary>
    public class CAN_Cfg_XferState : StructWrapper
    {
        /// <summary> Size of this structure in bits </summary>
        public const int SizeBits = 256;
        /// <summary> Size of this structure in bytes </summary>
        public const int SizeBytes = 32;

        /// <summary>
        /// Both child views are built once over the parent's memory, so writes through them land in
        /// the parent's bytes.
        /// </summary>
        private readonly CAN_Cfg_OutXferState _outxfer;
        // to access [key: outxfer]
        ///<summary>Outbound transfer state information</summary>
        public CAN_Cfg_OutXferState outxfer => _outxfer!;
        private readonly CAN_Cfg_InXferState _inxfer;
        // to access [key: inxfer]
        ///<summary>Inbound transfer state information</summary>
        public CAN_Cfg_InXferState inxfer => _inxfer!;
        /// <summary> Size of this structure in bytes </summary>
        protected override int SizeBytesLocal => SizeBytes;
        /// <summary>
        /// Initializes a new instance of the <see cref="CAN_Cfg_XferState"/> class.
        /// </summary>
        /// <param name="underlying">The underlying bytes that store this structure.</param>
        /// <param name="bitIdx">Bit index offset for nested structures with bit-level addressing.</param>
        public CAN_Cfg_XferState(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // outxfer starts at this structure's own offset. inxfer is placed 128 bits, or 16
            // bytes, later, so the pair fills the 32 bytes of SizeBytes.
            _outxfer = new CAN_Cfg_OutXferState(underlying, bitIdx);
            _inxfer = new CAN_Cfg_InXferState(underlying, 128 + bitIdx);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CAN_Cfg_XferState"/> class with zeroed data
        /// </summary>
        public CAN_Cfg_XferState() : this(new Memory<byte>(new byte[SizeBytes]), 0)
        {
        }

        /// <summary>
        /// Returns a pretty-printed string representation of this structure.
        /// </summary>
        /// <param name="indent">Number of spaces to indent the output.</param>
        /// <param name="hex">If true, display integer values in hexadecimal format.</param>
        /// <returns>A formatted string showing all fields and their values.</returns>
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string prefix = new string(' ', indent);
            var sb = new StringBuilder();

            // Each child prints its own fields with two extra spaces of indent beneath its label
            // line.
            sb.AppendLine($"{prefix}outxfer: # CAN_Cfg_OutXferState");
            sb.AppendLine($"{outxfer.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{prefix}inxfer: # CAN_Cfg_InXferState");
            sb.AppendLine($"{inxfer.PrettyPrint(indent + 2, hex)}");

            // The trailing newline is trimmed so nesting does not produce blank lines.
            return sb.ToString().Trim('\n');
        }
    }
}

namespace Util.Garvevex.main_cmds
{
    /// <summary>
    /// CAN message structure with payload, ID, flags, and length information
    /// </summary>
    public class CAN_Message : StructWrapper
    {
        /// <summary> Size of this structure in bits </summary>
        public const int SizeBits = 128;
        /// <summary> Size of this structure in bytes </summary>
        public const int SizeBytes = 16;

        /// <summary>
        /// The payload view wraps the first 8 bytes of this message's buffer, not a separate copy.
        /// </summary>
        private readonly CAN_Payload _payload;
        // to access [key: payload]
        ///<summary>8-byte CAN message payload data</summary>
        public CAN_Payload payload => _payload!;
        // to access [key: can_id]
        ///<summary>CAN arbitration identifier (11-bit standard or 29-bit extended)</summary>
        public uint can_id { 
            // can_id holds up to 29 significant bits for extended frames or 11 for standard ones.
            // The whole 4-byte word is stored, and this accessor does not mask the value.
            get => Underlying.Get<uint>(BytePtr + 8); 
            set => Underlying.Set(BytePtr + 8, value); 
        }
        // to access [key: flags]
        ///<summary>Message transmission flags and options</summary>
        public CAN_MESSAGE_FLAGS flags { 
            // Only the low byte is stored. The lowest two bits form a frame-format field selected
            // with FORMAT_MASK, and the other bits are independent flags.
            get => (CAN_MESSAGE_FLAGS)Underlying.Get<byte>(BytePtr + 12); 
            set => Underlying.Set(BytePtr + 12, (byte)value); 
        }
        // to access [key: is_valid]
        ///<summary>Flag indicating if this message structure contains valid data</summary>
        public byte is_valid { 
            // is_valid is a raw byte, so any nonzero value reads back unchanged. The accessor does
            // not normalise it to 0 or 1.
            get => Underlying.Span[BytePtr + 13]; 
            set => Underlying.Span[BytePtr + 13] = value; 
        }
        // to access [key: length]
        ///<summary>Number of valid bytes in the payload (0-8)</summary>
        public byte length { 
            // The payload is 8 bytes, so only values 0 to 8 map onto payload bytes. The setter
            // accepts any byte.
            get => Underlying.Span[BytePtr + 14]; 
            set => Underlying.Span[BytePtr + 14] = value; 
        }
        /// <summary>
        /// The pad view is a one-element array covering only the last byte of the message.
        /// </summary>
        private readonly ArrayWrapper<byte> _pad;
        // to access [key: pad]
        ///<summary>Padding bytes for structure alignment</summary>
        public ArrayWrapper<byte> pad => _pad!;
        /// <summary> Size of this structure in bytes </summary>
        protected override int SizeBytesLocal => SizeBytes;
        /// <summary>
        /// Initializes a new instance of the <see cref="CAN_Message"/> class.
        /// </summary>
        /// <param name="underlying">The underlying bytes that store this structure.</param>
        /// <param name="bitIdx">Bit index offset for nested structures with bit-level addressing.</param>
        public CAN_Message(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // The payload shares the message's starting offset and fills bytes 0-7. can_id begins
            // at byte 8 right after it.
            _payload = new CAN_Payload(underlying, bitIdx);
            // The bit offset 120 + bitIdx is byte 15, and the single pad byte completes the
            // 16-byte message after length at byte 14.
            _pad = new ArrayWrapper<byte>(120 + bitIdx, underlying, 1);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CAN_Message"/> class with zeroed data
        /// </summary>
        public CAN_Message() : this(new Memory<byte>(new byte[SizeBytes]), 0)
        {
        }

        /// <summary>
        /// Returns a pretty-printed string representation of this structure.
        /// </summary>
        /// <param name="indent">Number of spaces to indent the output.</param>
        /// <param name="hex">If true, display integer values in hexadecimal format.</param>
        /// <returns>A formatted string showing all fields and their values.</returns>
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string prefix = new string(' ', indent);
            var sb = new StringBuilder();

            sb.AppendLine($"{prefix}payload: # CAN_Payload");
            sb.AppendLine($"{payload.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((prefix + "can_id:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{can_id:X8}" : (object)can_id);
            sb.AppendFormat((prefix + "flags:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)flags:X2}" : (object)flags);
            sb.AppendFormat((prefix + "is_valid:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{is_valid:X2}" : (object)is_valid);
            sb.AppendFormat((prefix + "length:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{length:X2}" : (object)length);
            sb.AppendLine($"{prefix}pad: # byte");
            sb.AppendLine($"{pad.PrettyPrint(indent + 2, hex)}");

            // The trailing newline is trimmed so nesting does not produce blank lines.
            return sb.ToString().Trim('\n');
        }
    }
}
