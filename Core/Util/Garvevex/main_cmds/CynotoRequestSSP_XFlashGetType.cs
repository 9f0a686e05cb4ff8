/*
 * Request side of command 8192, carrying a header-only 4-byte record and sharing id and name with
 * CynotoAnswerSSP_XFlashGetType. Header, Data and PktData all lead to the same record object,
 * which the field initializer creates before the constructor writes its length and cmd.
 */
namespace Util.Garvevex.main_cmds {
  public class CynotoRequestSSP_XFlashGetType : Util.Structs.CynotoReqBase {
    public const string NAME = "SSP_XFlashGetType";
    public const ushort ID = 8192;
    public override string Name { get {
      return NAME ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'System.String Util.Garvevex.main_cmds.CynotoRequestSSP_XFlashGetType::Name()' is null.");
    } }
    public override ushort Id { get { return ID; } }
    public override Util.Garvevex.main_cmds.CynotoHeader Header { get {
      
      
      // Evaluated on each access, so it tracks whatever record Data currently holds.
      return Data.header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoRequestSSP_XFlashGetType::Header()' is null.");
    } }
    public Util.Garvevex.main_cmds.CynotoRequestSSP_XFlashGetType_Data Data { get {
      
      
      return _Data ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoRequestSSP_XFlashGetType_Data Util.Garvevex.main_cmds.CynotoRequestSSP_XFlashGetType::Data()' is null.");
    } set {
      
      if (value == null) {
        throw new System.ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoRequestSSP_XFlashGetType_Data Util.Garvevex.main_cmds.CynotoRequestSSP_XFlashGetType::Data()' to null.");
      }
      
      _Data = value;
    } }
    
    private Util.Garvevex.main_cmds.CynotoRequestSSP_XFlashGetType_Data _Data = new CynotoRequestSSP_XFlashGetType_Data();
    
    protected override Util.StructWrapper PktData { get {
      return Data;
    } }
    
    public CynotoRequestSSP_XFlashGetType() {
      Data.header.length = (byte) (Data.Size);
      // The field initializer has already created Data by the time these header writes run, as the
      // language orders initializers before the constructor body.
      Data.header.cmd = ID;
    }
  }
}
