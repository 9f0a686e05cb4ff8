using System.Text;

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
#nullable enable
namespace Util.Garvevex.main_cmds
{
    // Generated answer data struct for 'SSP_GetOnlineModeInfo'
    public class CynotoAnswerSSP_GetOnlineModeInfo_Data : StructWrapper
    {
        /// <summary>
        /// Layout in bytes: header 0-3, cfg_sha 4-23, project_hash 24-43, then scalars from 44 to
        /// 66 and one pad byte at 67, for a total of 68.
        /// </summary>
        public const int SizeBits = 544;
        public const int SizeBytes = 68;
        protected override int SizeBytesLocal => SizeBytes;

        public Util.Garvevex.main_cmds.CynotoHeader header => _header!;

        /// <summary>
        /// Configuration SHA as currently stored in
        /// the device.
        /// </summary>
        public Util.ArrayWrapper<byte> cfg_sha => _cfgSha!;

        /// <summary>
        /// Configuration/project hash as currently stored
        /// in the device.
        /// </summary>
        public Util.ArrayWrapper<byte> project_hash => _projectHash!;

        /// <summary>
        /// Pointer to current Logic MemMap.
        /// </summary>
        public uint logic_memmap_ptr
        {
            // Offset 44 comes right after the two 20-byte arrays: 4 + 20 + 20 = 44.
            get => ByteArrayExtensions.Get<uint>(Underlying, (int)(BytePtr + 44));
            set => ByteArrayExtensions.Set(Underlying, (int)(BytePtr + 44), value);
        }

        /// <summary>
        /// Size of the current Logic MemMap.
        /// </summary>
        public ushort logic_memmap_size
        {
            // From here on every field is a u16, so each offset steps by 2, from 48 up to 64.
            get => ByteArrayExtensions.Get<ushort>(Underlying, (int)(BytePtr + 48));
            set => ByteArrayExtensions.Set(Underlying, (int)(BytePtr + 48), value);
        }

        /// <summary>
        /// Storage record offset for "my data".
        /// </summary>
        public ushort storage_my_data_offset
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, (int)(BytePtr + 50));
            set => ByteArrayExtensions.Set(Underlying, (int)(BytePtr + 50), value);
        }

        /// <summary>
        /// Storage record size for "my data".
        /// </summary>
        public ushort storage_my_data_size
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, (int)(BytePtr + 52));
            set => ByteArrayExtensions.Set(Underlying, (int)(BytePtr + 52), value);
        }

        /// <summary>
        /// Storage record offset for "simpleCAN safe".
        /// </summary>
        public ushort storage_simplecan_safe_offset
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, (int)(BytePtr + 54));
            set => ByteArrayExtensions.Set(Underlying, (int)(BytePtr + 54), value);
        }

        /// <summary>
        /// Storage record size for "simpleCAN safe".
        /// </summary>
        public ushort storage_simplecan_safe_size
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, (int)(BytePtr + 56));
            set => ByteArrayExtensions.Set(Underlying, (int)(BytePtr + 56), value);
        }

        /// <summary>
        /// Storage record offset for "GMS safe".
        /// </summary>
        public ushort storage_gms_safe_offset
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, (int)(BytePtr + 58));
            set => ByteArrayExtensions.Set(Underlying, (int)(BytePtr + 58), value);
        }

        /// <summary>
        /// Storage record size for "GMS safe".
        /// </summary>
        public ushort storage_gms_safe_size
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, (int)(BytePtr + 60));
            set => ByteArrayExtensions.Set(Underlying, (int)(BytePtr + 60), value);
        }

        /// <summary>
        /// Storage record offset for "GBC safe".
        /// </summary>
        public ushort storage_gbc_safe_offset
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, (int)(BytePtr + 62));
            set => ByteArrayExtensions.Set(Underlying, (int)(BytePtr + 62), value);
        }

        /// <summary>
        /// Storage record size for "GBC safe".
        /// </summary>
        public ushort storage_gbc_safe_size
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, (int)(BytePtr + 64));
            set => ByteArrayExtensions.Set(Underlying, (int)(BytePtr + 64), value);
        }

        /// <summary>
        /// Our index as stored in <br/><seealso cref="global_state_t.simpleCAN_index" />.
        /// </summary>
        public byte my_node_index
        {
            // A single byte is read straight from the span with no conversion, at offset 66, right
            // after the last u16 at 64-65.
            get => Underlying.Span[(int)BytePtr + 66];
            set => Underlying.Span[(int)BytePtr + 66] = value;
        }

        /// <summary>
        /// The pad byte at 67 rounds the struct up to an even 68 bytes; it is shown only so it
        /// appears in printouts.
        /// </summary>
        public Util.ArrayWrapper<byte> pad1 => _pad1!;

        /// <summary>
        /// ArrayWrapper takes bit positions, unlike the byte offsets the properties use. Bit 32 is
        /// byte 4, bit 192 is byte 24 and bit 536 is byte 67, each shifted by bitIdx.
        /// </summary>
        public CynotoAnswerSSP_GetOnlineModeInfo_Data(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // header.
            _header = new Util.Garvevex.main_cmds.CynotoHeader(underlying, bitIdx);

            // cfg_sha.
            _cfgSha = new Util.ArrayWrapper<byte>(32 + bitIdx, underlying, new[] { 20 });

            // project_hash.
            _projectHash = new Util.ArrayWrapper<byte>(192 + bitIdx, underlying, new[] { 20 });

            // pad1.
            _pad1 = new Util.ArrayWrapper<byte>(536 + bitIdx, underlying, new[] { 1 });
        }

        /// <summary>
        /// Creates a zeroed 68-byte buffer: (544+7)/8 = 68.
        /// </summary>
        public CynotoAnswerSSP_GetOnlineModeInfo_Data() : this(new byte[(SizeBits + 7) / 8], 0)
        {
        }

        readonly Util.Garvevex.main_cmds.CynotoHeader _header;
        readonly Util.ArrayWrapper<byte> _cfgSha;
        readonly Util.ArrayWrapper<byte> _projectHash;
        readonly Util.ArrayWrapper<byte> _pad1;

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var sb = new StringBuilder();

            var indentStr = new string(' ', indent);

            // Member 'header': 'CynotoHeader'
            sb.AppendLine($"{indentStr}header: # CynotoHeader");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");

            // Member 'cfg_sha': 'byte'
            sb.AppendLine($"{indentStr}cfg_sha: # byte");
            // Arrays print through their own PrettyPrint, so the hex flag passes down to each
            // element.
            sb.AppendLine($"{cfg_sha.PrettyPrint(indent + 2, hex)}");

            // Member 'project_hash': 'byte'
            sb.AppendLine($"{indentStr}project_hash: # byte");
            sb.AppendLine($"{project_hash.PrettyPrint(indent + 2, hex)}");

            // Member 'logic_memmap_ptr': 'u32'
            sb.AppendFormat((indentStr + "logic_memmap_ptr:").PadRight(40) + "{0,-30}" + " # u32\n", hex ? $"0x{logic_memmap_ptr:X8}" : logic_memmap_ptr);

            // Member 'logic_memmap_size': 'u16'
            sb.AppendFormat((indentStr + "logic_memmap_size:").PadRight(40) + "{0,-30}" + " # u16\n", hex ? $"0x{logic_memmap_size:X4}" : logic_memmap_size);

            // Member 'storage_my_data_offset': 'u16'
            sb.AppendFormat((indentStr + "storage_my_data_offset:").PadRight(40) + "{0,-30}" + " # u16\n", hex ? $"0x{storage_my_data_offset:X4}" : storage_my_data_offset);

            // Member 'storage_my_data_size': 'u16'
            sb.AppendFormat((indentStr + "storage_my_data_size:").PadRight(40) + "{0,-30}" + " # u16\n", hex ? $"0x{storage_my_data_size:X4}" : storage_my_data_size);

            // Member 'storage_simplecan_safe_offset': 'u16'
            sb.AppendFormat((indentStr + "storage_simplecan_safe_offset:").PadRight(40) + "{0,-30}" + " # u16\n", hex ? $"0x{storage_simplecan_safe_offset:X4}" : storage_simplecan_safe_offset);

            // Member 'storage_simplecan_safe_size': 'u16'
            sb.AppendFormat((indentStr + "storage_simplecan_safe_size:").PadRight(40) + "{0,-30}" + " # u16\n", hex ? $"0x{storage_simplecan_safe_size:X4}" : storage_simplecan_safe_size);

            // Member 'storage_gms_safe_offset': 'u16'
            sb.AppendFormat((indentStr + "storage_gms_safe_offset:").PadRight(40) + "{0,-30}" + " # u16\n", hex ? $"0x{storage_gms_safe_offset:X4}" : storage_gms_safe_offset);

            // Member 'storage_gms_safe_size': 'u16'
            sb.AppendFormat((indentStr + "storage_gms_safe_size:").PadRight(40) + "{0,-30}" + " # u16\n", hex ? $"0x{storage_gms_safe_size:X4}" : storage_gms_safe_size);

            // Member 'storage_gbc_safe_offset': 'u16'
            sb.AppendFormat((indentStr + "storage_gbc_safe_offset:").PadRight(40) + "{0,-30}" + " # u16\n", hex ? $"0x{storage_gbc_safe_offset:X4}" : storage_gbc_safe_offset);

            // Member 'storage_gbc_safe_size': 'u16'
            sb.AppendFormat((indentStr + "storage_gbc_safe_size:").PadRight(40) + "{0,-30}" + " # u16\n", hex ? $"0x{storage_gbc_safe_size:X4}" : storage_gbc_safe_size);

            // Member 'my_node_index': 'u8'
            sb.AppendFormat((indentStr + "my_node_index:").PadRight(40) + "{0,-30}" + " # u8\n", hex ? $"0x{my_node_index:X2}" : my_node_index);

            // Member 'pad1': 'byte'
            sb.AppendLine($"{indentStr}pad1: # byte");
            sb.AppendLine($"{pad1.PrettyPrint(indent + 2, hex)}");
            // The trailing newline is removed so the caller controls line breaks.
            return sb.ToString().Trim('\n');
        }
    }
}
#nullable disable
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
