/*
 * Request side of command 8194, sharing id and name with CynotoAnswerSSP_XFlashEraseSector, built
 * around an 11-byte record that holds an address, a sector count and a flags byte after the
 * header. The constructor stamps the header's length and cmd; the record itself is supplied by the
 * field initializer, which runs first.
 */
namespace Util.Garvevex.main_cmds {
  public class CynotoRequestSSP_XFlashEraseSector : Util.Structs.CynotoReqBase {
    public const string NAME = "SSP_XFlashEraseSector";
    public const ushort ID = 8194;
    public override string Name { get {
      return NAME ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'System.String Util.Garvevex.main_cmds.CynotoRequestSSP_XFlashEraseSector::Name()' is null.");
    } }
    public override ushort Id { get { return ID; } }
    public override Util.Garvevex.main_cmds.CynotoHeader Header { get {
      
      
      return Data.header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoRequestSSP_XFlashEraseSector::Header()' is null.");
    } }
    public Util.Garvevex.main_cmds.CynotoRequestSSP_XFlashEraseSector_Data Data { get {
      
      
      return _Data ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoRequestSSP_XFlashEraseSector_Data Util.Garvevex.main_cmds.CynotoRequestSSP_XFlashEraseSector::Data()' is null.");
    } set {
      
      // Rejects null, so the initializer's record or a caller's record is present whenever Header
      // and PktData read it.
      if (value == null) {
        throw new System.ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoRequestSSP_XFlashEraseSector_Data Util.Garvevex.main_cmds.CynotoRequestSSP_XFlashEraseSector::Data()' to null.");
      }
      
      _Data = value;
    } }
    
    private Util.Garvevex.main_cmds.CynotoRequestSSP_XFlashEraseSector_Data _Data = new CynotoRequestSSP_XFlashEraseSector_Data();
    
    protected override Util.StructWrapper PktData { get {
      return Data;
    } }
    
    public CynotoRequestSSP_XFlashEraseSector() {
      // For the default record the length set here comes from Data.Size, truncated to a byte by
      // the cast.
      Data.header.length = (byte) (Data.Size);
      Data.header.cmd = ID;
    }
  }
}
