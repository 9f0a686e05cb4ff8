/*
 * Views an 11-byte request record: a CynotoHeader, then a 32-bit address at offset 4, a 16-bit
 * count at offset 8 and a flags byte at offset 10, giving 4+4+2+1 = 11 bytes or 88 bits. The
 * accessors work in place on the underlying buffer, and PrettyPrint renders the header and fields
 * as aligned text.
 */
using Util.Structs;

namespace Util.Garvevex.main_cmds {
  public class CynotoRequestSSP_XFlashEraseSector_Data: StructWrapper {
    public const int SizeBits = 88;
    public const int SizeBytes = 11;
    private readonly CynotoHeader _header;
    protected override int SizeBytesLocal { get { return SizeBytes; } }
    public CynotoHeader header { get {
      
      
      return _header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoRequestSSP_XFlashEraseSector_Data::header()' is null.");
    } }
    
    
    // unsigned integer/signed integer/float, starting at bit pos 32
    public uint xf_addr { get {
      // Offset 4 is bit 32 over 8; bytes 4 to 7 end exactly where nr_of_sect begins, so changing
      // this width would shift the later fields and SizeBytes.
      return ByteArrayExtensions.Get<uint>(this.Underlying, BytePtr + 4);
    } set {
      ByteArrayExtensions.Set<uint>(this.Underlying, BytePtr + 4, value);
    } }
    
    // unsigned 16bit integer, starting at bit pos 64
    public ushort nr_of_sect { get {
      return ByteArrayExtensions.Get<ushort>(this.Underlying, BytePtr + 8);
    } set {
      ByteArrayExtensions.Set<ushort>(this.Underlying, BytePtr + 8, value);
    } }
    
    // unsigned integer/signed integer/float, starting at bit pos 80
    public byte flags { get {
      // Byte 10 is the last byte of the 11-byte record; it is read and written straight through
      // the span with no conversion.
      return this.Underlying.Span[BytePtr + 10];
    } set {
      this.Underlying.Span[BytePtr + 10] = value;
    } }
    
    public CynotoRequestSSP_XFlashEraseSector_Data(System.Memory<byte> underlying, int bitIdx): base(underlying, bitIdx) {
      _header = new CynotoHeader(underlying, bitIdx);
    }
    
    public CynotoRequestSSP_XFlashEraseSector_Data(): this(new byte[SizeBytes], 0) {
    }
    
    public override string PrettyPrint(int indent=0, bool hex=false) {
      string prefix = new string(' ', indent);
      System.Text.StringBuilder os = new System.Text.StringBuilder();
      os.AppendLine($"{prefix}header: # CynotoHeader");
      os.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
      // Hex widths follow the field sizes: X8, X4 and X2 give 8, 4 and 2 digits, so an address of
      // 4096 prints as 0x00001000.
      os.AppendFormat((prefix + "xf_addr:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{xf_addr:X8}" : xf_addr);
      os.AppendFormat((prefix + "nr_of_sect:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{nr_of_sect:X4}" : nr_of_sect);
      os.AppendFormat((prefix + "flags:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{flags:X2}" : flags);
      return os.ToString().Trim('\n') ?? throw new System.InvalidOperationException("[NullGuard] Return value of method 'System.String Util.Garvevex.main_cmds.CynotoRequestSSP_XFlashEraseSector_Data::PrettyPrint(System.Int32,System.Boolean)' is null.");
    }
  }
}
