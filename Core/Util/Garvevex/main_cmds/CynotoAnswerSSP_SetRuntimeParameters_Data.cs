/*
 * Views a 4-byte (32-bit) answer record whose whole content is a CynotoHeader, and renders it as
 * indented text. The parameterless constructor hands a new zeroed 4-byte array at bit 0 to the
 * constructor that wraps caller memory.
 */
using Util.Structs;

namespace Util.Garvevex.main_cmds {
  public class CynotoAnswerSSP_SetRuntimeParameters_Data: StructWrapper {
    public const int SizeBits = 32;
    public const int SizeBytes = 4;
    private readonly CynotoHeader _header;
    protected override int SizeBytesLocal { get { return SizeBytes; } }
    public CynotoHeader header { get {
      
      
      return _header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoAnswerSSP_SetRuntimeParameters_Data::header()' is null.");
    } }
    
    
    
    public CynotoAnswerSSP_SetRuntimeParameters_Data(System.Memory<byte> underlying, int bitIdx): base(underlying, bitIdx) {
      // The header gets the same memory and bit index as this wrapper, so both address one region
      // of one buffer.
      _header = new CynotoHeader(underlying, bitIdx);
    }
    
    public CynotoAnswerSSP_SetRuntimeParameters_Data(): this(new byte[SizeBytes], 0) {
    }
    
    public override string PrettyPrint(int indent=0, bool hex=false) {
      string prefix = new string(' ', indent);
      System.Text.StringBuilder os = new System.Text.StringBuilder();
      os.AppendLine($"{prefix}header: # CynotoHeader");
      os.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
      // Trim('\n') strips line-feed characters from both ends of the built text.
      return os.ToString().Trim('\n') ?? throw new System.InvalidOperationException("[NullGuard] Return value of method 'System.String Util.Garvevex.main_cmds.CynotoAnswerSSP_SetRuntimeParameters_Data::PrettyPrint(System.Int32,System.Boolean)' is null.");
    }
  }
}
