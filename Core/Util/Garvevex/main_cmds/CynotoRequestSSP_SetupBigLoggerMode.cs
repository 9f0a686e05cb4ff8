/*
 * Request counterpart of CynotoAnswerSSP_SetupBigLoggerMode, sharing its id 8210 and name but
 * carrying a 10-byte record with two CAN rates, a radio byte and flags after the header. The
 * record is created by a field initializer and stamped by the constructor with its size and the
 * id; its payload fields are set through Data.
 */
namespace Util.Garvevex.main_cmds {
  public class CynotoRequestSSP_SetupBigLoggerMode : Util.Structs.CynotoReqBase {
    public const string NAME = "SSP_SetupBigLoggerMode";
    public const ushort ID = 8210;
    public override string Name { get {
      return NAME ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'System.String Util.Garvevex.main_cmds.CynotoRequestSSP_SetupBigLoggerMode::Name()' is null.");
    } }
    public override ushort Id { get { return ID; } }
    public override Util.Garvevex.main_cmds.CynotoHeader Header { get {
      
      
      // Reads through Data, so after Data is replaced the header comes from the new record.
      return Data.header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoRequestSSP_SetupBigLoggerMode::Header()' is null.");
    } }
    public Util.Garvevex.main_cmds.CynotoRequestSSP_SetupBigLoggerMode_Data Data { get {
      
      
      return _Data ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoRequestSSP_SetupBigLoggerMode_Data Util.Garvevex.main_cmds.CynotoRequestSSP_SetupBigLoggerMode::Data()' is null.");
    } set {
      
      if (value == null) {
        throw new System.ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoRequestSSP_SetupBigLoggerMode_Data Util.Garvevex.main_cmds.CynotoRequestSSP_SetupBigLoggerMode::Data()' to null.");
      }
      
      _Data = value;
    } }
    
    private Util.Garvevex.main_cmds.CynotoRequestSSP_SetupBigLoggerMode_Data _Data = new CynotoRequestSSP_SetupBigLoggerMode_Data();
    
    protected override Util.StructWrapper PktData { get {
      return Data;
    } }
    
    public CynotoRequestSSP_SetupBigLoggerMode() {
      // A record assigned later through the Data setter is not stamped by this code; only the one
      // present at construction gets length and cmd here.
      Data.header.length = (byte) (Data.Size);
      Data.header.cmd = ID;
    }
  }
}
