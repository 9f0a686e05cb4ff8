/*
 * Views a 12-byte (96-bit) request record that holds only a CynotoHeaderReqExtended, and renders
 * it as indented text. It declares no accessors of its own, so its bytes are reached only through
 * that header, which is built on the same memory and bit index as the wrapper. The parameterless
 * constructor supplies a new zeroed 12-byte array starting at bit 0.
 */
using Util.Structs;

namespace Util.Garvevex.main_cmds {
  public class CynotoRequestSSP_SetRuntimeParameters_Data: StructWrapper {
    public const int SizeBits = 96;
    public const int SizeBytes = 12;
    private readonly CynotoHeaderReqExtended _header;
    protected override int SizeBytesLocal { get { return SizeBytes; } }
    public CynotoHeaderReqExtended header { get {
      
      
      return _header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeaderReqExtended Util.Garvevex.main_cmds.CynotoRequestSSP_SetRuntimeParameters_Data::header()' is null.");
    } }
    
    
    
    public CynotoRequestSSP_SetRuntimeParameters_Data(System.Memory<byte> underlying, int bitIdx): base(underlying, bitIdx) {
      _header = new CynotoHeaderReqExtended(underlying, bitIdx);
    }
    
    public CynotoRequestSSP_SetRuntimeParameters_Data(): this(new byte[SizeBytes], 0) {
    }
    
    public override string PrettyPrint(int indent=0, bool hex=false) {
      string prefix = new string(' ', indent);
      System.Text.StringBuilder os = new System.Text.StringBuilder();
      // The tag names the extended header type, unlike the answer records, which print
      // CynotoHeader.
      os.AppendLine($"{prefix}header: # CynotoHeaderReqExtended");
      os.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
      return os.ToString().Trim('\n') ?? throw new System.InvalidOperationException("[NullGuard] Return value of method 'System.String Util.Garvevex.main_cmds.CynotoRequestSSP_SetRuntimeParameters_Data::PrettyPrint(System.Int32,System.Boolean)' is null.");
    }
  }
}
