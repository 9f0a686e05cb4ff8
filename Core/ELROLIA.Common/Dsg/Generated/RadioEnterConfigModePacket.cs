/*
 * Lays out a 12-byte packet over a shared buffer: a length byte, a main_type enum byte, a flags
 * enum byte and a channel byte, then two 32-bit words at offsets 4 and 8. Each property reads or
 * writes its own offset from BytePtr on every access. A packet can therefore be filled in place,
 * either over a caller's array or over the zeroed buffer of the parameterless constructor.
 * PrettyPrint shows the enums by name, or as hex bytes when hex is set.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System.Text;

namespace ELROLIA.Common.Dsg.Generated
{
    namespace _main
    {
        public class RadioEnterConfigModePacket : StructWrapper
        {
            /// <summary>
            /// The four byte fields take bytes 0 to 3 and the two uints bytes 4 to 11, 12 bytes in
            /// all.
            /// </summary>
            public const int SizeBits = 96;
            public const int SizeBytes = 12;
        
            protected override int SizeBytesLocal => SizeBytes;
        
            public byte length
            {
                // Stored as given; setting other fields does not change it.
                get { return (byte)Underlying.Span[BytePtr + 0]; }
                set { Underlying.Span[BytePtr + 0] = (byte)value; }
            }
        
            public RADIO_PKT_MAIN_TYPE main_type
            {
                // The byte read is cast to the enum; a byte with no named member stays a plain
                // number.
                get { return (RADIO_PKT_MAIN_TYPE)Underlying.Get<byte>(BytePtr + 1); }
                set { Underlying.Set<byte>(BytePtr + 1, (byte)value); }
            }
        
            public RADIO_ENTER_CFG_FLAGS enter_cfg_flags
            {
                get { return (RADIO_ENTER_CFG_FLAGS)Underlying.Get<byte>(BytePtr + 2); }
                set { Underlying.Set<byte>(BytePtr + 2, (byte)value); }
            }
        
            public byte new_channel
            {
                get { return (byte)Underlying.Span[BytePtr + 3]; }
                set { Underlying.Span[BytePtr + 3] = (byte)value; }
            }
        
            public uint id_or_nwid
            {
                get { return Underlying.Get<uint>(BytePtr + 4); }
                set { Underlying.Set<uint>(BytePtr + 4, value); }
            }
        
            public uint password
            {
                // Occupies the last four bytes, 8 to 11.
                get { return Underlying.Get<uint>(BytePtr + 8); }
                set { Underlying.Set<uint>(BytePtr + 8, value); }
            }
        
            public RadioEnterConfigModePacket(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
            {
            }
        
            /// <summary>
            /// The array is wrapped, not copied, so property writes land in it directly.
            /// </summary>
            public RadioEnterConfigModePacket(byte[] data) : this(new Memory<byte>(data), 0)
            {
            }
        
            public RadioEnterConfigModePacket () : this(new Memory<byte>(new byte[SizeBytes]), 0)
            {
            }
        
            public override string PrettyPrint(int indent = 0, bool hex = false)
            {
                string prefix = new string(' ', indent);
                var builder = new StringBuilder();
                builder.AppendFormat((prefix + "length:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{length:X2}" : length);
                // Enum fields are cast to byte for two-digit hex; without hex they print through
                // the enum's ToString.
                builder.AppendFormat((prefix + "main_type:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)main_type:X2}" : main_type);
                builder.AppendFormat((prefix + "enter_cfg_flags:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)enter_cfg_flags:X2}" : enter_cfg_flags);
                builder.AppendFormat((prefix + "new_channel:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{new_channel:X2}" : new_channel);
                builder.AppendFormat((prefix + "id_or_nwid:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{id_or_nwid:X8}" : id_or_nwid);
                builder.AppendFormat((prefix + "password:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{password:X8}" : password);
                return builder.ToString().Trim('\n');
            }
        }
    }
}
