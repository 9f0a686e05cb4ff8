/*
 * Ties command id 8192 and its name to a header-only answer record, exposing that record through
 * Data, Header and PktData. The record comes from a field initializer, and the constructor fills
 * its header with the record size and the id, so a new answer is already labelled.
 * CynotoRequestSSP_XFlashGetType uses the same id and name.
 */
namespace Util.Garvevex.main_cmds {
  public class CynotoAnswerSSP_XFlashGetType : Util.Structs.CynotoAnsBase {
    public const string NAME = "SSP_XFlashGetType";
    public const ushort ID = 8192;
    public override string Name { get {
      return NAME ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'System.String Util.Garvevex.main_cmds.CynotoAnswerSSP_XFlashGetType::Name()' is null.");
    } }
    public override ushort Id { get { return ID; } }
    public Util.Garvevex.main_cmds.CynotoAnswerSSP_XFlashGetType_Data Data { get {
      
      
      return _Data ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoAnswerSSP_XFlashGetType_Data Util.Garvevex.main_cmds.CynotoAnswerSSP_XFlashGetType::Data()' is null.");
    } set {
      
      if (value == null) {
        throw new System.ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoAnswerSSP_XFlashGetType_Data Util.Garvevex.main_cmds.CynotoAnswerSSP_XFlashGetType::Data()' to null.");
      }
      
      // Null is rejected above; a record set here is not restamped, so its header keeps whatever
      // length and cmd its own bytes hold.
      _Data = value;
    } }
    private Util.Garvevex.main_cmds.CynotoAnswerSSP_XFlashGetType_Data _Data = new CynotoAnswerSSP_XFlashGetType_Data();
    public override Util.Garvevex.main_cmds.CynotoHeader Header { get {
      
      
      return Data.header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoAnswerSSP_XFlashGetType::Header()' is null.");
    } }
    
    protected override Util.StructWrapper PktData { get {
      return Data;
    } }
    
    public CynotoAnswerSSP_XFlashGetType() {
      // The cast to byte keeps only the low 8 bits of Data.Size.
      Data.header.length = (byte) (Data.Size);
      Data.header.cmd = ID;
    }
  }
}
