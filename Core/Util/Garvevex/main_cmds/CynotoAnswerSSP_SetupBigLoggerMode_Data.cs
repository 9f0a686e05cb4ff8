/*
 * Wraps a 32-bit answer record that consists of a CynotoHeader alone, with a text dump that nests
 * the header two spaces deeper than its label. Without arguments it allocates its own zeroed
 * 4-byte buffer and starts at bit 0.
 */
using Util.Structs;

namespace Util.Garvevex.main_cmds {
  public class CynotoAnswerSSP_SetupBigLoggerMode_Data: StructWrapper {
    public const int SizeBits = 32;
    public const int SizeBytes = 4;
    private readonly CynotoHeader _header;
    protected override int SizeBytesLocal { get { return SizeBytes; } }
    public CynotoHeader header { get {
      
      
      return _header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoAnswerSSP_SetupBigLoggerMode_Data::header()' is null.");
    } }
    
    
    
    public CynotoAnswerSSP_SetupBigLoggerMode_Data(System.Memory<byte> underlying, int bitIdx): base(underlying, bitIdx) {
      // The header is placed over the same buffer and bit index as this wrapper, which is where
      // CynotoAnswerSSP_SetupBigLoggerMode later sets length and cmd.
      _header = new CynotoHeader(underlying, bitIdx);
    }
    
    public CynotoAnswerSSP_SetupBigLoggerMode_Data(): this(new byte[SizeBytes], 0) {
    }
    
    public override string PrettyPrint(int indent=0, bool hex=false) {
      string prefix = new string(' ', indent);
      System.Text.StringBuilder os = new System.Text.StringBuilder();
      os.AppendLine($"{prefix}header: # CynotoHeader");
      os.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
      return os.ToString().Trim('\n') ?? throw new System.InvalidOperationException("[NullGuard] Return value of method 'System.String Util.Garvevex.main_cmds.CynotoAnswerSSP_SetupBigLoggerMode_Data::PrettyPrint(System.Int32,System.Boolean)' is null.");
    }
  }
}
