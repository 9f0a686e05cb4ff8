/*
 * Reads and writes a 56-byte record: a UnitInfoHeader view at offset 0, followed from byte 44 by a
 * CRC word, four single-byte fields and a serial number. Byte 44 equals UnitInfoType1's full size,
 * and both records put UnitInfoHeader at offset 0. Every property goes straight to the underlying
 * memory at BytePtr plus a fixed offset. PrettyPrint prints the header, then each scalar in layout
 * order.
 */
using System;
using System.Text;
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

#pragma warning disable CS1591

namespace ELROLIA.Common.Dsg.Generated._main
{
    // Struct wrapper for: UnitInfoType2
    public class UnitInfoType2 : StructWrapper
    {
        /// <summary>
        /// 448 bits = 56 bytes; serial_nr at 52–55 is the last field.
        /// </summary>
        public const int SizeBits = 448;
        public const int SizeBytes = 56;

        protected override int SizeBytesLocal => SizeBytes;

        public UnitInfoHeader header { get; }

        /// <summary>
        /// Four bytes at 44–47, the first after the 44-byte span that begins with the header.
        /// </summary>
        public uint prod_calib_crc
        {
            get => Underlying.Get<uint>(BytePtr + 44);
            set => Underlying.Set(BytePtr + 44, value);
        }

        /// <summary>
        /// pd_ok, hw_version, hw_variant and calib_data_type sit at bytes 48–51 and are read and
        /// written as raw span elements.
        /// </summary>
        public byte pd_ok
        {
            get => Underlying.Span[BytePtr + 48];
            set => Underlying.Span[BytePtr + 48] = value;
        }

        public byte hw_version
        {
            get => Underlying.Span[BytePtr + 49];
            set => Underlying.Span[BytePtr + 49] = value;
        }

        public byte hw_variant
        {
            get => Underlying.Span[BytePtr + 50];
            set => Underlying.Span[BytePtr + 50] = value;
        }

        public byte calib_data_type
        {
            get => Underlying.Span[BytePtr + 51];
            set => Underlying.Span[BytePtr + 51] = value;
        }

        /// <summary>
        /// Starts at 52, directly after the four single bytes, and ends the record at 56.
        /// </summary>
        public uint serial_nr
        {
            get => Underlying.Get<uint>(BytePtr + 52);
            set => Underlying.Set(BytePtr + 52, value);
        }

        public UnitInfoType2(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            header = new UnitInfoHeader(underlying, bitIdx);
        }

        public UnitInfoType2(byte[] data) : this(new Memory<byte>(data), 0) { }
        public UnitInfoType2() : this(new Memory<byte>(new byte[56]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string pad    = new string(' ', indent);
            var    sb     = new StringBuilder();
            sb.AppendLine($"{pad}header: # UnitInfoHeader");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
            // In hex mode, 32-bit fields print as eight hex digits and single bytes as two, so 7
            // prints as 0x07.
            sb.AppendFormat((pad + "prod_calib_crc:").PadRight(40) + "{0,-30} # u32\n",            hex ? $"0x{prod_calib_crc:X8}" : (object)prod_calib_crc);
            sb.AppendFormat((pad + "pd_ok:").PadRight(40) + "{0,-30} # u8\n",                      hex ? $"0x{pd_ok:X2}" : (object)pd_ok);
            sb.AppendFormat((pad + "hw_version:").PadRight(40) + "{0,-30} # u8\n",                 hex ? $"0x{hw_version:X2}" : (object)hw_version);
            sb.AppendFormat((pad + "hw_variant:").PadRight(40) + "{0,-30} # u8\n",                 hex ? $"0x{hw_variant:X2}" : (object)hw_variant);
            sb.AppendFormat((pad + "calib_data_type:").PadRight(40) + "{0,-30} # u8\n",            hex ? $"0x{calib_data_type:X2}" : (object)calib_data_type);
            sb.AppendFormat((pad + "serial_nr:").PadRight(40) + "{0,-30} # u32\n",                 hex ? $"0x{serial_nr:X8}" : (object)serial_nr);
            return sb.ToString().Trim('\n');
        }
    }
}
