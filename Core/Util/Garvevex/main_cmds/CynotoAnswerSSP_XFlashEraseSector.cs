/*
 * Binds command id 8194 and its name to a 4-byte answer record and hands that record to the base
 * class both as header and as packet data. A field initializer creates the record; the constructor
 * then writes its size into header.length and the id into header.cmd. The matching request class
 * carries the same id and name.
 */
namespace Util.Garvevex.main_cmds {
  public class CynotoAnswerSSP_XFlashEraseSector : Util.Structs.CynotoAnsBase {
    public const string NAME = "SSP_XFlashEraseSector";
    public const ushort ID = 8194;
    public override string Name { get {
      return NAME ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'System.String Util.Garvevex.main_cmds.CynotoAnswerSSP_XFlashEraseSector::Name()' is null.");
    } }
    public override ushort Id { get { return ID; } }
    public Util.Garvevex.main_cmds.CynotoAnswerSSP_XFlashEraseSector_Data Data { get {
      
      
      return _Data ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoAnswerSSP_XFlashEraseSector_Data Util.Garvevex.main_cmds.CynotoAnswerSSP_XFlashEraseSector::Data()' is null.");
    } set {
      
      if (value == null) {
        throw new System.ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoAnswerSSP_XFlashEraseSector_Data Util.Garvevex.main_cmds.CynotoAnswerSSP_XFlashEraseSector::Data()' to null.");
      }
      
      _Data = value;
    } }
    /// <summary>
    /// Created before the constructor body runs, which the constructor depends on when it touches
    /// Data.header.
    /// </summary>
    private Util.Garvevex.main_cmds.CynotoAnswerSSP_XFlashEraseSector_Data _Data = new CynotoAnswerSSP_XFlashEraseSector_Data();
    public override Util.Garvevex.main_cmds.CynotoHeader Header { get {
      
      
      return Data.header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoAnswerSSP_XFlashEraseSector::Header()' is null.");
    } }
    
    /// <summary>
    /// Returns the whole record, header included, as the base class's packet data.
    /// </summary>
    protected override Util.StructWrapper PktData { get {
      return Data;
    } }
    
    public CynotoAnswerSSP_XFlashEraseSector() {
      Data.header.length = (byte) (Data.Size);
      Data.header.cmd = ID;
    }
  }
}
