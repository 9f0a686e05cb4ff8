/*
 * Lays out two fixed-size binary records over a shared Memory<byte>. The request is 4 bytes
 * holding only a CynotoHeader. The answer is 68 bytes: the header, two 20-byte arrays, a 32-bit
 * value, nine 16-bit fields, a node index byte and one pad byte. Properties and array wrappers
 * read and write the buffer itself on every access, so one buffer can be parsed from received
 * bytes or filled in before sending. Each type can be built over existing memory at a bit offset,
 * over a byte array, or over a new zeroed buffer. PrettyPrint turns the current bytes into
 * indented, YAML-like text.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System;
using System.Text;

#pragma warning disable CS8605, CS8600

////////////////////////////////////////////////

namespace ELROLIA.Common.Dsg.Generated._main 
{
    public partial class CynotoRequestSSP_GetOnlineModeInfo_Data : StructWrapper
    {
        /// <summary>
        /// 32 bits is 4 bytes, so the header fills the whole request and there are no payload
        /// fields.
        /// </summary>
        public const int SizeBits = 32; 
        public const int SizeBytes = 4; 
        /// <summary>
        /// The base class uses this to learn how many bytes the record spans.
        /// </summary>
        protected override int SizeBytesLocal => SizeBytes;
        public CynotoHeader header {get;}

        /// <summary>
        /// The header is the first field, so it starts at the same bit offset as the record. This
        /// constructor also lets the record sit inside a larger buffer.
        /// </summary>
        public CynotoRequestSSP_GetOnlineModeInfo_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) 
        {
            this.header = new CynotoHeader(underlying, bitIdx);
        }

        /// <summary>
        /// new Memory&lt;byte&gt;(data) wraps the array without copying, so setting a property
        /// changes the caller's array.
        /// </summary>
        public CynotoRequestSSP_GetOnlineModeInfo_Data(byte[] data) : this(new Memory<byte>(data), 0) 
        {
        }

        /// <summary>
        /// Creates a zero-filled buffer of exactly SizeBytes, so every field starts at 0 until it
        /// is set.
        /// </summary>
        public CynotoRequestSSP_GetOnlineModeInfo_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) 
        {
        }
    }

    public partial class CynotoRequestSSP_GetOnlineModeInfo_Data
    {
        /// <summary>
        /// Writes a "header:" label line, then the header's own text indented two more spaces.
        /// </summary>
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string s = new string(' ', indent);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine($"{s}header: # CynotoHeader");
            sb.AppendLine($"{header.PrettyPrint(indent+2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }

    public partial class CynotoAnswerSSP_GetOnlineModeInfo_Data : StructWrapper
    {
        /// <summary>
        /// 544 bits is 68 bytes: header at bits 0–31, cfg_sha at 32–191, project_hash at 192–351,
        /// logic_memmap_ptr at 352–383, nine u16 fields at 384–527, my_node_index at 528–535, and
        /// pad1 at 536–543.
        /// </summary>
        public const int SizeBits = 544; 
        public const int SizeBytes = 68; 
        protected override int SizeBytesLocal => SizeBytes;
        public CynotoHeader header {get;}
        public ArrayWrapper<byte> cfg_sha {get;}
        public ArrayWrapper<byte> project_hash {get;}
        #region uint logic_memmap_ptr BEGIN 352
            /// <summary>
            /// The bit position is divided by 8 to get a byte offset from BytePtr. Here 352/8 = 44,
            /// so the uint covers bytes 44–47 of the record.
            /// </summary>
            public uint @logic_memmap_ptr { 
                get { return Underlying.Get<uint>(BytePtr + 352/8); } 
                set { Underlying.Set(BytePtr + 352/8, (uint)value); } 
            } 
        #endregion uint logic_memmap_ptr END 384
        #region ushort logic_memmap_size BEGIN 384
            /// <summary>
            /// 384/8 = 48, so this u16 covers bytes 48–49, right after the 32-bit pointer.
            /// </summary>
            public ushort @logic_memmap_size { 
                get { return Underlying.Get<ushort>(BytePtr + 384/8); } 
                set { Underlying.Set(BytePtr + 384/8, (ushort)value); } 
            } 
        #endregion ushort logic_memmap_size END 400
        #region ushort storage_my_data_offset BEGIN 400
            /// <summary>
            /// From here on, the storage fields come in offset/size pairs of 16 bits each, so every
            /// pair takes 4 bytes.
            /// </summary>
            public ushort @storage_my_data_offset { 
                get { return Underlying.Get<ushort>(BytePtr + 400/8); } 
                set { Underlying.Set(BytePtr + 400/8, (ushort)value); } 
            } 
        #endregion ushort storage_my_data_offset END 416
        #region ushort storage_my_data_size BEGIN 416
            public ushort @storage_my_data_size { 
                get { return Underlying.Get<ushort>(BytePtr + 416/8); } 
                set { Underlying.Set(BytePtr + 416/8, (ushort)value); } 
            } 
        #endregion ushort storage_my_data_size END 432
        #region ushort storage_simplecan_safe_offset BEGIN 432
            public ushort @storage_simplecan_safe_offset { 
                get { return Underlying.Get<ushort>(BytePtr + 432/8); } 
                set { Underlying.Set(BytePtr + 432/8, (ushort)value); } 
            } 
        #endregion ushort storage_simplecan_safe_offset END 448
        #region ushort storage_simplecan_safe_size BEGIN 448
            public ushort @storage_simplecan_safe_size { 
                get { return Underlying.Get<ushort>(BytePtr + 448/8); } 
                set { Underlying.Set(BytePtr + 448/8, (ushort)value); } 
            } 
        #endregion ushort storage_simplecan_safe_size END 464
        #region ushort storage_gms_safe_offset BEGIN 464
            public ushort @storage_gms_safe_offset { 
                get { return Underlying.Get<ushort>(BytePtr + 464/8); } 
                set { Underlying.Set(BytePtr + 464/8, (ushort)value); } 
            } 
        #endregion ushort storage_gms_safe_offset END 480
        #region ushort storage_gms_safe_size BEGIN 480
            public ushort @storage_gms_safe_size { 
                get { return Underlying.Get<ushort>(BytePtr + 480/8); } 
                set { Underlying.Set(BytePtr + 480/8, (ushort)value); } 
            } 
        #endregion ushort storage_gms_safe_size END 496
        #region ushort storage_gbc_safe_offset BEGIN 496
            public ushort @storage_gbc_safe_offset { 
                get { return Underlying.Get<ushort>(BytePtr + 496/8); } 
                set { Underlying.Set(BytePtr + 496/8, (ushort)value); } 
            } 
        #endregion ushort storage_gbc_safe_offset END 512
        #region ushort storage_gbc_safe_size BEGIN 512
            public ushort @storage_gbc_safe_size { 
                get { return Underlying.Get<ushort>(BytePtr + 512/8); } 
                set { Underlying.Set(BytePtr + 512/8, (ushort)value); } 
            } 
        #endregion ushort storage_gbc_safe_size END 528
        #region byte my_node_index BEGIN 528
            /// <summary>
            /// A single byte is indexed directly in the Span at 528/8 = 66 rather than going
            /// through Get/Set.
            /// </summary>
            public byte @my_node_index { 
                get { return Underlying.Span[BytePtr + 528 / 8]; } 
                set { Underlying.Span[BytePtr + 528 / 8] = (byte)value; } 
            } 
        #endregion byte my_node_index END 536
        /// <summary>
        /// One byte at bit 536 brings the record up to its 544-bit size.
        /// </summary>
        public ArrayWrapper<byte> @pad1 {get;}

        public CynotoAnswerSSP_GetOnlineModeInfo_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) 
        {
            this.header = new CynotoHeader(underlying, bitIdx);
            // ArrayWrapper takes a bit offset with bitIdx added, while the scalar properties use
            // BytePtr plus a byte offset. 20 bytes from bit 32 end at bit 192, which is where
            // project_hash begins.
            this.cfg_sha = new ArrayWrapper<byte>(32 + bitIdx, underlying, 20); 
            this.project_hash = new ArrayWrapper<byte>(192 + bitIdx, underlying, 20); 
            // A single element covers the last byte, 536 to 544.
            var tmpSize = 1; 
            this.pad1 = new ArrayWrapper<byte>(536 + bitIdx, underlying, tmpSize); 
        }

        public CynotoAnswerSSP_GetOnlineModeInfo_Data(byte[] data) : this(new Memory<byte>(data), 0) 
        {
        }

        public CynotoAnswerSSP_GetOnlineModeInfo_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) 
        {
        }
    }

    public partial class CynotoAnswerSSP_GetOnlineModeInfo_Data
    {
        /// <summary>
        /// Each scalar line pads the label to 40 characters, left-aligns the value in 30, then adds
        /// its wire type. With hex on, the digit count matches the type width: logic_memmap_ptr
        /// 4096 prints as 0x00001000.
        /// </summary>
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string s = new string(' ', indent);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine($"{s}header: # CynotoHeader");
            sb.AppendLine($"{header.PrettyPrint(indent+2, hex)}");
            sb.AppendLine($"{s}cfg_sha: # byte");
            sb.AppendLine($"{cfg_sha.PrettyPrint(indent+2, hex)}");
            sb.AppendLine($"{s}project_hash: # byte");
            sb.AppendLine($"{project_hash.PrettyPrint(indent+2, hex)}");
            sb.AppendFormat((s + "logic_memmap_ptr:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{logic_memmap_ptr:X8}" : logic_memmap_ptr);
            sb.AppendFormat((s + "logic_memmap_size:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{logic_memmap_size:X4}" : logic_memmap_size);
            sb.AppendFormat((s + "storage_my_data_offset:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{storage_my_data_offset:X4}" : storage_my_data_offset);
            sb.AppendFormat((s + "storage_my_data_size:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{storage_my_data_size:X4}" : storage_my_data_size);
            sb.AppendFormat((s + "storage_simplecan_safe_offset:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{storage_simplecan_safe_offset:X4}" : storage_simplecan_safe_offset);
            sb.AppendFormat((s + "storage_simplecan_safe_size:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{storage_simplecan_safe_size:X4}" : storage_simplecan_safe_size);
            sb.AppendFormat((s + "storage_gms_safe_offset:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{storage_gms_safe_offset:X4}" : storage_gms_safe_offset);
            sb.AppendFormat((s + "storage_gms_safe_size:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{storage_gms_safe_size:X4}" : storage_gms_safe_size);
            sb.AppendFormat((s + "storage_gbc_safe_offset:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{storage_gbc_safe_offset:X4}" : storage_gbc_safe_offset);
            sb.AppendFormat((s + "storage_gbc_safe_size:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{storage_gbc_safe_size:X4}" : storage_gbc_safe_size);
            // X2 gives two hex digits for the single byte, for example 3 becomes 0x03.
            sb.AppendFormat((s + "my_node_index:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{my_node_index:X2}" : my_node_index);
            sb.AppendLine($"{s}pad1: # byte");
            sb.AppendLine($"{pad1.PrettyPrint(indent+2, hex)}");
            // Strips the trailing newline so a parent PrettyPrint can embed this text with its own
            // AppendLine and get no blank line.
            return sb.ToString().Trim('\n');
        }
    }
}
