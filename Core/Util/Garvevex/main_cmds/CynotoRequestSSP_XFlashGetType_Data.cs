/*
 * Wraps the 4-byte request record of the 8192 command, made up only of a CynotoHeader, and prints
 * it with the header nested under a labelled line. Creating it with no arguments supplies a fresh
 * zeroed 4-byte buffer starting at bit 0.
 */
using Util.Structs;

namespace Util.Garvevex.main_cmds {
  public class CynotoRequestSSP_XFlashGetType_Data: StructWrapper {
    public const int SizeBits = 32;
    public const int SizeBytes = 4;
    private readonly CynotoHeader _header;
    protected override int SizeBytesLocal { get { return SizeBytes; } }
    public CynotoHeader header { get {
      
      
      return _header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoRequestSSP_XFlashGetType_Data::header()' is null.");
    } }
    
    
    
    public CynotoRequestSSP_XFlashGetType_Data(System.Memory<byte> underlying, int bitIdx): base(underlying, bitIdx) {
      // The header is constructed over the caller's memory and bit index, the same place this
      // wrapper covers.
      _header = new CynotoHeader(underlying, bitIdx);
    }
    
    public CynotoRequestSSP_XFlashGetType_Data(): this(new byte[SizeBytes], 0) {
    }
    
    public override string PrettyPrint(int indent=0, bool hex=false) {
      string prefix = new string(' ', indent);
      System.Text.StringBuilder os = new System.Text.StringBuilder();
      os.AppendLine($"{prefix}header: # CynotoHeader");
      os.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
      // Only '\n' characters are trimmed, and from both ends of the text.
      return os.ToString().Trim('\n') ?? throw new System.InvalidOperationException("[NullGuard] Return value of method 'System.String Util.Garvevex.main_cmds.CynotoRequestSSP_XFlashGetType_Data::PrettyPrint(System.Int32,System.Boolean)' is null.");
    }
  }
}
