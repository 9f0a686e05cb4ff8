/*
 * Gives typed views over several fixed-size command packets, each pairing a request or answer
 * command class with a data class that lays out its bytes. A data class wraps a Memory<byte> and a
 * bit index. It builds a header view from that same memory and bit index, and its properties read
 * or write each field directly in the buffer at a fixed byte offset past BytePtr. A command class
 * creates a default data instance backed by a new zero-filled buffer, then its constructor writes
 * the header's length and cmd fields. A newly built packet therefore already carries its size and
 * command number. PrettyPrint on each data class renders the header as a nested block, then one
 * aligned line per field, in decimal or hex.
 */
using System;
using System.Text;

namespace Util.Garvevex.main_cmds
{
    #region Commands
    /// <summary>
    /// Answer packet for command 48. Header and PktData both hand the base class the current Data
    /// instance, so everything the base sees lives in that one buffer.
    /// </summary>
    public class CynotoAnswerReadSettingsBasicInfo : Structs.CynotoAnsBase
    {
        public new const string NAME = "ReadSettingsBasicInfo";
        /// <summary>
        /// Id below returns the literal 48 instead of ID, and the constructor writes 48 again.
        /// These three values must be changed together or the name, the reported id and the
        /// header's cmd byte will disagree.
        /// </summary>
        public new const ushort ID = 48;
        public override String Name {get {return NAME ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String Util.Garvevex.main_cmds.CynotoAnswerReadSettingsBasicInfo::Name()' is null.");}}
        public override ushort Id {get {return 48;}}
        
        /// <summary>
        /// Field initializers run before the constructor body, so Data already holds a 12-byte
        /// zeroed buffer when the constructor stamps the header.
        /// </summary>
        private CynotoAnswerReadSettingsBasicInfo_Data pr = new CynotoAnswerReadSettingsBasicInfo_Data();
        public CynotoAnswerReadSettingsBasicInfo_Data Data { get { return pr ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoAnswerReadSettingsBasicInfo_Data Util.Garvevex.main_cmds.CynotoAnswerReadSettingsBasicInfo::Data()' is null.");}
            // Only the instance created here gets length and cmd from the constructor. An instance
            // assigned through this setter keeps whatever its own header bytes already contain.
            set { if (value == null) throw new ArgumentNullException(nameof(value),"[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoAnswerReadSettingsBasicInfo_Data Util.Garvevex.main_cmds.CynotoAnswerReadSettingsBasicInfo::Data()' to null."); pr = value; }
        }

        public CynotoAnswerReadSettingsBasicInfo() {
            // The header's length field takes a byte, so the cast keeps only the low 8 bits of
            // Data.Size.
            Data.header.length = (byte)Data.Size;
            // Writes the command number through the header view, which was built from Data's
            // memory, so the value ends up in the packet bytes and not in a separate copy.
            Data.header.cmd = 48;
        }
        
        /// <summary>
        /// Reads through Data on every call, so after the Data setter swaps instances this returns
        /// the new instance's header.
        /// </summary>
        public override CynotoHeader Header { get { return Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoAnswerReadSettingsBasicInfo::Header()' is null."); } }
        protected override StructWrapper PktData { get { return Data; } }
        
    }

    /// <summary>
    /// Request layout for command 48: the header occupies bytes 0 to 3 and settings_collection_idx
    /// byte 4. That gives 5 bytes, and SizeBits 40 is 5 × 8.
    /// </summary>
    public class CynotoRequestReadSettingsBasicInfo_Data : StructWrapper
    {
        public const int SizeBits = 40;
        public const int SizeBytes = 5;
        
        private readonly CynotoHeader ps;
        public CynotoHeader header { get { return ps ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoRequestReadSettingsBasicInfo_Data::header()' is null."); } }
        /// <summary>
        /// Offset 4 assumes CynotoHeader occupies exactly bytes 0 to 3. Every offset in this file
        /// depends on that size.
        /// </summary>
        public byte settings_collection_idx { get { return Underlying.Span[BytePtr + 4]; } set { Underlying.Span[BytePtr + 4] = value; } }
        
        /// <summary>
        /// The header is built from the same memory and bit index as this struct, so its bytes
        /// overlap the first bytes of the struct and the field offsets below start after it.
        /// </summary>
        public CynotoRequestReadSettingsBasicInfo_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
            ps = new CynotoHeader( underlying, bitIdx );
        }
        /// <summary>
        /// Allocates exactly SizeBytes zeroed bytes at bit 0. A smaller buffer would make
        /// settings_collection_idx index past the end of the span.
        /// </summary>
        public CynotoRequestReadSettingsBasicInfo_Data() : this(new Memory<byte>(new byte[5]), 0) {
        }
        
        /// <summary>
        /// Returns the literal 5 instead of SizeBytes; it must stay equal to SizeBytes and to the
        /// buffer length in the default constructor.
        /// </summary>
        protected override int SizeBytesLocal => 5;

        /// <summary>
        /// Prints the nested header at indent + 2, then each field label padded to 0x28 (40)
        /// columns and its value left-aligned in 30, followed by a type tag.
        /// </summary>
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var prefix = new string(' ', indent);
            var sb = new StringBuilder();
            sb.AppendLine($"{prefix}header:{" "}# {nameof(CynotoHeader)}");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
            // With indent 0 and settings_collection_idx = 5, this prints
            // "settings_collection_idx:" padded to 40 characters, then "5" padded to 30, then " #
            // u8". In hex mode the value reads "0x05", since X2 always gives two digits.
            sb.AppendFormat((prefix + "settings_collection_idx:").PadRight(0x28) + "{0,-30}" + " # u8\n", hex ? $"0x{this.settings_collection_idx:X2}" : this.settings_collection_idx);
            // Trim('\n') strips leading and trailing '\n' characters, so the block ends without a
            // newline and the caller decides the line break, as these methods do when they nest
            // header with AppendLine.
            return sb.ToString().Trim('\n') ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.String Util.Garvevex.main_cmds.CynotoRequestReadSettingsBasicInfo_Data::PrettyPrint(System.Int32,System.Boolean)' is null.");
        }
    }

    /// <summary>
    /// Answer layout for command 48, 12 bytes: header 0–3, settings_collection_idx 4, num_blocks 5,
    /// num_settings_collections 6, pad 7, and the 32-bit settings_union_ptr at 8–11. 12 × 8 gives
    /// SizeBits 96.
    /// </summary>
    public class CynotoAnswerReadSettingsBasicInfo_Data : StructWrapper
    {
        public const int SizeBits = 96;
        public const int SizeBytes = 12;
        
        private readonly CynotoHeader pt;
        public CynotoHeader header { get { return pt ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoAnswerReadSettingsBasicInfo_Data::header()' is null."); } }
        public byte settings_collection_idx { get { return Underlying.Span[BytePtr + 4]; } set { Underlying.Span[BytePtr + 4] = value; } }
        public byte num_blocks { get { return Underlying.Span[BytePtr + 5]; } set { Underlying.Span[BytePtr + 5] = value; } }
        public byte num_settings_collections { get { return Underlying.Span[BytePtr + 6]; } set { Underlying.Span[BytePtr + 6] = value; } }
        /// <summary>
        /// The padding byte is exposed like any other field, so it can be read, written and
        /// printed, and its value is not forced to zero after construction.
        /// </summary>
        public byte pad { get { return Underlying.Span[BytePtr + 7]; } set { Underlying.Span[BytePtr + 7] = value; } }
        /// <summary>
        /// Stored as a signed int across bytes 8 to 11, read and written with Get&lt;int&gt; and
        /// Set at that offset.
        /// </summary>
        public int settings_union_ptr { get { return Underlying.Get<int>( BytePtr + 8 ); } set { Underlying.Set( BytePtr + 8, value ); } }
        
        public CynotoAnswerReadSettingsBasicInfo_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
            pt = new CynotoHeader( underlying, bitIdx );
        }
        public CynotoAnswerReadSettingsBasicInfo_Data() : this(new Memory<byte>(new byte[12]), 0) {
        }
        
        /// <summary>
        /// Returns SizeBytes, so this stays in step with the constant, unlike the request struct
        /// that repeats the literal.
        /// </summary>
        protected override int SizeBytesLocal => SizeBytes;

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var prefix = new string(' ', indent);
            var sb = new StringBuilder();
            sb.AppendLine($"{prefix}header:{" "}# {nameof(CynotoHeader)}");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((prefix + "settings_collection_idx:").PadRight(0x28) + "{0,-30}" + " # u8\n", hex ? $"0x{this.settings_collection_idx:X2}" : this.settings_collection_idx);
            sb.AppendFormat((prefix + "num_blocks:").PadRight(0x28) + "{0,-30}" + " # u8\n", hex ? $"0x{this.num_blocks:X2}" : this.num_blocks);
            sb.AppendFormat((prefix + "num_settings_collections:").PadRight(0x28) + "{0,-30}" + " # u8\n", hex ? $"0x{this.num_settings_collections:X2}" : this.num_settings_collections);
            sb.AppendFormat((prefix + "pad:").PadRight(0x28) + "{0,-30}" + " # u8\n", hex ? $"0x{this.pad:X2}" : this.pad);
            // X8 on a signed int prints its two's-complement bits. A value of -1 shows as
            // 0xFFFFFFFF in hex but as -1 in decimal.
            sb.AppendFormat((prefix + "settings_union_ptr:").PadRight(0x28) + "{0,-30}" + " # ptr32\n", hex ? $"0x{this.settings_union_ptr:X8}" : this.settings_union_ptr);
            return sb.ToString().Trim('\n') ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.String Util.Garvevex.main_cmds.CynotoAnswerReadSettingsBasicInfo_Data::PrettyPrint(System.Int32,System.Boolean)' is null.");
        }
    }

    /// <summary>
    /// Request for command 12288. Its data holds only the 4-byte header, so this packet carries no
    /// payload beyond length and cmd.
    /// </summary>
    public class CynotoRequestReadYaml : Structs.CynotoReqBase
    {
        public new const string NAME = "ReadYaml";
        public new const ushort ID = 12288;
        public override String Name {get {return NAME ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String Util.Garvevex.main_cmds.CynotoRequestReadYaml::Name()' is null.");}}
        public override ushort Id {get {return 12288;}}
        
        private CynotoRequestReadYaml_Data pu = new CynotoRequestReadYaml_Data();
        public CynotoRequestReadYaml_Data Data { get { return pu ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoRequestReadYaml_Data Util.Garvevex.main_cmds.CynotoRequestReadYaml::Data()' is null.");}
            set { if (value == null) throw new ArgumentNullException(nameof(value),"[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoRequestReadYaml_Data Util.Garvevex.main_cmds.CynotoRequestReadYaml::Data()' to null."); pu = value; }
        }

        public CynotoRequestReadYaml() {
            Data.header.length = (byte)Data.Size;
            Data.header.cmd = 12288;
        }
        
        public override CynotoHeader Header { get { return Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoRequestReadYaml::Header()' is null."); } }
        protected override StructWrapper PktData { get { return Data; } }
        
    }

    /// <summary>
    /// Answer for command 12289, one above the request's 12288. It derives from CynotoAnsBaseExt
    /// and uses the extended answer header instead of CynotoHeader.
    /// </summary>
    public class CynotoAnswerReadYaml : Structs.CynotoAnsBaseExt
    {
        public new const string NAME = "ReadYaml";
        public new const ushort ID = 12289;
        public override String Name {get {return NAME ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String Util.Garvevex.main_cmds.CynotoAnswerReadYaml::Name()' is null.");}}
        public override ushort Id {get {return 12289;}}
        
        private CynotoAnswerReadYaml_Data pv = new CynotoAnswerReadYaml_Data();
        public CynotoAnswerReadYaml_Data Data { get { return pv ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoAnswerReadYaml_Data Util.Garvevex.main_cmds.CynotoAnswerReadYaml::Data()' is null.");}
            set { if (value == null) throw new ArgumentNullException(nameof(value),"[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoAnswerReadYaml_Data Util.Garvevex.main_cmds.CynotoAnswerReadYaml::Data()' to null."); pv = value; }
        }

        /// <summary>
        /// Length and cmd are written through the extended header view, which is built from the
        /// same 8-byte buffer as Data.
        /// </summary>
        public CynotoAnswerReadYaml() {
            Data.header.length = (byte)Data.Size;
            Data.header.cmd = 12289;
        }
        
        /// <summary>
        /// This override returns the extended header type, matching the CynotoAnsBaseExt base.
        /// </summary>
        public override CynotoHeaderAnsExtended Header { get { return Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeaderAnsExtended Util.Garvevex.main_cmds.CynotoAnswerReadYaml::Header()' is null."); } }
        protected override StructWrapper PktData { get { return Data; } }
        
    }

    /// <summary>
    /// Header-only layout: SizeBytes 4 matches the header's bytes 0 to 3 and no field follows them.
    /// </summary>
    public class CynotoRequestReadYaml_Data : StructWrapper
    {
        public const int SizeBits = 32;
        public const int SizeBytes = 4;
        
        private readonly CynotoHeader pw;
        public CynotoHeader header { get { return pw ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoRequestReadYaml_Data::header()' is null."); } }
        
        public CynotoRequestReadYaml_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
            pw = new CynotoHeader( underlying, bitIdx );
        }
        /// <summary>
        /// Allocates 4 zeroed bytes at bit 0, exactly the header, so after construction only length
        /// and cmd hold nonzero values.
        /// </summary>
        public CynotoRequestReadYaml_Data() : this(new Memory<byte>(new byte[4]), 0) {
        }
        
        protected override int SizeBytesLocal => 4;

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var prefix = new string(' ', indent);
            var sb = new StringBuilder();
            sb.AppendLine($"{prefix}header:{" "}# {nameof(CynotoHeader)}");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
            // With no fields after the header, the output is just the header line and the nested
            // header block.
            return sb.ToString().Trim('\n') ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.String Util.Garvevex.main_cmds.CynotoRequestReadYaml_Data::PrettyPrint(System.Int32,System.Boolean)' is null.");
        }
    }

    /// <summary>
    /// Eight-byte layout that exposes only the extended header view and defines no field after it.
    /// </summary>
    public class CynotoAnswerReadYaml_Data : StructWrapper
    {
        public const int SizeBits = 64;
        public const int SizeBytes = 8;
        
        private readonly CynotoHeaderAnsExtended px;
        public CynotoHeaderAnsExtended header { get { return px ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeaderAnsExtended Util.Garvevex.main_cmds.CynotoAnswerReadYaml_Data::header()' is null."); } }
        
        public CynotoAnswerReadYaml_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
            // The extended header is built from the same memory and bit index as the struct, so it
            // reads the first bytes of the answer packet.
            px = new CynotoHeaderAnsExtended( underlying, bitIdx );
        }
        public CynotoAnswerReadYaml_Data() : this(new Memory<byte>(new byte[8]), 0) {
        }
        
        protected override int SizeBytesLocal => 8;

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var prefix = new string(' ', indent);
            var sb = new StringBuilder();
            // The label uses nameof(CynotoHeaderAnsExtended), so the printed type tag follows the
            // header type used here.
            sb.AppendLine($"{prefix}header:{" "}# {nameof(CynotoHeaderAnsExtended)}");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
            return sb.ToString().Trim('\n') ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.String Util.Garvevex.main_cmds.CynotoAnswerReadYaml_Data::PrettyPrint(System.Int32,System.Boolean)' is null.");
        }
    }

    /// <summary>
    /// Request for command 8. Its answer class below also uses 8, whereas the ReadYaml and
    /// SSP_CANRx answers use the request number plus one.
    /// </summary>
    public class CynotoRequestReset : Structs.CynotoReqBase
    {
        public new const string NAME = "Reset";
        public new const ushort ID = 8;
        public override String Name {get {return NAME ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String Util.Garvevex.main_cmds.CynotoRequestReset::Name()' is null.");}}
        public override ushort Id {get {return 8;}}
        
        private CynotoRequestReset_Data py = new CynotoRequestReset_Data();
        public CynotoRequestReset_Data Data { get { return py ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoRequestReset_Data Util.Garvevex.main_cmds.CynotoRequestReset::Data()' is null.");}
            set { if (value == null) throw new ArgumentNullException(nameof(value),"[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoRequestReset_Data Util.Garvevex.main_cmds.CynotoRequestReset::Data()' to null."); py = value; }
        }

        public CynotoRequestReset() {
            // Data.Size for this request covers header, magic and reset_magic, and the byte cast
            // keeps its low 8 bits.
            Data.header.length = (byte)Data.Size;
            Data.header.cmd = 8;
        }
        
        public override CynotoHeader Header { get { return Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoRequestReset::Header()' is null."); } }
        protected override StructWrapper PktData { get { return Data; } }
        
    }

    /// <summary>
    /// Answer for command 8, sharing that number with the request. Name and Id alone therefore do
    /// not distinguish the two directions; only the class does.
    /// </summary>
    public class CynotoAnswerReset : Structs.CynotoAnsBase
    {
        public new const string NAME = "Reset";
        public new const ushort ID = 8;
        public override String Name {get {return NAME ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String Util.Garvevex.main_cmds.CynotoAnswerReset::Name()' is null.");}}
        public override ushort Id {get {return 8;}}
        
        private CynotoAnswerReset_Data pz = new CynotoAnswerReset_Data();
        public CynotoAnswerReset_Data Data { get { return pz ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoAnswerReset_Data Util.Garvevex.main_cmds.CynotoAnswerReset::Data()' is null.");}
            set { if (value == null) throw new ArgumentNullException(nameof(value),"[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoAnswerReset_Data Util.Garvevex.main_cmds.CynotoAnswerReset::Data()' to null."); pz = value; }
        }

        public CynotoAnswerReset() {
            Data.header.length = (byte)Data.Size;
            Data.header.cmd = 8;
        }
        
        public override CynotoHeader Header { get { return Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoAnswerReset::Header()' is null."); } }
        protected override StructWrapper PktData { get { return Data; } }
        
    }

    /// <summary>
    /// Request layout for command 8, 12 bytes: header 0–3, magic as a uint at 4–7, and reset_magic
    /// as a uint at 8–11.
    /// </summary>
    public class CynotoRequestReset_Data : StructWrapper
    {
        public const int SizeBits = 96;
        public const int SizeBytes = 12;
        
        private readonly CynotoHeader qa;
        public CynotoHeader header { get { return qa ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoRequestReset_Data::header()' is null."); } }
        /// <summary>
        /// A plain uint with no enum or check, so any 32-bit value can be written here.
        /// </summary>
        public uint magic { get { return Underlying.Get<uint>( BytePtr + 4 ); } set { Underlying.Set( BytePtr + 4, value ); } }
        /// <summary>
        /// Stored as a raw uint and cast both ways, so a value with no matching RESET_MAGIC_TYPE
        /// member still round-trips unchanged through get and set.
        /// </summary>
        public RESET_MAGIC_TYPE reset_magic { get { return (RESET_MAGIC_TYPE)Underlying.Get<uint>( BytePtr + 8 ); } set { Underlying.Set( BytePtr + 8, (uint)value ); } }
        
        public CynotoRequestReset_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
            qa = new CynotoHeader( underlying, bitIdx );
        }
        /// <summary>
        /// Starts from 12 zero bytes, so magic and reset_magic both read as 0 until set.
        /// </summary>
        public CynotoRequestReset_Data() : this(new Memory<byte>(new byte[12]), 0) {
        }
        
        protected override int SizeBytesLocal => SizeBytes;

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var prefix = new string(' ', indent);
            var sb = new StringBuilder();
            sb.AppendLine($"{prefix}header:{" "}# {nameof(CynotoHeader)}");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((prefix + "magic:").PadRight(0x28) + "{0,-30}" + " # u32\n", hex ? $"0x{this.magic:X8}" : this.magic);
            // In hex mode the enum's uint value prints with X8. Without hex it prints the member
            // name, or the number when no member matches.
            sb.AppendFormat((prefix + "reset_magic:").PadRight(0x28) + "{0,-30}" + " # u32\n", hex ? $"0x{(uint)this.reset_magic:X8}" : this.reset_magic);
            return sb.ToString().Trim('\n') ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.String Util.Garvevex.main_cmds.CynotoRequestReset_Data::PrettyPrint(System.Int32,System.Boolean)' is null.");
        }
    }

    /// <summary>
    /// Answer layout for command 8: header 0–3 and reset_reasonmagic as a uint at 4–7, 8 bytes in
    /// all.
    /// </summary>
    public class CynotoAnswerReset_Data : StructWrapper
    {
        public const int SizeBits = 64;
        public const int SizeBytes = 8;
        
        private readonly CynotoHeader qb;
        public CynotoHeader header { get { return qb ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoAnswerReset_Data::header()' is null."); } }
        /// <summary>
        /// Uses the same enum type and uint storage as reset_magic in the request, at offset 4
        /// instead of 8.
        /// </summary>
        public RESET_MAGIC_TYPE reset_reasonmagic { get { return (RESET_MAGIC_TYPE)Underlying.Get<uint>( BytePtr + 4 ); } set { Underlying.Set( BytePtr + 4, (uint)value ); } }
        
        public CynotoAnswerReset_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
            qb = new CynotoHeader( underlying, bitIdx );
        }
        public CynotoAnswerReset_Data() : this(new Memory<byte>(new byte[8]), 0) {
        }
        
        protected override int SizeBytesLocal => 8;

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var prefix = new string(' ', indent);
            var sb = new StringBuilder();
            sb.AppendLine($"{prefix}header:{" "}# {nameof(CynotoHeader)}");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
            // The value is cast to uint before X8 formatting, so hex output is always eight digits
            // regardless of how the enum prints by name.
            sb.AppendFormat((prefix + "reset_reasonmagic:").PadRight(0x28) + "{0,-30}" + " # u32\n", hex ? $"0x{(uint)this.reset_reasonmagic:X8}" : this.reset_reasonmagic);
            return sb.ToString().Trim('\n') ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.String Util.Garvevex.main_cmds.CynotoAnswerReset_Data::PrettyPrint(System.Int32,System.Boolean)' is null.");
        }
    }

    /// <summary>
    /// Request for command 9224; its answer class uses 9225.
    /// </summary>
    public class CynotoRequestSSP_CANRx : Structs.CynotoReqBase
    {
        public new const string NAME = "SSP_CANRx";
        public new const ushort ID = 9224;
        public override String Name {get {return NAME ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String Util.Garvevex.main_cmds.CynotoRequestSSP_CANRx::Name()' is null.");}}
        public override ushort Id {get {return 9224;}}
        
        private CynotoRequestSSP_CANRx_Data qc = new CynotoRequestSSP_CANRx_Data();
        public CynotoRequestSSP_CANRx_Data Data { get { return qc ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoRequestSSP_CANRx_Data Util.Garvevex.main_cmds.CynotoRequestSSP_CANRx::Data()' is null.");}
            set { if (value == null) throw new ArgumentNullException(nameof(value),"[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoRequestSSP_CANRx_Data Util.Garvevex.main_cmds.CynotoRequestSSP_CANRx::Data()' to null."); qc = value; }
        }

        public CynotoRequestSSP_CANRx() {
            Data.header.length = (byte)Data.Size;
            Data.header.cmd = 9224;
        }
        
        public override CynotoHeader Header { get { return Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoRequestSSP_CANRx::Header()' is null."); } }
        protected override StructWrapper PktData { get { return Data; } }
        
    }

    /// <summary>
    /// Answer for command 9225, using the extended answer header like the ReadYaml answer.
    /// </summary>
    public class CynotoAnswerSSP_CANRx : Structs.CynotoAnsBaseExt
    {
        public new const string NAME = "SSP_CANRx";
        public new const ushort ID = 9225;
        public override String Name {get {return NAME ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String Util.Garvevex.main_cmds.CynotoAnswerSSP_CANRx::Name()' is null.");}}
        public override ushort Id {get {return 9225;}}
        
        private CynotoAnswerSSP_CANRx_Data qd = new CynotoAnswerSSP_CANRx_Data();
        public CynotoAnswerSSP_CANRx_Data Data { get { return qd ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoAnswerSSP_CANRx_Data Util.Garvevex.main_cmds.CynotoAnswerSSP_CANRx::Data()' is null.");}
            set { if (value == null) throw new ArgumentNullException(nameof(value),"[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoAnswerSSP_CANRx_Data Util.Garvevex.main_cmds.CynotoAnswerSSP_CANRx::Data()' to null."); qd = value; }
        }

        public CynotoAnswerSSP_CANRx() {
            Data.header.length = (byte)Data.Size;
            Data.header.cmd = 9225;
        }
        
        public override CynotoHeaderAnsExtended Header { get { return Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeaderAnsExtended Util.Garvevex.main_cmds.CynotoAnswerSSP_CANRx::Header()' is null."); } }
        protected override StructWrapper PktData { get { return Data; } }
        
    }

    /// <summary>
    /// Request layout for command 9224, 12 bytes: header 0–3, num_rx_pkts 4–5, timeout_ms 6–7,
    /// can_interface_id 8, flags 9 and a two-byte pad array at 10–11.
    /// </summary>
    public class CynotoRequestSSP_CANRx_Data : StructWrapper
    {
        public const int SizeBits = 96;
        public const int SizeBytes = 12;
        
        private readonly CynotoHeader qe;
        public CynotoHeader header { get { return qe ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoRequestSSP_CANRx_Data::header()' is null."); } }
        /// <summary>
        /// Both 16-bit fields use Get&lt;ushort&gt; at fixed offsets, so their range is 0 to 65535
        /// and they sit back to back at 4 and 6.
        /// </summary>
        public ushort num_rx_pkts { get { return Underlying.Get<ushort>( BytePtr + 4 ); } set { Underlying.Set( BytePtr + 4, value ); } }
        public ushort timeout_ms { get { return Underlying.Get<ushort>( BytePtr + 6 ); } set { Underlying.Set( BytePtr + 6, value ); } }
        public byte can_interface_id { get { return Underlying.Span[BytePtr + 8]; } set { Underlying.Span[BytePtr + 8] = value; } }
        /// <summary>
        /// The enum is stored in one byte. The setter casts to byte, so only the low 8 bits of the
        /// enum's value reach the buffer.
        /// </summary>
        public SSP_CAN_TXRX_FLAGS flags { get { return (SSP_CAN_TXRX_FLAGS)Underlying.Get<byte>( BytePtr + 9 ); } set { Underlying.Set( BytePtr + 9, (byte)value ); } }
        
        private readonly ArrayWrapper<byte> qf;
        public ArrayWrapper<byte> pad { get { return qf ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.Garvevex.main_cmds.CynotoRequestSSP_CANRx_Data::pad()' is null.");} }
        
        public CynotoRequestSSP_CANRx_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
            qe = new CynotoHeader( underlying, bitIdx );
            // The pad array is located by bit index rather than byte offset: 80 bits past bitIdx,
            // which with bitIdx 0 is byte 10 (80 / 8). The dimension list { 2 } gives two
            // elements, covering bytes 10 and 11 and ending the 12-byte struct.
            qf = new ArrayWrapper<byte>( 80 + bitIdx, underlying, new[] { 2 } );
        }
        /// <summary>
        /// Allocates the full 12 bytes, since the pad array built in the main constructor reaches
        /// byte 11.
        /// </summary>
        public CynotoRequestSSP_CANRx_Data() : this(new Memory<byte>(new byte[12]), 0) {
        }
        
        protected override int SizeBytesLocal => SizeBytes;

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var prefix = new string(' ', indent);
            var sb = new StringBuilder();
            sb.AppendLine($"{prefix}header:{" "}# {nameof(CynotoHeader)}");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((prefix + "num_rx_pkts:").PadRight(0x28) + "{0,-30}" + " # u16\n", hex ? $"0x{this.num_rx_pkts:X4}" : this.num_rx_pkts);
            sb.AppendFormat((prefix + "timeout_ms:").PadRight(0x28) + "{0,-30}" + " # u16\n", hex ? $"0x{this.timeout_ms:X4}" : this.timeout_ms);
            sb.AppendFormat((prefix + "can_interface_id:").PadRight(0x28) + "{0,-30}" + " # u8\n", hex ? $"0x{this.can_interface_id:X2}" : this.can_interface_id);
            // Hex mode casts flags to byte for X2, matching its one-byte storage.
            sb.AppendFormat((prefix + "flags:").PadRight(0x28) + "{0,-30}" + " # u8\n", hex ? $"0x{(byte)this.flags:X2}" : this.flags);
            // pad is printed as its own nested block at indent + 2 through
            // ArrayWrapper.PrettyPrint, not as a single aligned value line like the scalar fields.
            sb.AppendLine($"{prefix}pad:{" "}# byte");
            sb.AppendLine($"{pad.PrettyPrint(indent + 2, hex)}");
            return sb.ToString().Trim('\n') ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.String Util.Garvevex.main_cmds.CynotoRequestSSP_CANRx_Data::PrettyPrint(System.Int32,System.Boolean)' is null.");
        }
    }
    #endregion
}
