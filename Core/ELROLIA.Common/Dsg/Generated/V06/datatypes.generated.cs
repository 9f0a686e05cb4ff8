/*
 * Maps three fixed-size binary records onto a byte buffer so their fields can be read and set in
 * place: a 108-byte production record, a 42-byte config-info record and a 22-byte settings-info
 * record. Each class derives from StructWrapper. Single-byte fields index Underlying.Span at
 * BytePtr plus a fixed byte offset, and wider integers go through ByteArrayExtensions.Get and Set.
 * Byte-array fields are ArrayWrapper views, built in the constructor at a bit offset added to
 * bitIdx. A record can sit inside a larger buffer when given a Memory<byte> and a start bit, or it
 * can own a fresh zeroed buffer. PrettyPrint renders every field as an aligned text dump,
 * optionally in hex, with array dumps nested two spaces deeper.
 */
namespace ELROLIA.Common.Dsg.Generated.V06 {
    using System = global::System;
    using ELROLIA.Common.Util;
    using ByteArrayExtensions = global::Util.ByteArrayExtensions;
    using ELROLIA.Common.Framework;
    /// <summary>
    /// Byte layout: type bytes 0–2, productID 3–19, productChr 20, productSubNr 21, then seven
    /// u16/u32 fields across bytes 22–43, orgSwName 44–61, orgSwVersion 62–63, temperature 64–65,
    /// factoryName 66–83, batchNumber 84–100, humidity 101, testVersion 102–103 and crc32 104–107,
    /// filling exactly 108 bytes.
    /// </summary>
    public class ProdDataType2 : StructWrapper{
        /// <summary>
        /// Hands the fixed record length to StructWrapper instead of a length taken from the
        /// buffer.
        /// </summary>
        protected override int SizeBytesLocal => SizeBytes;
        public byte structureType {
            get => Underlying.Span[BytePtr];
            set => Underlying.Span[BytePtr] = value;
        }
        public byte trabusType1 {
            get => Underlying.Span[BytePtr + 1];
            set => Underlying.Span[BytePtr + 1] = value;
        }
        public byte trabusType2 {
            get => Underlying.Span[BytePtr + 2];
            set => Underlying.Span[BytePtr + 2] = value;
        }
        public ArrayWrapper<byte> productID { get; }
        public byte productChr {
            get => Underlying.Span[BytePtr + 20];
            set => Underlying.Span[BytePtr + 20] = value;
        }
        public byte productSubNr {
            get => Underlying.Span[BytePtr + 21];
            set => Underlying.Span[BytePtr + 21] = value;
        }
        public ushort productMainNr {
            // Multi-byte fields are decoded by ByteArrayExtensions, so their byte order is
            // whatever that helper uses; the offset is still relative to BytePtr.
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 22);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 22, value);
        }
        public ushort orgProdVersion {
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 24);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 24, value);
        }
        public ushort hwVersion {
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 26);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 26, value);
        }
        public uint purchaseOrder {
            get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 28);
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 28, value);
        }
        public uint productionDate {
            get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 32);
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 32, value);
        }
        public uint idNumber {
            get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 36);
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 36, value);
        }
        public uint serialNumber {
            get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 40);
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 40, value);
        }
        public ArrayWrapper<byte> orgSwName { get; }
        public ushort orgSwVersion {
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 62);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 62, value);
        }
        public ushort temperature {
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 64);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 64, value);
        }
        public ArrayWrapper<byte> factoryName { get; }
        public ArrayWrapper<byte> batchNumber { get; }
        public byte humidity {
            get => Underlying.Span[BytePtr + 101];
            set => Underlying.Span[BytePtr + 101] = value;
        }
        public ushort testVersion {
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 102);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 102, value);
        }
        public uint crc32 {
            get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 104);
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 104, value);
        }
        /// <summary>
        /// Array offsets are in bits, eight per byte: 24 is byte 3, 352 is byte 44, 528 is byte 66
        /// and 672 is byte 84. The bracketed length counts bytes, so productID (3 + 17) ends at
        /// byte 19, just before productChr at byte 20.
        /// </summary>
        public ProdDataType2(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx){
            productID = new ArrayWrapper<byte>(24+bitIdx, underlying, [17]);
            orgSwName = new ArrayWrapper<byte>(352+bitIdx, underlying, [18]);
            factoryName = new ArrayWrapper<byte>(528+bitIdx, underlying, [18]);
            batchNumber = new ArrayWrapper<byte>(672+bitIdx, underlying, [17]);
        }
        /// <summary>
        /// Wraps an existing array from bit 0, so writes through the properties change that array;
        /// it needs at least 108 bytes for every field to be reachable.
        /// </summary>
        public ProdDataType2(byte[] data) : this(underlying: data, bitIdx: 0 ) { }
        /// <summary>
        /// Allocates its own zero-filled buffer of SizeBytes, so every field starts at 0.
        /// </summary>
        public ProdDataType2() : this(underlying: new byte[108], bitIdx: 0 ) { }
        /// <summary>
        /// SizeBits is SizeBytes times eight: 108 × 8 = 864.
        /// </summary>
        public  const int SizeBits = 864;
        public const int SizeBytes = 108;
        /// <summary>
        /// Each scalar line pads "label:" to 40 columns, left-aligns the value in 30 more columns
        /// and appends its width tag. With hex, values are zero-padded to their width, so humidity
        /// 7 prints 0x07 and crc32 255 prints 0x000000FF.
        /// </summary>
        public override string PrettyPrint(int indent = 0, bool hex = false) {
            string indent_str = new string(' ', indent);
            var sb = new System.Text.StringBuilder();
            sb.AppendFormat((indent_str + "structureType:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{structureType:X2}" : structureType);
            sb.AppendFormat((indent_str + "trabusType1:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{trabusType1:X2}" : trabusType1);
            sb.AppendFormat((indent_str + "trabusType2:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{trabusType2:X2}" : trabusType2);
            // Array fields print a header line, then the ArrayWrapper's own dump indented two more
            // spaces.
            sb.AppendLine($"{indent_str}productID: # byte" );
            sb.AppendLine($"{productID.PrettyPrint(indent+2, hex)}" );
            sb.AppendFormat((indent_str + "productChr:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{productChr:X2}" : productChr);
            sb.AppendFormat((indent_str + "productSubNr:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{productSubNr:X2}" : productSubNr);
            sb.AppendFormat((indent_str + "productMainNr:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{productMainNr:X4}" : productMainNr);
            sb.AppendFormat((indent_str + "orgProdVersion:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{orgProdVersion:X4}" : orgProdVersion);
            sb.AppendFormat((indent_str + "hwVersion:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{hwVersion:X4}" : hwVersion);
            sb.AppendFormat((indent_str + "purchaseOrder:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{purchaseOrder:X8}" : purchaseOrder);
            sb.AppendFormat((indent_str + "productionDate:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{productionDate:X8}" : productionDate);
            sb.AppendFormat((indent_str + "idNumber:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{idNumber:X8}" : idNumber);
            sb.AppendFormat((indent_str + "serialNumber:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{serialNumber:X8}" : serialNumber);
            sb.AppendLine($"{indent_str}orgSwName: # byte" );
            sb.AppendLine($"{orgSwName.PrettyPrint(indent+2, hex)}" );
            sb.AppendFormat((indent_str + "orgSwVersion:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{orgSwVersion:X4}" : orgSwVersion);
            sb.AppendFormat((indent_str + "temperature:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{temperature:X4}" : temperature);
            sb.AppendLine($"{indent_str}factoryName: # byte" );
            sb.AppendLine($"{factoryName.PrettyPrint(indent+2, hex)}" );
            sb.AppendLine($"{indent_str}batchNumber: # byte" );
            sb.AppendLine($"{batchNumber.PrettyPrint(indent+2, hex)}" );
            sb.AppendFormat((indent_str + "humidity:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{humidity:X2}" : humidity);
            sb.AppendFormat((indent_str + "testVersion:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{testVersion:X4}" : testVersion);
            sb.AppendFormat((indent_str + "crc32:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{crc32:X8}" : crc32);
            // Trimming newlines off both ends lets a caller embed this dump with AppendLine
            // without leaving blank lines.
            return sb.ToString().Trim('\n');
        }
    }
}
namespace ELROLIA.Common.Dsg.Generated.V06 {
    using System = global::System;
    using ELROLIA.Common.Util;
    using ELROLIA.Common.Framework;
    /// <summary>
    /// Byte layout: ConfigPrefix 0–17, config_sha1 18–37, ConfigSuffix 38–41, 42 bytes in all; the
    /// constructor gives the same starts in bits (0, 144, 304).
    /// </summary>
    public class SimplifierConfigInfo : StructWrapper{
        protected override int SizeBytesLocal => SizeBytes;
        public ArrayWrapper<byte> ConfigPrefix { get; }
        public ArrayWrapper<byte> config_sha1 { get; }
        public ArrayWrapper<byte> ConfigSuffix { get; }
        public SimplifierConfigInfo(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx){
            ConfigPrefix = new ArrayWrapper<byte>(0+bitIdx, underlying, [18]);
            // Twenty bytes is the length of a SHA-1 digest.
            config_sha1 = new ArrayWrapper<byte>(144+bitIdx, underlying, [20]);
            ConfigSuffix = new ArrayWrapper<byte>(304+bitIdx, underlying, [4]);
        }
        public SimplifierConfigInfo(byte[] data) : this(underlying: data, bitIdx: 0 ) { }
        public SimplifierConfigInfo() : this(underlying: new byte[42], bitIdx: 0 ) { }
        public  const int SizeBits = 336;
        public const int SizeBytes = 42;
        public override string PrettyPrint(int indent = 0, bool hex = false) {
            string indent_str = new string(' ', indent);
            var sb = new System.Text.StringBuilder();
            // The prefix and suffix print under the labels something_1 and something_2, not under
            // their property names.
            sb.AppendLine($"{indent_str}something_1: # byte" );
            sb.AppendLine($"{ConfigPrefix.PrettyPrint(indent+2, hex)}" );
            sb.AppendLine($"{indent_str}config_sha1: # byte" );
            sb.AppendLine($"{config_sha1.PrettyPrint(indent+2, hex)}" );
            sb.AppendLine($"{indent_str}something_2: # byte" );
            sb.AppendLine($"{ConfigSuffix.PrettyPrint(indent+2, hex)}" );
            return sb.ToString().Trim('\n');
        }
    }
}
namespace ELROLIA.Common.Dsg.Generated.V06 {
    using System = global::System;
    using ELROLIA.Common.Util;
    using ELROLIA.Common.Framework;
    /// <summary>
    /// Byte layout: num_settings at 0, something_else at 1, settings_sha1 at 2–21, 22 bytes in all;
    /// bit offset 16 in the constructor is byte 2.
    /// </summary>
    public class SimplifierSettingsInfo : StructWrapper{
        protected override int SizeBytesLocal => SizeBytes;
        public byte num_settings {
            get => Underlying.Span[BytePtr];
            set => Underlying.Span[BytePtr] = value;
        }
        public byte something_else {
            get => Underlying.Span[BytePtr + 1];
            set => Underlying.Span[BytePtr + 1] = value;
        }
        public ArrayWrapper<byte> settings_sha1 { get; }
        public SimplifierSettingsInfo(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx){
            settings_sha1 = new ArrayWrapper<byte>(16+bitIdx, underlying, [20]);
        }
        public SimplifierSettingsInfo(byte[] data) : this(underlying: data, bitIdx: 0 ) { }
        public SimplifierSettingsInfo() : this(underlying: new byte[22], bitIdx: 0 ) { }
        public  const int SizeBits = 176;
        public const int SizeBytes = 22;
        public override string PrettyPrint(int indent = 0, bool hex = false) {
            string indent_str = new string(' ', indent);
            var sb = new System.Text.StringBuilder();
            sb.AppendFormat((indent_str + "num_settings:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{num_settings:X2}" : num_settings);
            sb.AppendFormat((indent_str + "something_else:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{something_else:X2}" : something_else);
            sb.AppendLine($"{indent_str}settings_sha1: # byte" );
            sb.AppendLine($"{settings_sha1.PrettyPrint(indent+2, hex)}" );
            return sb.ToString().Trim('\n');
        }
    }
}
