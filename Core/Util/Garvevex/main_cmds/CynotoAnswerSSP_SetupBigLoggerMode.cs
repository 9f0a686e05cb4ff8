/*
 * Binds command id 8210 and its name to a 4-byte answer record, and gives that record to the base
 * class both as header and as packet data. The record comes from a field initializer, and the
 * constructor then writes the record size into header.length and the id into header.cmd, so a new
 * answer already carries them. CynotoRequestSSP_SetupBigLoggerMode uses the same id and name.
 */
namespace Util.Garvevex.main_cmds {
  public class CynotoAnswerSSP_SetupBigLoggerMode : Util.Structs.CynotoAnsBase {
    public const string NAME = "SSP_SetupBigLoggerMode";
    public const ushort ID = 8210;
    public override string Name { get {
      return NAME ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'System.String Util.Garvevex.main_cmds.CynotoAnswerSSP_SetupBigLoggerMode::Name()' is null.");
    } }
    public override ushort Id { get { return ID; } }
    public Util.Garvevex.main_cmds.CynotoAnswerSSP_SetupBigLoggerMode_Data Data { get {
      
      
      return _Data ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoAnswerSSP_SetupBigLoggerMode_Data Util.Garvevex.main_cmds.CynotoAnswerSSP_SetupBigLoggerMode::Data()' is null.");
    } set {
      
      if (value == null) {
        throw new System.ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoAnswerSSP_SetupBigLoggerMode_Data Util.Garvevex.main_cmds.CynotoAnswerSSP_SetupBigLoggerMode::Data()' to null.");
      }
      
      _Data = value;
    } }
    /// <summary>
    /// Field initializers run before the constructor body, so Data is already non-null when the
    /// constructor writes the header.
    /// </summary>
    private Util.Garvevex.main_cmds.CynotoAnswerSSP_SetupBigLoggerMode_Data _Data = new CynotoAnswerSSP_SetupBigLoggerMode_Data();
    public override Util.Garvevex.main_cmds.CynotoHeader Header { get {
      
      
      // Follows the current Data, so replacing Data also changes which header the base class sees,
      // and the new record keeps whatever length and cmd its own bytes hold.
      return Data.header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoAnswerSSP_SetupBigLoggerMode::Header()' is null.");
    } }
    
    protected override Util.StructWrapper PktData { get {
      return Data;
    } }
    
    public CynotoAnswerSSP_SetupBigLoggerMode() {
      Data.header.length = (byte) (Data.Size);
      Data.header.cmd = ID;
    }
  }
}
